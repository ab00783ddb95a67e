/*
 * Drives F4P4Client end to end against the shared stub server: hub calls and their callbacks, an
 * upload then download of the same path, a download of a missing path, and an upload with an
 * already cancelled token. Each test makes its own client or HttpClient; only the server, with its
 * stored projects and files, is shared across the class.
 */
using System.Reflection;
using NordaDor.Client;
using NordaDor.DTOs;
using NordaDor.Models.DTO;

namespace NordaDor.Tests
{
    /// <summary>
    /// F4P4Client used as a caller would, against stubs/BackEndServer.
    /// </summary>
    public class F4P4ClientTests : IClassFixture<BackEndServerFixture>
    {
        private readonly string _url;

        public F4P4ClientTests(BackEndServerFixture server)
        {
            _url = server.Url;
        }

        /// <summary>
        /// The path goes through Helpers.BuildUrl, so spaces and slashes in it are escaped into the
        /// query.
        /// </summary>
        private string FileUrl(string endpoint, string path) => Helpers.BuildUrl(_url + endpoint, new[] { ("path", path) });

        [Fact]
        public async Task ServerMethodsReachTheHubAndItsCallbacksReachTheClient()
        {
            var callbacks = DispatchProxy.Create<ISignalIRClient, RecordingClient>();
            // The proxy object is a RecordingClient underneath, so the cast through object reaches
            // its Calls queue. That queue is filled from the connection's thread while this test
            // reads it.
            var calls = ((RecordingClient)(object)callbacks).Calls;
            var client = new F4P4Client(callbacks, _url + "/hub", () => Task.FromResult("any token"));
            await client.ConnectHubsAsync();

            await client.ServerMethods!.CreateProject("Alpha");
            await client.ServerMethods.CreateProject("Beta", "second");
            var all = await client.ServerMethods.GetAllProjects();
            var unknown = await client.ServerMethods.GetProject(999);
            // Callbacks arrive asynchronously. The test waits up to ten seconds for both
            // JoinedProject calls before disconnecting, or the assertions below could see fewer.
            Assert.True(SpinWait.SpinUntil(() => calls.Count == 2, TimeSpan.FromSeconds(10)));
            await client.DisconnectHubsAsync();
            await client.DisposeHubsAsync();

            Assert.All(calls, call => Assert.Equal(nameof(ISignalIRClient.JoinedProject), call.Name));
            // Names are sorted because the order in which callbacks arrive is not what is checked.
            Assert.Equal(new[] { "Alpha", "Beta" }, calls.Select(call => ((ProjectDto)call.Args[0]!).ProjectName).Order());
            // This expects exactly Alpha then Beta, in creation order. That holds only while no
            // other test in this class creates projects on the shared fixture.
            Assert.Equal(new[] { "Alpha", "Beta" }, all.Select(project => project.ProjectName));
            Assert.Null(unknown);
        }

        [Fact]
        public async Task UploadThenDownloadGivesBackTheSameBytesWithProgress()
        {
            var bytes = new byte[200_000];
            Random.Shared.NextBytes(bytes);
            var progress = new ProgressRecorder();
            using var http = new HttpClient();

            var headers = new Dictionary<string, string> { ["X-Upload-Note"] = "round trip" };

            using var response = await F4P4Client.UploadStreamAsync(http, new MemoryStream(bytes), FileUrl("/upload", "dir/round trip.bin"), additionalHeaders: headers, progress: progress);
            await using var download = await F4P4Client.DownloadThumbnailStreamAsync(http, FileUrl("/thumbnail", "dir/round trip.bin"));
            var copy = new MemoryStream();
            await download.CopyToAsync(copy);

            Assert.Equal(bytes, copy.ToArray());
            // Headers given per call must not be left on the shared HttpClient.
            Assert.Empty(http.DefaultRequestHeaders);
            Assert.Equal(FileTransferStatus.Started, progress.Reports[0].Status);
            // The last report must carry the full length as both sent and total bytes, with status
            // Completed.
            Assert.Equal(new FileTransferProgressInfo(bytes.Length, bytes.Length, FileTransferStatus.Completed), progress.Reports[^1]);
        }

        [Fact]
        public async Task DownloadOfAnUnknownPathThrows()
        {
            using var http = new HttpClient();

            // The stub answers an unknown path with 404, which must surface as
            // HttpRequestException.
            await Assert.ThrowsAsync<HttpRequestException>(() => F4P4Client.DownloadThumbnailStreamAsync(http, FileUrl("/thumbnail", "missing.bin")));
        }

        [Fact]
        public async Task UploadWithACancelledTokenReturnsNullAndReportsCanceledNotCompleted()
        {
            var progress = new ProgressRecorder();
            using var http = new HttpClient();

            // With a token already cancelled, the upload returns null instead of throwing.
            // Progress then shows Started and Canceled but never Completed.
            var response = await F4P4Client.UploadStreamAsync(http, new MemoryStream(new byte[10]), FileUrl("/upload", "cancelled.bin"), cancellationToken: new CancellationToken(true), progress: progress);

            Assert.Null(response);
            Assert.Equal(new[] { FileTransferStatus.Started, FileTransferStatus.Canceled }, progress.Reports.Select(report => report.Status));
        }
    }
}
