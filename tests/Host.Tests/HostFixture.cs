/*
 * Starts the real web host for the "host" test collection. It registers the log engine for
 * Program.Module and builds the host through Program.CreateHostBuilder with a port-0 URL, adding
 * ProbeController's assembly as an application part. After startup it reads the bound address from
 * the server features to create the shared HttpClient. ProbeModel and ProbeController give the
 * tests endpoints that throw each exception type, return each result type and fail model
 * validation. The assembly attribute runs all tests in this assembly one at a time, so tests that
 * edit Redis keys or the setting file do not overlap.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Evnerix.ApiCommon;
using Evnerix.ApiCommon.Exceptions;
using Evnerix.ApiCommon.Filters;
using Evnerix.ApiCommon.Result;
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Log;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Host.Tests
{
    /// <summary>
    /// The host as Program starts it (Program.CreateHostBuilder with Startup), on a free loopback
    /// port, with the probe controller below added as an application part.
    /// </summary>
    public class HostFixture : IAsyncLifetime
    {
        public IHost Host { get; private set; }
        public HttpClient Client { get; private set; }

        public async Task InitializeAsync()
        {
            Logger.RegisterLogEngine(Program.Module);
            // Port 0 in --urls lets the server bind any free port; the actual port is known only
            // after StartAsync.
            Host = Program.CreateHostBuilder(new[] { "--urls", "http://127.0.0.1:0" })
                .ConfigureServices(s => s.AddControllers().AddApplicationPart(typeof(ProbeController).Assembly))
                .Build();
            await Host.StartAsync();
            var address = Host.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
            Client = new HttpClient { BaseAddress = new Uri(address) };
        }

        public async Task DisposeAsync()
        {
            // The client is disposed first, then the host is stopped and finally disposed.
            Client.Dispose();
            await Host.StopAsync();
            Host.Dispose();
        }
    }

    [CollectionDefinition("host")]
    public class HostCollection : ICollectionFixture<HostFixture>
    {
    }

    public class ProbeModel
    {
        /// <summary>
        /// The two error messages differ in kind: one names a request code, the other is free text.
        /// Tests expect a missing Email to give msg 9000000 and a missing Name to give
        /// ExceptionNormal.
        /// </summary>
        [Required(ErrorMessage = "EmailIsEmpty")]
        public string Email { get; set; }

        [Required(ErrorMessage = "not a code")]
        public string Name { get; set; }
    }

    /// <summary>
    /// A controller of the kind the modules build on AuthController.
    /// </summary>
    [Route("probe/[action]")]
    public class ProbeController : AuthController
    {
        [HttpGet]
        public IActionResult Token() => new ObjectResult(new { CompanyId, ProjectId, UserId, RoleId });

        [HttpGet]
        public IActionResult Fail(string kind)
        {
            // Each kind throws a different exception type, so the exception mapping can be checked
            // type by type. Any unlisted kind throws InvalidOperationException, which the tests
            // expect as HTTP 500.
            switch (kind)
            {
                case "bad": throw new BadRequestException(RequestEnum.IdIsEmpty);
                case "server": throw new ServerException(2000002);
                case "client": throw new ClientException("device offline");
                case "common": throw new CommonException("plain message");
                default: throw new InvalidOperationException("boom");
            }
        }

        [HttpGet]
        public IActionResult Paged() => new PagedObjectResult(new[] { "a", "b" }, 2);

        [HttpGet]
        public IActionResult Echart() => new EchartDataObjectResult { ret = 1, msg = RequestEnum.IdIsEmpty, data = new RealCharts() };

        /// <summary>
        /// NoResultFilter exempts this action from the result filter; the test expects an empty
        /// body.
        /// </summary>
        [HttpGet, NoResultFilter]
        public IActionResult Unformatted() => new CommonObjectResult("raw");

        [HttpPost]
        public IActionResult Check([FromBody] ProbeModel model) => new ObjectResult(model.Email);

        /// <summary>
        /// code binds from the query string and model from the body. The test shows that a valid
        /// code does not let an invalid model through.
        /// </summary>
        [HttpPost]
        public IActionResult CheckCode(string code, [FromBody] ProbeModel model) => new ObjectResult(code);
    }
}
