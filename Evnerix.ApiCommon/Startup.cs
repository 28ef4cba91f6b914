/*
 * Configures the web host. Services get the "Cors" policy, controllers with global exception,
 * model-validation and result filters, JSON converters for DateTime and enum values, Swagger and
 * the repository factory. The request pipeline serves static files and Swagger, registers with
 * Consul and starts license watching, then adds routing, CORS and controller endpoints.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Cors;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Primitives;
using Microsoft.OpenApi.Models;
using Evnerix.ApiCommon.Utilities;
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Common.AppSettings;
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Log;
using Evnerix.Middlelayer.TpmRepository;

namespace Evnerix.ApiCommon
{
    public class Startup
    {
        public void ConfigureServices(IServiceCollection services)
        {
            Cors.AddCors(services);
            services.AddControllers(options =>
            {
                options.Filters.Add(new Filters.ApiExceptionFilter());
                options.Filters.Add(new Filters.ModelValidateFilter());
                options.Filters.Add(new Filters.ResultFilter());
            }).AddJsonOptions(options =>
            {
                // Every DateTime in JSON requests and responses goes through DateTimeConverter's
                // fixed format instead of the serializer's default.
                options.JsonSerializerOptions.Converters.Add(new DateTimeConverter());
                options.JsonSerializerOptions.Converters.Add(new EnumValueConverter());
            });
            Swagger.AddSwagger(services, Program.Module);
            TpmRepositoryFactory.Instance.Initialization(services);
        }

        public void Configure(IApplicationBuilder app, Microsoft.AspNetCore.Hosting.IHostingEnvironment env, IHostApplicationLifetime lifetime)
        {
            app.RegisterFileSystem();
            app.RegisterSwagger(Program.Module);
            app.RegisterConsul(Module.CONFIG, lifetime); // Consul names this module CONFIG
            License.Register();
            app.UseRouting();
            // UseCors must sit between UseRouting and UseEndpoints for [EnableCors("Cors")] on
            // controllers to apply. The name must match the policy added in Cors.AddCors.
            app.UseCors("Cors");
            app.UseEndpoints(endpoints => endpoints.MapControllers());
        }
    }
}
