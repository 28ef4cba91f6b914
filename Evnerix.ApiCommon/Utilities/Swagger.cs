/*
 * Configures Swashbuckle for one API module in two steps that must agree on the document name.
 * AddSwagger, called while registering services, picks the module's XML comment files and
 * registers one document named after the lower-cased module. RegisterSwagger, called on the app
 * builder, serves that JSON and points the UI at the same lower-cased name with a display title.
 * Each method maps the module through its own switch, so a new module needs a case in both to get
 * its files and its title.
 */
using Swashbuckle.AspNetCore.SwaggerGen;
using Microsoft.OpenApi.Models;
using Evnerix.Middlelayer.Common;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using System.IO;
using System;
using System.Linq;

namespace Evnerix.ApiCommon.Utilities
{
    /// <summary>
    /// 配置Swagger文档
    /// </summary>
    public static class Swagger
    {
        /// <summary>
        /// 调用Swagger容器和配置
        /// </summary>
        /// <param name="services"></param>
        /// <param name="module"></param>
        public static void AddSwagger(IServiceCollection services, Module module)
        {
            // strLable holds the API project's XML documentation file name, and strRepository
            // holds an optional second XML file that stays empty for modules without one.
            var strLable = string.Empty;
            var strRepository = string.Empty;
            switch (module)
            {
                case Module.ACC:
                    strLable = "Evnerix.ApiACC.xml";
                    strRepository = "Evnerix.Middlelayer.AccRepository.xml";
                    break;
                case Module.CNC:
                    strLable = "Evnerix.ApiCNC.xml";
                    strRepository = "Evnerix.Middlelayer.CncRepository.xml";
                    break;
                case Module.Config:
                    strLable = "Evnerix.ApiConfig.xml";
                    strRepository = "Evnerix.Middlelayer.Repository.xml";
                    break;
                case Module.DNC:
                    strLable = "Evnerix.ApiDNC.xml";
                    strRepository = "Evnerix.Middlelayer.DncRepository.xml";
                    break;
                // Tool, ChangLing, Fjw, NingxiaShared and IMS set no repository file, so only
                // their API XML is read below.
                case Module.Tool:
                    strLable = "Evnerix.ApiTools.xml";
                    break;
                case Module.Tpm:
                    strLable = "Evnerix.ApiTpm.xml";
                    strRepository = "Evnerix.Middlelayer.TpmRepository.xml";
                    break;
                case Module.WMS:
                    strLable = "Evnerix.ApiWMS.xml";
                    strRepository = "Evnerix.Middlelayer.WmsRepository.xml";
                    break;
                case Module.Tlm:
                    strLable = "Evnerix.ApiTLM.xml";
                    strRepository = "Evnerix.Middlelayer.TlmRepository.xml";
                    break;
                case Module.QMS:
                    strLable = "Evnerix.ApiQMS.xml";
                    strRepository = "Evnerix.Middlelayer.QmsRepository.xml";
                    break;
                case Module.ESOP:
                    strLable = "Evnerix.ApiEsop.xml";
                    strRepository = "Evnerix.Middlelayer.EsopRepository.xml";
                    break;
                case Module.Dashboard:
                    strLable = "Evnerix.ApiDashboard.xml";
                    strRepository = "Evnerix.Middlelayer.DashboardRepository.xml";
                    break;
                case Module.ChangLing:
                    strLable = "Evnerix.ApiChangLing.xml";
                    break;
                case Module.Fjw:
                    strLable = "Evnerix.ApiFjw.xml";
                    break;
                case Module.KPI:
                    strLable = "Evnerix.ApiKPI.xml";
                    strRepository = "Evnerix.Middlelayer.KpiRepository.xml";
                    break;
                case Module.NingxiaShared:
                    strLable = "Evnerix.ApiNingxiaShared.xml";
                    break;
                case Module.IMS:
                    strLable = "Evnerix.ApiIMS.xml";
                    break;
                // Any module not listed here gets the file name "Not Config" and no repository
                // file.
                default:
                    strLable = "Not Config";
                    break;
            }
            // The lambda runs when Swashbuckle builds its options, using the strLable and
            // strRepository chosen by the switch above.
            services.AddSwaggerGen(c =>
            {
                // The document name is the module name in lower case, so Module.Tpm becomes "tpm";
                // RegisterSwagger builds its endpoint URL from the same string, so the two must
                // stay in step.
                c.SwaggerDoc(module.ToString().ToLower(), new OpenApiInfo
                {
                    Version = "v1",
                    Title = "API Doc",
                    Description = "Restful API Document",
                    TermsOfService = null,
                    Contact = new OpenApiContact { Name = "EvnerixData", Url = null, Email = "" },
                });
                //当ID 处理冲突时使用的命名空间
                // api 版本控制下使用swagger 实现多个同名的controller 使用为一个，需要配置该项（ASP.NET Core 3.0 下swashbuckle startup的configureService 处理）
                c.ResolveConflictingActions(apiDescriptions => apiDescriptions.First());
                // 取得项目完成路径
                var basePath = Path.GetDirectoryName(typeof(Program).Assembly.Location);

                //获得Api注释文档
                var xmlPath = Path.Combine(basePath, strLable);
                // XML files are looked up beside the assembly that defines Program, so the build
                // must place them in that output directory.
                c.IncludeXmlComments(xmlPath);
                //获得Repository注释文档
                if (!string.IsNullOrEmpty(strRepository))
                {
                    // Skipped when strRepository is empty, since combining an empty name would
                    // give just the directory.
                    var xmlRepository = Path.Combine(basePath, strRepository);
                    c.IncludeXmlComments(xmlRepository);
                }
            });
        }
        /// <summary>
        /// 设置Swagger UI展示
        /// </summary>
        /// <param name="app"></param>
        /// http://localhost:9899/swagger/ui
        /// <returns></returns>
        public static IApplicationBuilder RegisterSwagger(this IApplicationBuilder app, Module module)
        {
            // 当路由模板是默认（即没有给路由起名字）时，可以用UseSwagger，否则必须使用UseSwaggerUI（路由算法，模板匹配原理）
            var strLable = string.Empty;
            // This switch only supplies the title shown in the UI; WMS, KPI and IMS have no case
            // here, so they fall to the default and are titled "Not Config".
            switch (module)
            {
                case Module.ACC:
                    strLable = "Evnerix ACC";
                    break;
                case Module.CNC:
                    strLable = "Evnerix CNC";
                    break;
                case Module.Config:
                    strLable = "Evnerix Config";
                    break;
                case Module.DNC:
                    strLable = "Evnerix DNC";
                    break;
                case Module.Tool:
                    strLable = "Evnerix Tools";
                    break;
                case Module.Tpm:
                    strLable = "Evnerix Tpm";
                    break;
                case Module.Tlm:
                    strLable = "Evnerix Tlm";
                    break;
                case Module.ESOP:
                    strLable = "Evnerix Esop";
                    break;
                case Module.QMS:
                    strLable = "Evnerix QMS";
                    break;
                case Module.Dashboard:
                    strLable = "Evnerix Dashboard";
                    break;
                case Module.ChangLing:
                    strLable = "Evnerix ChangLing";
                    break;
                case Module.Fjw:
                    strLable = "Evnerix Fjw";
                    break;
                case Module.NingxiaShared:
                    strLable = "Evnerix NingxiaShared";
                    break;
                default:
                    strLable = "Not Config";
                    break;
            }
            app.UseSwagger(c =>
            {
                // Each document is exposed at swagger/{documentName}/swagger.json, and the UI
                // endpoint below fills in documentName with the module's lower-cased name.
                c.RouteTemplate = "swagger/{documentName}/swagger.json";
            });
            app.UseSwaggerUI(c =>
            {
                // The UI is served under swagger/ui rather than the default swagger prefix.
                c.RoutePrefix = "swagger/ui";
                // Example: Module.CNC gives "/swagger/cnc/swagger.json" shown as "Evnerix CNC".
                c.SwaggerEndpoint($"/swagger/{module.ToString().ToLower()}/swagger.json", strLable);
            });

            // Returning the builder lets this call be chained with further app configuration
            // calls.
            return app;
        }
    }
}
