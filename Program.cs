/*
 * Configures and starts the web host. It binds Kestrel to a configured port, registers MVC, CORS,
 * authorization and HTTP client services, and optionally runs as a Windows service. It then builds
 * the middleware pipeline and blocks in app.Run. Pipeline order matters: the static context helper
 * is set up first, and routing precedes CORS, authentication, authorization and endpoints.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.HttpsPolicy;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.AspNetCore.StaticFiles;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Utility;

using Extensions;

internal class Program
{
    private static void Main(string[] args)
    {
        // Sets the content root to the executable's base directory rather than the current
        // directory, so relative content paths resolve next to the binaries.
        var contentRootPath = AppDomain.CurrentDomain.BaseDirectory;
        var webApplicationOptions = new WebApplicationOptions { Args = args, ContentRootPath = contentRootPath };
 
        WebApplicationBuilder builder = WebApplication.CreateBuilder(webApplicationOptions); //创建WebApplicationBuilder
        IServiceCollection serviceCollection = builder.Services;


        builder.WebHost.ConfigureKestrel(options =>
        {
            // Listens on every network interface at the "WebPort" configuration value and accepts
            // only HTTP/1.
            options.ListenAnyIP(AppSettings.Get<int>("WebPort"), o => o.Protocols = HttpProtocols.Http1);  //仅支持v1协议
        });

        #region ConfigureServices相当于注入服务到容器类，以及方法回调类似制作队列机制的设计

        serviceCollection.AddMvc();  //默认注册到.net core容器
        serviceCollection.RegistrationControllers();  //注册Controllers服务
        // This policy name must match the one passed to UseCors in the pipeline.
        serviceCollection.RegistrationCors("_myAllowSpecificOrigins");
        serviceCollection.AddHttpContextAccessor();
        serviceCollection.AddAuthorization();
        serviceCollection.AddHttpClient();


        serviceCollection.AddControllers();
        #endregion


        // With --service, the working directory is moved to the executable's folder, logging also
        // goes to the Windows event log, and the host runs under the Windows service controller.
        var runAsService = args.Contains("--service");

        if (runAsService)
        {
            var pathToExe = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
            var pathToContentRoot = Path.GetDirectoryName(pathToExe);
            Directory.SetCurrentDirectory(pathToContentRoot);

            builder.Host.ConfigureLogging((_, logging) => logging.AddEventLog());
            builder.Host.UseWindowsService();
        }



        /* 以下是配置中间件服务 */

        WebApplication app = builder.Build();


        if (app.Environment.IsDevelopment())
        {
            app.UseDeveloperExceptionPage();
        }
        else
        {
            app.UseHsts();
        }
        // Captures the context accessor and client factory into MyHttpContext statics, and
        // creating WebRequestOper relies on this having run.
        app.UseStaticHttpContext();  //使上下文在自定义类中得到

        // Set default file to demo.html
        DefaultFilesOptions defaultFilesOptions = new DefaultFilesOptions();
        defaultFilesOptions.DefaultFileNames.Clear();
        defaultFilesOptions.DefaultFileNames.Add("demo.html");
        // Default files must be registered before static files so that a request for a directory
        // is rewritten to demo.html and then served by UseStaticFiles.
        app.UseDefaultFiles(defaultFilesOptions);

        app.UseStaticFiles();
        app.Use(async (context, next) =>
        {
            // Buffering lets later code rewind and re-read the request body instead of consuming
            // it once.
            context.Request.EnableBuffering();
            await next();
        });
        app.UseRouting();
        app.UseCors("_myAllowSpecificOrigins");
        app.UseAuthentication();
        app.UseAuthorization();
        app.UseEndpoints(endpoints =>
        {
            endpoints.MapDefaultControllerRoute(); //设置默认控制器匹配规则
        });

        // Runs once at startup, before app.Run begins serving requests.
        DotnetDemo.DemoHelper.MainDebug();  //程序调试自定义函数主入口


        Utility.LoggerHelper.Info("程序启动"); //启动后可通过该标志判断程序是否运行正常
        // Blocks until the host shuts down.
        app.Run(); //整个执行流程Run结束以后，后部分代码不会执行(亲测有效)

    }

}
