/*
 * Static access to the current request's HttpContext and services. It also holds the HTTP client
 * factory that Program stores after the app is built.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;

namespace Utility
{
    public static class MyHttpContext
    {

        private static HttpContextAccessor _accessor = new HttpContextAccessor();

        public static HttpContext Current => _accessor.HttpContext;


        public static System.Net.Http.IHttpClientFactory _clientFactory { get; set; }

        public static void UseStaticHttpContext(this IApplicationBuilder app)
        {
            var httpContextAccessor = app.ApplicationServices.GetRequiredService<IHttpContextAccessor>();
            var lifetime = app.ApplicationServices.GetRequiredService<Microsoft.Extensions.Hosting.IHostApplicationLifetime>();
            // The container's accessor replaces the initial instance only in this
            // ApplicationStarted callback. Until the host has started, Current reads through the
            // instance created in the field initializer.
            lifetime.ApplicationStarted.Register(() =>
            {
                _accessor = (HttpContextAccessor)httpContextAccessor;
            });

        }
        /// <summary>
        /// 从容器拿创建好的对象，这里是单例
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static T GetService<T>()
        {
            // Resolves from the current request's services, so it works only during a request.
            // Outside one, HttpContext is null and the call throws.
            return _accessor.HttpContext.RequestServices.GetService<T>();
        }
        /// <summary>
        /// 从容器拿创建好的对象，创建对象，会注入其他依赖对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static T GetScopeService<T>()
        {
            // Builds a fresh scope from the request services, so scoped services come back as new
            // instances separate from the request's own.
            var obj = _accessor.HttpContext.RequestServices.CreateScope().ServiceProvider.GetService<T>();

            return obj;
        }
    }
}
