/*
 * Base controller that works out the caller's identity on each request. TokenValue passes the
 * Token header to RedisCache.GetTokenValue. When no Token header is sent, it builds an identity
 * from query values in the Referer URL instead. CompanyId, ProjectId, UserId and RoleId read
 * TokenValue and return 0 when neither source yields one. ServerIpAddress reports the local
 * address the request arrived on.
 */
using Microsoft.AspNetCore.Cors;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Primitives;
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Log;
using Evnerix.Middlelayer.Redis;
using System;
using System.Linq;

namespace Evnerix.ApiCommon
{
    /// <summary>
    /// 授权控制器
    /// </summary>
    [Route("api/[controller]/[action]")]
    [EnableCors("Cors")]
    public class AuthController : ControllerBase
    {
        public const int PageIndex = 1;
        public const int PageSize = 10;

        /// <summary>
        /// 公司Id
        /// </summary>
        public int CompanyId
        {
            get
            {
                // TokenValue is recomputed on every access, so this getter evaluates it twice:
                // once for the null check and once more for the value.
                if (TokenValue == null)
                {
                    return 0;
                }
                return this.TokenValue.CompanyId;
            }
        }

        /// <summary>
        /// 项目Id
        /// </summary>
        public int ProjectId
        {
            get
            {
                if (TokenValue == null)
                {
                    return 0;
                }
                return this.TokenValue.ProjectId;
            }
        }

        /// <summary>
        /// 用户Id
        /// </summary>
        public int UserId
        {
            get
            {
                if (TokenValue == null)
                {
                    return 0;
                }
                return this.TokenValue.UserId;
            }
        }

        /// <summary>
        /// 角色Id
        /// </summary>
        public int RoleId
        {
            get
            {
                if (TokenValue == null)
                {
                    return 0;
                }
                return this.TokenValue.RoleId;
            }
        }

        /// <summary>
        /// 请求带看的TokenValue
        /// </summary>
        public Middlelayer.Redis.TokenValue TokenValue
        {
            get
            {
                // Any Token header, even an empty one, goes to GetTokenValue and its result is
                // returned. The Referer fallback is used only when no Token header is present at
                // all.
                if (this.HttpContext.Request.Headers.TryGetValue("Token", out var token))
                {
                    return RedisCache.Instance.GetTokenValue(token);
                }
                else
                {
                    if (this.HttpContext.Request.Headers.TryGetValue("Referer", out var referer))
                    {
                        // This is a case-sensitive substring test, so a Referer carrying
                        // ProjectId= in other casing gets no fallback identity.
                        if (referer.ToStr().Contains("projectid="))
                        {
                            return this.CreateToken(referer.ToStr());
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// 生成token
        /// </summary>
        private Middlelayer.Redis.TokenValue CreateToken(string referer)
        {
            int companyId = TokenHelper.GetQueryString("companyid", referer).ToInt();
            int projectId = TokenHelper.GetQueryString("projectid", referer).ToInt();
            int userId = TokenHelper.GetQueryString("userid", referer).ToInt();

            // A company id of 0 is replaced by the project id, and the third argument is always 0.
            // For example, companyid=0&projectid=7&userid=3 gives the arguments (7, 7, 0, 3).
            return new Middlelayer.Redis.TokenValue(companyId == 0 ? projectId : companyId, projectId, 0, userId);
        }

        /// <summary>
        /// 本机局域网IPv4
        /// </summary>
        public string ServerIpAddress
        {
            get
            {
                try
                {
                    return this.Request.HttpContext.Connection.LocalIpAddress.MapToIPv4().ToString();
                }
                catch
                {
                    return "127.0.0.1";
                }
            }
        }
    }
}
