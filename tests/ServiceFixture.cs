/*
 * Starts the stub and the program as separate dotnet processes on free loopback ports and shares
 * them with every test in the "service" collection. Before either starts, it rewrites
 * appsettings.json beside the tests so the program listens on its port and sends both API and
 * upload calls to the stub. Each start blocks until the process answers HTTP, and Dispose kills
 * both process trees and removes the upload store.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Http.Json;
using System.Net.Sockets;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.Extensions.DependencyInjection;
using Utility;
using Xunit;

/// <summary> Starts the stand-in of stubs/ and the program, both as built beside the tests, on free localhost ports. </summary>
public sealed class ServiceFixture : IDisposable
{
    /// <summary>
    /// Each fixture gets its own store folder; it is rooted, so the stub's Path.Combine of its base
    /// directory with it yields this path unchanged.
    /// </summary>
    public readonly string Store = Path.Combine(Path.GetTempPath(), "taskapistub-" + Guid.NewGuid().ToString("N"));
    public readonly string LogFile = Path.Combine(AppContext.BaseDirectory, "logs", "info.log");
    public readonly HttpClient Program = new();
    private readonly List<Process> processes = new();

    public ServiceFixture()
    {
        int stubPort = FreePort(), webPort = FreePort();
        var settingsFile = Path.Combine(AppContext.BaseDirectory, "appsettings.json");
        var settings = JsonNode.Parse(File.ReadAllText(settingsFile));
        settings["WebPort"] = webPort;
        settings["serverUrl"] = $"http://127.0.0.1:{stubPort}";
        settings["uploadServerUrl"] = $"http://127.0.0.1:{stubPort}";
        File.WriteAllText(settingsFile, settings.ToJsonString());
        // Removing the old log lets the startup test see only this run's lines.
        if (File.Exists(LogFile)) File.Delete(LogFile);

        Start("TaskApiStub.dll", $"--urls http://127.0.0.1:{stubPort} --store \"{Store}\"", $"http://127.0.0.1:{stubPort}/");
        Start("Backend.dll", "", $"http://127.0.0.1:{webPort}/");
        Program.BaseAddress = new Uri($"http://127.0.0.1:{webPort}/");
        // A static client factory is set so WebRequestOper, called in this process by RuleTests,
        // can send requests.
        MyHttpContext._clientFactory = new ServiceCollection().AddHttpClient().BuildServiceProvider().GetRequiredService<IHttpClientFactory>();
    }

    public async Task<JsonElement> Post(string path, object body)
    {
        var response = await Program.PostAsJsonAsync(path, body);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<JsonElement>();
    }

    private void Start(string dll, string args, string url)
    {
        var info = new ProcessStartInfo("dotnet", $"\"{Path.Combine(AppContext.BaseDirectory, dll)}\" {args}") { WorkingDirectory = AppContext.BaseDirectory, RedirectStandardOutput = true, RedirectStandardError = true };
        var process = Process.Start(info);
        // Both pipes are read and discarded so a chatty child cannot block on a full output
        // buffer.
        process.OutputDataReceived += (_, _) => { };
        process.ErrorDataReceived += (_, _) => { };
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
        processes.Add(process);
        using var client = new HttpClient();
        // Polls every 200 ms; any HTTP answer, even 404, counts as ready, while the catch filter
        // lets the error through after 60 seconds or once the process has exited.
        for (var deadline = DateTime.Now.AddSeconds(60); ; Thread.Sleep(200))
        {
            try { client.GetAsync(url).Wait(); return; }
            catch when (DateTime.Now < deadline && !process.HasExited) { }
        }
    }

    private static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    public void Dispose()
    {
        // Kill(true) also ends child processes of each dotnet host.
        foreach (var process in processes) process.Kill(true);
        if (Directory.Exists(Store)) Directory.Delete(Store, true);
    }
}

/// <summary>
/// Binding both test classes to this collection makes xUnit create one ServiceFixture for all of
/// them and run their tests one after another.
/// </summary>
[CollectionDefinition("service")]
public class ServiceGroup : ICollectionFixture<ServiceFixture> { }
