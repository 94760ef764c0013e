/*
 * Holds static references to the application's service provider, HTTP context accessor and client
 * factory so that code without dependency injection can reach them. UseStaticHttpContext fills
 * them and must run before any other member is used.
 */
using System;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using System.Net.Http;

namespace Utility
{
    public static class MyHttpContext
    {
        /// <summary>
        /// 获取HttpContext，以下三行代码是核心（亲测有效）   
        /// </summary>
        private static IServiceProvider ServiceProvider { get; set; }
        private static IHttpContextAccessor HttpContextAccessor { get; set; }
        /// <summary>
        /// Null outside an active request.
        /// </summary>
        public static HttpContext Current => HttpContextAccessor?.HttpContext;

        /// <summary>
        /// 网络调用helper
        /// </summary>
        public static IHttpClientFactory _clientFactory { get; set; }

        public static void UseStaticHttpContext(this IApplicationBuilder app)
        {
          
            HttpContextAccessor = app.ApplicationServices.GetRequiredService<IHttpContextAccessor>();
            ServiceProvider = app.ApplicationServices;

            _clientFactory = app.ApplicationServices.GetRequiredService<IHttpClientFactory>();

        }

        private static bool CheckIsEnable() => Current == null;//判断单例不存在的情况下，开启新的单例模式

        //当Main程序使用时调用此方法
        public static T GetService<T>()
        {
            // Outside a request this resolves from a new scope created on each call. Inside a
            // request it uses the request's scoped services.
            return CheckIsEnable() ? ServiceProvider.CreateScope().ServiceProvider.GetService<T>() : Current.RequestServices.GetService<T>();
        }

        //仅仅适用于子线程中调用 Request
        public static T GetScopeService<T>()
        {
            // Requires an active request, because when Current is null this line throws
            // NullReferenceException.
            return Current.RequestServices.GetService<T>();
        }
    }
}
