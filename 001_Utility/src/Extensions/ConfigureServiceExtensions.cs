/*
 * Two startup extensions on IServiceCollection. One registers a named CORS policy, and the other
 * registers controllers with the JSON settings that every API response shares.
 */
namespace Extensions
{
    public static class ConfigureServiceExtensions
    {
        public static void RegistrationCors(this IServiceCollection services, string cors)
        {
            //跨域配置
            services.AddCors(options =>
            {
                // The name passed here must match the one later given to UseCors. The policy
                // accepts any origin, any method and any header.
                options.AddPolicy(name: cors, builder =>
                {
                    builder.AllowAnyOrigin().AllowAnyMethod().AllowAnyHeader();
                });
            });
        }



        public static void RegistrationControllers(this IServiceCollection services)
        {
            services.AddControllers().AddJsonOptions(options =>
            {
                options.JsonSerializerOptions.PropertyNamingPolicy = System.Text.Json.JsonNamingPolicy.CamelCase;
                //忽略空属性
                options.JsonSerializerOptions.DefaultIgnoreCondition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull;
                //枚举以字符串返回
                options.JsonSerializerOptions.Converters.Add(new System.Text.Json.Serialization.JsonStringEnumConverter());
                //乱码问题配置
                options.JsonSerializerOptions.Encoder = System.Text.Encodings.Web.JavaScriptEncoder.Create(System.Text.Unicode.UnicodeRanges.All);
            });
        }
    }
}
