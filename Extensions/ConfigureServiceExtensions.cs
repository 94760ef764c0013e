/*
 * Extension methods on IServiceCollection for application startup. RegistrationCors adds a CORS
 * policy, under the name the caller passes, that allows any origin, method and header.
 * RegistrationControllers adds controllers with views and sets JSON options.
 */
using Microsoft.Extensions.DependencyInjection;

namespace Extensions
{
    /// <summary>
    /// 把公共方法统一处理成微软默认的IServiceCollection可以注册的扩展方法
    /// </summary>
    public static class ConfigureServiceExtensions
    {
        public static void RegistrationCors(this IServiceCollection services, string cors)
        {
            services.AddCors(options =>
            {
                options.AddPolicy(cors,
                    builder =>
                    {
                        builder.AllowAnyOrigin().AllowAnyMethod()
                            .AllowAnyHeader();
                    });
            });
        }

        public static void RegistrationControllers(this IServiceCollection services)
        {
            // A null PropertyNamingPolicy keeps C# property names unchanged in JSON, so lower-case
            // names such as status and data are written exactly as declared.
            services
               .AddControllersWithViews()
               .AddJsonOptions(p =>
               {
                   //改变json返回的首字母大小写规则
                   p.JsonSerializerOptions.PropertyNamingPolicy = null;
               });
        }
    }
}
