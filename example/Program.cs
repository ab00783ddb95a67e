// Drives F4P4Client against a back end: dotnet run --project example -- <server url> <file> <project name>...
using System.Reflection;
using System.Text.Json;
using NordaDor;
using NordaDor.Client;
using NordaDor.DTOs;

// args[0] loses any trailing slashes so that appending "/hub", "/upload" and "/thumbnail" gives a
// single slash. The run needs a URL and a file path, and projects[0] below needs at least one
// project to exist.
var serverUrl = args[0].TrimEnd('/');
var filePath = args[1];

// Every ISignalIRClient callback lands in PrintingClient.Invoke. The token factory always returns
// the same fixed string, which the in-memory back end accepts like any other.
var client = new F4P4Client(DispatchProxy.Create<ISignalIRClient, PrintingClient>(), serverUrl + "/hub", () => Task.FromResult("example-token"));
await client.ConnectHubsAsync();
// ServerMethods is read only after ConnectHubsAsync has run.
var server = client.ServerMethods!;

foreach (var projectName in args[2..])
{
    // On the stub back end, each CreateProject is answered with a JoinedProject callback, which
    // PrintingClient prints.
    await server.CreateProject(projectName);
}
var projects = await server.GetAllProjects();
Console.WriteLine($"GetAllProjects: {JsonSerializer.Serialize(projects)}");
var firstID = projects[0].ProjectId;
Console.WriteLine($"GetProject({firstID}): {(await server.GetProject(firstID))?.ProjectName ?? "not found"}");
// -1 matches no project, so this shows the null result printed as "not found".
Console.WriteLine($"GetProject(-1): {(await server.GetProject(-1))?.ProjectName ?? "not found"}");

// The hash is taken before upload so it can be compared with the hash of the bytes downloaded
// back.
var hash = await Helpers.ComputeSha256HexAsync(filePath, CancellationToken.None);
Console.WriteLine($"SHA-256 of {filePath}: {hash}");
// Only the file name is sent as "path". The stub stores the upload under that key, and the same
// query fetches it back from /thumbnail.
var query = new[] { ("path", Path.GetFileName(filePath)) };
using var http = new HttpClient();
await using (var upload = File.OpenRead(filePath))
{
    using var response = await F4P4Client.UploadStreamAsync(http, upload, Helpers.BuildUrl(serverUrl + "/upload", query), progress: new PrintingProgress());
}

var copyPath = Path.GetTempFileName();
// The stub's /thumbnail returns exactly the bytes stored under this path, so a matching hash means
// the round trip kept every byte.
await using (var download = await F4P4Client.DownloadThumbnailStreamAsync(http, Helpers.BuildUrl(serverUrl + "/thumbnail", query)))
await using (var copy = File.Create(copyPath))
{
    await download.CopyToAsync(copy);
}
var copyHash = await Helpers.ComputeSha256HexAsync(copyPath, CancellationToken.None);
File.Delete(copyPath);
Console.WriteLine($"SHA-256 of the download: {copyHash}; {(copyHash == hash ? "they match" : "they differ")}");

// Disconnect comes before dispose.
await client.DisconnectHubsAsync();
await client.DisposeHubsAsync();

/// <summary>
/// Prints every callback the server sends, by its ISignalIRClient name.
/// </summary>
public class PrintingClient : DispatchProxy
{
    protected override object? Invoke(MethodInfo? method, object?[]? args)
    {
        Console.WriteLine($"Callback {method!.Name}: {JsonSerializer.Serialize(args)}");
        // Callbacks return Task, so a completed task is handed back after printing.
        return Task.CompletedTask;
    }
}

/// <summary>
/// Prints each progress report as it is made.
/// </summary>
public class PrintingProgress : IProgress<FileTransferProgressInfo>
{
    public void Report(FileTransferProgressInfo value) => Console.WriteLine($"Upload progress: {value}");
}
