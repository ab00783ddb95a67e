// Stand-in for the back end server, which this repository does not hold. Everything stays in
// memory and any access token is accepted; the address comes from --urls.
using System.Collections.Concurrent;
using NordaDor.BackEndServer;
using NordaDor.Models.DTO;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddSignalR();
builder.Services.AddSingleton(new List<ProjectDto>());
builder.Services.AddSingleton(new ConcurrentDictionary<string, byte[]>());

var app = builder.Build();
app.MapHub<ProjectHub>("/hub");
app.MapPost("/upload", async (string path, HttpRequest request, ConcurrentDictionary<string, byte[]> files) =>
{
    using var body = new MemoryStream();
    await request.Body.CopyToAsync(body);
    files[path] = body.ToArray();
    return Results.Ok();
});
app.MapGet("/thumbnail", (string path, ConcurrentDictionary<string, byte[]> files) =>
    files.TryGetValue(path, out var data) ? Results.Bytes(data) : Results.NotFound());
app.Run();
