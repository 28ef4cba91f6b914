/*
 * Calls the running host over HTTP to check its pipeline: swagger and static file serving, and the
 * CORS policy fed from Redis. It also checks how each exception and invalid model becomes a
 * ret/msg/data envelope, how the result filter writes paged and chart results, and how
 * AuthController reads ids from a token or a referer. Other tests call licence checking and Consul
 * registration directly; they edit Redis entries or CommonSetting.ini and restore them in finally
 * blocks. UtilityTests checks BoxPlot and alarm colours without the host.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging.Abstractions;
using Evnerix.ApiCommon;
using Evnerix.ApiCommon.Utilities;
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Common.ModuleEnum;
using Evnerix.Middlelayer.Redis;
using Evnerix.Middlelayer.Redis.RedisEntities;
using Xunit;

namespace Host.Tests
{
    [Collection("host")]
    public class HostTests
    {
        /// <summary>
        /// The collection's shared client, whose BaseAddress is the fixture host's bound loopback
        /// address.
        /// </summary>
        private readonly HttpClient client;

        public HostTests(HostFixture fixture)
        {
            client = fixture.Client;
        }

        /// <summary>
        /// Parses the body as JSON whatever the status code, so tests can check both the code and
        /// the envelope; a body that is not JSON throws here.
        /// </summary>
        private async Task<(HttpStatusCode, JsonElement)> GetJson(HttpRequestMessage request)
        {
            var response = await client.SendAsync(request);
            return (response.StatusCode, JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement);
        }

        private Task<(HttpStatusCode, JsonElement)> GetJson(string url, params (string, string)[] headers)
        {
            var request = new HttpRequestMessage(HttpMethod.Get, url);
            foreach (var (name, value) in headers)
            {
                // TryAddWithoutValidation sends values such as a raw token or a referer with a
                // fragment exactly as given.
                request.Headers.TryAddWithoutValidation(name, value);
            }
            return GetJson(request);
        }

        [Fact]
        public async Task Serves_swagger_static_files_and_cors_preflight()
        {
            // The swagger document is served under /swagger/config and lists the probe actions,
            // e.g. "/probe/Token".
            var doc = await client.GetStringAsync("/swagger/config/swagger.json");
            Assert.Contains("\"/probe/Token\"", doc);
            Assert.Contains("swagger-ui", await client.GetStringAsync("/swagger/ui"));

            // Writes a file into the physical folder behind the configured request path, then
            // fetches it through that path to prove the static file mapping.
            var folder = FileSystemHelper.GetPhysicalFolders(FileSystemHelper.CommonFileSetting.PhysicalFolder);
            File.WriteAllText(Path.Combine(folder, "h009-probe.txt"), "static file");
            Assert.Equal("static file", await client.GetStringAsync("/" + FileSystemHelper.CommonFileSetting.RequestPath + "/h009-probe.txt"));

            // the "Cors" policy admits the origins listed in Redis (with credentials), no others
            RedisCache.Instance.AddHost(new HostEntity { Host = "h009-origin.test", Port = "8080" });
            try
            {
                // The first origin matches the host entry just added to Redis as host plus port;
                // the second matches nothing. Both preflights get 204, but only the allowed origin
                // is echoed back together with Allow-Credentials.
                foreach (var (origin, allowed) in new[] { ("http://h009-origin.test:8080", true), ("http://h009-other.test", false) })
                {
                    var preflight = new HttpRequestMessage(HttpMethod.Options, "/probe/Token");
                    preflight.Headers.Add("Origin", origin);
                    preflight.Headers.Add("Access-Control-Request-Method", "GET");
                    var response = await client.SendAsync(preflight);
                    Assert.Equal(HttpStatusCode.NoContent, response.StatusCode);
                    Assert.Equal(allowed, response.Headers.TryGetValues("Access-Control-Allow-Origin", out var values) && values.Single() == origin);
                    Assert.Equal(allowed, response.Headers.Contains("Access-Control-Allow-Credentials"));
                }
            }
            finally
            {
                // Removed by its "host:port" key even when an assertion fails, so the origin is
                // not left allowed.
                RedisCache.Instance.DeleteHost("h009-origin.test:8080");
            }
        }

        /// <summary>
        /// Each row gives kind, HTTP status, msg and data text, where null means data is not
        /// checked. The bad, server and common kinds give 200 with ret 0; common has msg 0 and its
        /// message in data. An unhandled exception gives 500 with ExceptionNormal and its message.
        /// </summary>
        [Theory]
        [InlineData("bad", 200, 9000001, null)]
        [InlineData("server", 200, 2000002, null)]
        [InlineData("common", 200, 0, "plain message")]
        [InlineData("other", 500, (int)CommonEnum.Code.ExceptionNormal, "boom")]
        public async Task Exceptions_become_envelopes(string kind, int status, int msg, string data)
        {
            var (code, body) = await GetJson("/probe/Fail?kind=" + kind);
            Assert.Equal(status, (int)code);
            Assert.Equal(0, body.GetProperty("ret").GetInt32());
            Assert.Equal(msg, body.GetProperty("msg").GetInt32());
            if (data != null)
            {
                Assert.Equal(data, body.GetProperty("data").GetString());
            }
        }

        [Fact]
        public async Task Client_exception_carries_its_text()
        {
            // A ClientException puts its text in msg in place of a number, and data becomes an
            // empty string.
            var (code, body) = await GetJson("/probe/Fail?kind=client");
            Assert.Equal(HttpStatusCode.OK, code);
            Assert.Equal("device offline", body.GetProperty("msg").GetString());
            Assert.Equal("", body.GetProperty("data").GetString());
        }

        [Theory]
        [InlineData("{\"Name\":\"x\"}", 9000000)]
        [InlineData("{\"Email\":\"a@b\"}", (int)CommonEnum.Code.ExceptionNormal)]
        public async Task Invalid_model_gives_its_request_code(string json, int msg)
        {
            // A body without Email is expected to give msg 9000000. A body without Name, whose
            // error message is free text, falls back to ExceptionNormal.
            var (code, body) = await GetJson(new HttpRequestMessage(HttpMethod.Post, "/probe/Check") { Content = new StringContent(json, Encoding.UTF8, "application/json") });
            Assert.Equal(HttpStatusCode.OK, code);
            Assert.Equal(0, body.GetProperty("ret").GetInt32());
            Assert.Equal(msg, body.GetProperty("msg").GetInt32());

            // A valid body reaches the action, and its ObjectResult comes back as the bare string.
            var ok = await client.PostAsync("/probe/Check", new StringContent("{\"Email\":\"a@b\",\"Name\":\"x\"}", Encoding.UTF8, "application/json"));
            Assert.Equal("a@b", await ok.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task Invalid_model_after_a_valid_parameter_is_refused()
        {
            var (_, body) = await GetJson(new HttpRequestMessage(HttpMethod.Post, "/probe/CheckCode?code=c") { Content = new StringContent("{\"Name\":\"x\"}", Encoding.UTF8, "application/json") });
            // The query parameter binds fine, yet the missing Email still stops the request with
            // ret 0 and msg 9000000.
            Assert.Equal((0, 9000000), (body.GetProperty("ret").GetInt32(), body.GetProperty("msg").GetInt32()));
        }

        [Fact]
        public async Task Result_types_are_written_by_the_result_filter()
        {
            // PagedObjectResult is wrapped as ret 1 and msg 0. Its data holds the items plus total
            // 2 and the defaults page 1 and pagesize 10.
            var (code, paged) = await GetJson("/probe/Paged");
            Assert.Equal(HttpStatusCode.OK, code);
            Assert.Equal((1, 0), (paged.GetProperty("ret").GetInt32(), paged.GetProperty("msg").GetInt32()));
            var page = paged.GetProperty("data");
            Assert.Equal("b", page.GetProperty("data")[1].GetString());
            Assert.Equal((2, 1, 10), (page.GetProperty("total").GetInt32(), page.GetProperty("page").GetInt32(), page.GetProperty("pagesize").GetInt32()));

            // The Echart result's msg is written from its RequestEnum value, and an empty
            // RealCharts gives an empty act array.
            var (_, echart) = await GetJson("/probe/Echart");
            Assert.Equal(9000001, echart.GetProperty("msg").GetInt32());
            Assert.Equal(0, echart.GetProperty("data").GetProperty("act").GetArrayLength());

            // With NoResultFilter, CommonObjectResult("raw") yields an empty body rather than an
            // envelope or the text "raw".
            Assert.Equal("", await client.GetStringAsync("/probe/Unformatted"));
        }

        [Fact]
        public async Task AuthController_reads_token_and_referer()
        {
            var token = "h009-token-" + Guid.NewGuid().ToString("N");
            // "7_8_3_9" is read back as companyId 7, projectId 8, userId 9 and roleId 3, so the
            // token's third field is the role and its fourth is the user.
            RedisCache.Instance.AddToken(token, "7_8_3_9");
            try
            {
                var (_, fromToken) = await GetJson("/probe/Token", ("Token", token));
                Assert.Equal(new[] { 7, 8, 9, 3 }, Ids(fromToken));
            }
            finally
            {
                // Deletes the token key through the raw Redis client even if the assertions fail.
                RedisCache.Client.Del(token);
            }
            // without a company id the project id stands for it; a referer carries no role
            var (_, fromReferer) = await GetJson("/probe/Token", ("Referer", "http://web.test/#/view?companyid=0&projectid=5&userid=6"));
            Assert.Equal(new[] { 5, 5, 6, 0 }, Ids(fromReferer));
            // With neither a token nor a referer, every id stays 0.
            var (_, anonymous) = await GetJson("/probe/Token");
            Assert.Equal(new[] { 0, 0, 0, 0 }, Ids(anonymous));
        }

        private static int[] Ids(JsonElement e) =>
            new[] { "companyId", "projectId", "userId", "roleId" }.Select(p => e.GetProperty(p).GetInt32()).ToArray();

        [Fact]
        public void Licence_is_missing_or_unverified_never_valid()
        {
            // Register ran at start: it made the folder it watches
            Assert.True(Directory.Exists(Path.Combine(AppContext.BaseDirectory, "License")));
            // The key is Cid_Pid, i.e. "900901_900902". With no licence stored under it, the
            // status is Missing.
            Assert.Equal(LicenseStatus.Missing, License.CheckLicenseStatus("900901_900902").Status);

            // A licence text that was never signed is found but fails verification, so the status
            // is Invalid, not Valid.
            RedisCache.Instance.AddLicenseEntity(new LicenseEntity { Cid = 900901, Pid = 900902, License = "unsigned licence text" });
            try
            {
                Assert.Equal(LicenseStatus.Invalid, License.CheckLicenseStatus("900901_900902").Status);
            }
            finally
            {
                RedisCache.Instance.DeleteLicenseEntity("900901_900902");
            }
        }

        [Fact]
        public async Task RegisterConsul_registers_while_enabled_and_deregisters_on_stop()
        {
            var setting = Path.Combine(AppContext.BaseDirectory, "Setting", "CommonSetting.ini");
            var original = File.ReadAllText(setting);
            // Lists the services registered with a Consul agent at its default local address.
            var agent = new global::Consul.ConsulClient(c => c.Address = new Uri("http://127.0.0.1:8500")).Agent;
            // RegisterConsul needs only a bare ApplicationBuilder and ApplicationLifetime here;
            // calling StopApplication on this lifetime later triggers the deregistration.
            var app = new ApplicationBuilder(new ServiceCollection().BuildServiceProvider());
            var lifetime = new Microsoft.Extensions.Hosting.Internal.ApplicationLifetime(NullLogger<Microsoft.Extensions.Hosting.Internal.ApplicationLifetime>.Instance);

            // With the shipped setting Enabled=0, registration is skipped, so no ApiConfig service
            // appears.
            app.RegisterConsul(Module.CONFIG, lifetime);
            Assert.DoesNotContain((await agent.Services()).Values, s => s.Name == "ApiConfig");
            try
            {
                // Replacing every "Enabled=0" with "Enabled=1" turns registration on. The second
                // call registers the service, so RegisterConsul reads the file again on each call.
                File.WriteAllText(setting, original.Replace("Enabled=0", "Enabled=1"));
                app.RegisterConsul(Module.CONFIG, lifetime);
                var service = Assert.Single((await agent.Services()).Values, s => s.Name == "ApiConfig");
                Assert.Equal(("127.0.0.1", 9899), (service.Address, service.Port));
                Assert.Equal("http://127.0.0.1:9899", service.Checks.Single().HTTP);
                Assert.Equal("urlprefix-/ApiConfig", service.Tags.Single());

                // StopApplication fires ApplicationStopping at once, so the service is already
                // gone when the agent is queried again.
                lifetime.StopApplication();
                Assert.DoesNotContain((await agent.Services()).Values, s => s.Name == "ApiConfig");
            }
            finally
            {
                // Writes the original text back whatever happens, so later tests and runs see
                // Enabled=0 again.
                File.WriteAllText(setting, original);
            }
        }
    }

    public class UtilityTests
    {
        [Fact]
        public void BoxPlot_gives_min_quartiles_median_max()
        {
            // Five values 1..5 give min 1, quartiles 2 and 4, median 3 and max 5. Eight values
            // 1..8 give 1, 2, 4, 6, 8. A list of four gives null.
            Assert.Equal(new object[] { 1d, 2d, 3d, 4d, 5d }, BoxPlot.CalcBoxPlot(new List<double> { 5, 1, 4, 2, 3 }) as List<object>);
            Assert.Equal(new object[] { 1d, 2d, 4d, 6d, 8d }, BoxPlot.CalcBoxPlot(new List<double> { 8, 7, 6, 5, 4, 3, 2, 1 }) as List<object>);
            Assert.Null(BoxPlot.CalcBoxPlot(new List<double> { 1, 2, 3, 4 }));
        }

        [Fact]
        public void Alarm_colour_follows_the_grade()
        {
            Assert.Equal("#FFFF33", CommonUtility.GetAlarmColor(AlarmGrade.Alarm));
            Assert.Equal("#FFB90F", CommonUtility.GetAlarmColor(AlarmGrade.Serious));
            Assert.Equal("#FF6700", CommonUtility.GetAlarmColor(AlarmGrade.Critical));
            Assert.Equal("#FF0000", CommonUtility.GetAlarmColor(AlarmGrade.Fatal));
            Assert.Equal("#00FF00", CommonUtility.GetAlarmColor(AlarmGrade.Quality));
        }
    }
}
