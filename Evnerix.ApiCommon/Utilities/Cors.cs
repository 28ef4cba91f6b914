/*
 * Adds the "Cors" policy, which allows any header and method with credentials, but only for
 * origins found in RedisCache.Instance.AllowOrigins().
 */
using System;

using Microsoft.Extensions.DependencyInjection;
using Evnerix.Middlelayer.Log;
using Evnerix.Middlelayer.Redis;

namespace Evnerix.ApiCommon.Utilities
{
    public static class Cors
    {
        public static void AddCors(IServiceCollection services)
        {
            try
            {
                services.AddCors(o => o.AddPolicy("Cors", builder =>
                {
                    // The predicate calls AllowOrigins on every origin check, not once at startup.
                    builder.SetIsOriginAllowed(origin => RedisCache.Instance.AllowOrigins().Contains(origin))
                        .AllowAnyHeader()
                        .AllowAnyMethod()
                        .AllowCredentials();
                }));
            }
            catch (Exception ex)
            {
                Logger.WriteLineError($"{ex.ToString()}");
            }
        }

        
    }
}
