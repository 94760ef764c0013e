/*
 * Builds and runs the web host. It hands configuration to the static settings helpers, enables
 * HTTP/1.1 and HTTP/2 with console-only logging, and registers HTTP clients, CORS and controllers.
 * It then publishes the client factory statically and wires the middleware pipeline before
 * running.
 */
using DotnetDemo;
using Extensions;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Utility;

var builder = WebApplication.CreateBuilder(args);

#region AppSettings
// This assignment must come before any AppSettings read.
AppConfigurationServices.Configuration = builder.Configuration;
#endregion

#region 主机配置
builder.WebHost.ConfigureKestrel(options =>
{
    options.ConfigureEndpointDefaults(listenOptions => listenOptions.Protocols = HttpProtocols.Http1AndHttp2);
});
builder.Host.ConfigureLogging((context, logging) =>
{
    logging.ClearProviders();
    logging.AddConsole();
});
#endregion

#region 注册服务
//添加HttpClientFactory工厂
builder.Services.AddHttpClient();
builder.Services.AddHttpContextAccessor();

var _cors = Guid.NewGuid().ToString();
builder.Services.RegistrationCors(_cors);
builder.Services.RegistrationControllers();
#endregion

var app = builder.Build();
// WebRequestOper creates its clients from this static factory, so it is set right after Build and
// before the server starts.
MyHttpContext._clientFactory = app.Services.GetRequiredService<IHttpClientFactory>();
#region 中间件服务
app.Use(async (context, next) =>
{
    context.Response.Headers["Access-Control-Allow-Methods"] = "*";
    context.Response.Headers["Access-Control-Allow-Headers"] = "*";

    await next();
});
app.UseRouting();
app.UseCors(_cors);
app.UseEndpoints(endpoints =>
{
    endpoints.MapControllers();
});

app.UseStaticFiles();
app.UseStaticHttpContext();
var running = app.RunAsync();
#endregion

Console.WriteLine("服务已启动");
Console.WriteLine($"当前进程ID: {Environment.ProcessId}");
await running;
