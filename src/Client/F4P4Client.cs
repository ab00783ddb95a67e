/*
 * Wraps one SignalR hub connection in both directions: incoming hub calls are bound by reflection
 * to a supplied ISignalIRClient implementation, and outgoing calls go through ServerMethods, a
 * DispatchProxy that turns each interface call into a hub InvokeAsync named after the method. The
 * constructor builds the connection with the token provider and automatic reconnect and registers
 * both sides before the caller starts it with ConnectHubsAsync; DisconnectHubsAsync and
 * DisposeHubsAsync end it. Static helpers stream a download from an HttpClient and POST a stream
 * while reporting FileTransferProgressInfo through a ProgressStream wrapper. Only methods
 * returning Task or Task<T> are supported on either side; any other return type throws
 * NotSupportedException.
 */
using NordaDor.DTOs;
using Microsoft.AspNetCore.SignalR.Client;
using System.Collections.Concurrent;
using System.Linq;
using System.Net.Http.Headers;
using System.Reflection;

namespace NordaDor.Client
{
    /// <summary>
    /// One instance owns one HubConnection; the public _clientHubConnection field exposes it, so
    /// outside code can attach further handlers or read its state.
    /// </summary>
    public class F4P4Client
    {
        #region SignalIR Hubs And Connection

        private ISignalIRClient _client;
        private string _clientHubUrl;
        public HubConnection _clientHubConnection;
        /// <summary>
        /// The connection calls this provider each time it needs an access token, reconnects
        /// included, so each call can hand back a fresh token rather than one fixed at
        /// construction.
        /// </summary>
        private Func<Task<string>> _tokenProvider;
        public F4P4Client(ISignalIRClient ClientMethods, string ClientHubUrl, Func<Task<string>> jwtTokenProvider)
        {
            _client = ClientMethods;
            _clientHubUrl = ClientHubUrl;
            _tokenProvider = jwtTokenProvider;
            // BuildHubs runs in the constructor, so the connection exists and both handler sets
            // are registered before ConnectHubsAsync can start it.
            BuildHubs();
        }
        private void BuildHubs()
        {
            // Hub Build
            _clientHubConnection = new HubConnectionBuilder()
                .WithUrl(_clientHubUrl,options =>
                {
                    options.AccessTokenProvider = _tokenProvider;
                })
                .WithAutomaticReconnect()
                .Build();
            // Both registrations read _clientHubConnection, so they must follow Build(); a client
            // interface method returning neither Task nor Task<T> makes RegisterClientMethods
            // throw here, failing the constructor.
            RegisterClientMethods();
            RegisterServerMethods();
        }
        public async Task ConnectHubsAsync()
        {
            // Handlers were registered in the constructor, so no incoming call arrives before its
            // handler exists.
            await _clientHubConnection.StartAsync();
        }
        public async Task DisconnectHubsAsync()
        {
            await _clientHubConnection.StopAsync();
        }
        public async Task DisposeHubsAsync()
        {
            // A disposed connection cannot be started again, and the proxy behind ServerMethods
            // still points at it.
            await _clientHubConnection.DisposeAsync();
        }

        #endregion

        #region Client Method Registration

        private void RegisterClientMethods()
        {
            // Binds every method of ISignalIRClient, and of the interfaces it inherits, to the
            // method of the same name on _client.
            RegisterMethods(_clientHubConnection, typeof(ISignalIRClient), _client);
        }
        #endregion

        #region Client Download (Http)
        /// <summary>
        /// The GET completes as soon as headers arrive, so the body is not buffered in memory; the
        /// returned stream reads it from the network, and the caller owns and disposes that stream.
        /// </summary>
        public static async Task<Stream> DownloadThumbnailStreamAsync(HttpClient Client, string requestUri, CancellationToken cancellationToken = default)
        {
            if (Client == null)
                throw new ArgumentNullException(nameof(Client));

            var response = await Client.GetAsync(requestUri, HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
            try
            {
                response.EnsureSuccessStatusCode();
            }
            catch (HttpRequestException)
            {
                // A refused download releases its connection before the exception reaches the caller.
                response.Dispose();
                throw;
            }

            // On success the response object is neither kept nor disposed here; the content stream
            // is the caller's only handle to it.
            return await response.Content.ReadAsStreamAsync(cancellationToken).ConfigureAwait(false);
        }
        #endregion

        #region Client Upload (Http)
        /// <summary>
        /// POSTs the remaining bytes of stream and returns the response, which the caller owns, or
        /// null after a cancellation; progress flows through the ProgressStream that StreamContent
        /// reads, ending with a Completed or Canceled report unless another exception is thrown.
        /// </summary>
        public static async Task<HttpResponseMessage> UploadStreamAsync(
        HttpClient httpClient,
        Stream stream,
        string requestUri,
        string contentType = "application/octet-stream",
        Dictionary<string, string>? additionalHeaders = null,
        CancellationToken cancellationToken = default,
        IProgress<FileTransferProgressInfo>? progress = null,
        bool setContentLength = true)
        {
            if (httpClient == null)
                throw new ArgumentNullException(nameof(httpClient));
            if (stream == null)
                throw new ArgumentNullException(nameof(stream));


            // Only a seekable stream has a known size, counted from its current position: a
            // 1000-byte stream at position 200 gives 800. A non-seekable stream gives null, so
            // reports carry -1 as the total.
            long? totalBytes = stream.CanSeek ? stream.Length - stream.Position : null;

            var progressStream = new ProgressStream(
                stream,
                progress ,
                totalBytes,
                cancellationToken
                );

            // StreamContent pulls the body through progressStream, so its BytesRead reflects what
            // the HTTP stack has read from the source when a report is made.
            var content = new StreamContent(progressStream);
            content.Headers.ContentType = new MediaTypeHeaderValue(contentType);

            // Content-Length is set only when the size is known and setContentLength is true;
            // otherwise the length is left to the HTTP stack.
            if (setContentLength && totalBytes.HasValue)
            {
                content.Headers.ContentLength = totalBytes.Value;
            }

            // Disposing the request when the method returns also disposes its content, and with it
            // progressStream.
            using var request = new HttpRequestMessage(HttpMethod.Post, requestUri)
            {
                Content = content
            };

            if (additionalHeaders is not null)
            {
                foreach (var header in additionalHeaders)
                {
                    // Headers go onto this request only, so the shared HttpClient is left as it
                    // was; only headers a request rejects fall back to the content headers.
                    if (!request.Headers.TryAddWithoutValidation(header.Key, header.Value))
                    {
                        // A header that neither collection accepts is dropped, since this result
                        // is not checked.
                        content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    }
                }
            }

            HttpResponseMessage? response = null;
            try
            {
                // ResponseHeadersRead returns once headers arrive, leaving the response body for
                // the caller to read.
                response = await httpClient
                    .SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken)
                    .ConfigureAwait(false);
                // A non-success status throws HttpRequestException; the catch below disposes the
                // response and rethrows it to the caller, and no Completed progress is reported.
                response.EnsureSuccessStatusCode();
            }
            catch (OperationCanceledException)
            {
                // If the user triggered cancellation
                progress?.Report(new FileTransferProgressInfo(
                    progressStream.BytesRead,
                    progressStream.TotalBytes ?? -1,
                    FileTransferStatus.Canceled
                ));
                // A canceled token and an HttpClient timeout, which surfaces as a
                // TaskCanceledException, both end here with null instead of an exception; response
                // is still null because SendAsync never completed.
                return null;
            }
            catch (Exception)
            {
                // Transport errors also land here with response still null; no Failed status is
                // reported by this method.
                response?.Dispose();
                throw;
            }

            // BytesTransferred is whatever the wrapper had read by the time the success status was
            // confirmed.
            progress?.Report(new FileTransferProgressInfo
            {
                BytesTransferred = progressStream.BytesRead,
                Status = FileTransferStatus.Completed,
                TotalBytes = progressStream.TotalBytes ?? -1
            });
            // Null is returned only after a cancellation, from the catch above.
            return response;
        }
        #endregion

        #region Server Method Registration
        /// <summary>
        /// Each call on this proxy goes to ServerCallManager.InvokeMethod on _clientHubConnection;
        /// the public setter lets outside code swap in another implementation.
        /// </summary>
        public ISignalIRServer? ServerMethods { get; set; }

        private ServerCallsProxy<ISignalIRServer> ServerMethodCallsProxy { get; set; }

        private void RegisterServerMethods()
        {
            ServerMethodCallsProxy = new ServerCallsProxy<ISignalIRServer>(_clientHubConnection);
            ServerMethods = ServerMethodCallsProxy.GetInstance();
        }
        /// <summary>
        /// GetMethods on an interface omits inherited members, so the methods of every interface
        /// from GetInterfaces are appended; a non-interface type throws ArgumentException.
        /// </summary>
        public IEnumerable<MethodInfo> GetAllInterfaceMethods(Type iface)
        {
            if (!iface.IsInterface)
                throw new ArgumentException("Not an interface");

            var list = new List<MethodInfo>(iface.GetMethods());
            foreach (var subIface in iface.GetInterfaces())
            {
                list.AddRange(subIface.GetMethods());
            }
            return list;
        }
        /// <summary>
        /// Register an implementation so server calls will run on that implementation rather than throwing a noimplementation excpetion
        /// </summary>
        private void RegisterMethods(HubConnection hub, Type InterfaceOf, object Implementation)
        {
            //this is on the client,
            //it means the server is sending messages to use and we are pretending to be a hub
            //we need to register each method that the server can call
            foreach (var method in GetAllInterfaceMethods(InterfaceOf))
            {
                var name = method.Name;
                // The parameter types tell the connection how to deserialize each incoming
                // argument before the handler receives them as an object array.
                var parameterTypes = method.GetParameters().Select(p => p.ParameterType).ToArray();
                var returnType = method.ReturnType;

                if (returnType == typeof(Task))
                {
                    // Each incoming call with this name invokes the implementation by reflection
                    // and awaits the Task it returns.
                    hub.On(name, parameterTypes, async args => await InvokeMethodAsync(Implementation, method, args));
                }
                else if (returnType.IsGenericType && returnType.GetGenericTypeDefinition() == typeof(Task<>))
                {
                    var resultType = returnType.GetGenericArguments()[0];
                    // For methods with a return value:
                    // The handler receives the arguments, invokes the method, and returns the value as object
                    hub.On<object>(name, parameterTypes, async args =>
                        await InvokeMethodWithResultAsync(Implementation, method, args, resultType));
                }
                else
                {
                    // Reached for void or synchronous methods; the exception escapes the
                    // constructor, so every client interface method must return Task or Task<T>.
                    throw new NotSupportedException($"Method {name} has an unsupported return type: {returnType}");
                }

            }
        }

        private async Task InvokeMethodAsync(object Implementation, MethodInfo method, object[] args)
        {
            // If the implementation throws before returning its Task, Invoke raises the exception
            // wrapped in a TargetInvocationException.
            await (Task)method.Invoke(Implementation, args);
        }

        private async Task<object> InvokeMethodWithResultAsync(object Implementation, MethodInfo method, object[] args, Type resultType)
        {
            var result = method.Invoke(Implementation, args);

            // The result type is only known at run time, so the completed task's Result is read by
            // reflection and boxed; a Task<int> holding 5 yields the object 5.
            if (result is Task task)
            {
                await task;
                // Retrieve Result property from completed task
                return task.GetType().GetProperty("Result")?.GetValue(task);
            }

            // Reached only if the implementation returned something other than a Task; the hub
            // then receives null as the result.
            return null;
        }

        #region Proxy Classes
        /// <summary>
        /// Builds a DispatchProxy implementing T that sends its calls to a ServerCallManager for
        /// the same connection; T must be an interface, or GetAllInterfaceMethods throws.
        /// </summary>
        public class ServerCallsProxy<T> where T : class
        {
            private readonly ServerCallManager _serverCalls;
            private readonly T _proxyInstance;

            public ServerCallsProxy(HubConnection hubConnection)
            {
                // The manager must exist before CreateProxy runs, because CreateProxy copies this
                // field into the proxy.
                _serverCalls = new ServerCallManager(hubConnection, typeof(T));
                _proxyInstance = CreateProxy();
            }
            /// <summary>
            /// DispatchProxy.Create generates a subclass of this handler that implements
            /// TInterface, and every interface call lands in Invoke.
            /// </summary>
            private class ServerCallsProxyHandler<TInterface> : DispatchProxy where TInterface : class
            {
                private ServerCallManager? _serverCalls;

                // Setter method for injecting the ServerCallManager instance.
                public void SetServerCalls(ServerCallManager serverCalls)
                {
                    _serverCalls = serverCalls;
                }

                /// <summary>
                /// Returns the Task or Task&lt;X&gt; built by the manager as the interface method's
                /// return value; if _serverCalls was never set, this throws NullReferenceException.
                /// </summary>
                protected override object? Invoke(MethodInfo? method, object?[]? args)
                {
                    return _serverCalls!.InvokeMethod(method!, args!);
                }
            }
            private T CreateProxy()
            {
                var proxy = DispatchProxy.Create<T, ServerCallsProxyHandler<T>>();

                var handlerType = typeof(ServerCallsProxyHandler<T>);
                // The field is looked up by its name as a string, so renaming _serverCalls makes
                // GetField return null and the next line throw; the lookup fits the generated
                // proxy because it derives from this handler type.
                var field = handlerType.GetField("_serverCalls", BindingFlags.NonPublic | BindingFlags.Instance);
                field!.SetValue(proxy, _serverCalls);

                return proxy;
            }
            public T GetInstance() => _proxyInstance;
        }

        /// <summary>
        /// Keeps the set of accepted server interface methods and turns each accepted call into a
        /// hub InvokeAsync whose hub method name is the interface method's name.
        /// </summary>
        public class ServerCallManager
        {
            private readonly HubConnection _hubConnection;
            /// <summary>
            /// Maps each registered MethodInfo to itself and so acts as a set of allowed methods;
            /// it is written only from the constructor.
            /// </summary>
            private readonly ConcurrentDictionary<MethodInfo, MethodInfo> _methodCache = new();

            public ServerCallManager(HubConnection hubConnection, Type serverInterface)
            {
                _hubConnection = hubConnection;
                RegisterMethods(serverInterface);
            }

            private void RegisterMethods(Type serverInterface)
            {
                foreach (var method in GetAllInterfaceMethods(serverInterface)) // Includes methods of inherited interfaces
                {
                    // Assigning by indexer keeps one entry per MethodInfo, so a repeated method
                    // does not throw.
                    _methodCache[method] = method;
                }
            }

            public async Task InvokeMethodAsync(string methodName, object[] args)
            {
                // The hub's InvokeAsync extension overloads take a fixed argument count, so each
                // count has its own case; passing the array as one argument would send it as a
                // single hub argument. Zero to ten arguments are supported.
                switch (args.Length)
                {
                    case 0:
                        await _hubConnection.InvokeAsync(methodName);
                        break;
                    case 1:
                        await _hubConnection.InvokeAsync(methodName, args[0]);
                        break;
                    case 2:
                        await _hubConnection.InvokeAsync(methodName, args[0], args[1]);
                        break;
                    case 3:
                        await _hubConnection.InvokeAsync(methodName, args[0], args[1], args[2]);
                        break;
                    case 4:
                        await _hubConnection.InvokeAsync(methodName, args[0], args[1], args[2], args[3]);
                        break;
                    case 5:
                        await _hubConnection.InvokeAsync(methodName, args[0], args[1], args[2], args[3], args[4]);
                        break;
                    case 6:
                        await _hubConnection.InvokeAsync(methodName, args[0], args[1], args[2], args[3], args[4], args[5]);
                        break;
                    case 7:
                        await _hubConnection.InvokeAsync(methodName, args[0], args[1], args[2], args[3], args[4], args[5], args[6]);
                        break;
                    case 8:
                        await _hubConnection.InvokeAsync(methodName, args[0], args[1], args[2], args[3], args[4], args[5], args[6], args[7]);
                        break;
                    case 9:
                        await _hubConnection.InvokeAsync(methodName, args[0], args[1], args[2], args[3], args[4], args[5], args[6], args[7], args[8]);
                        break;
                    case 10:
                        await _hubConnection.InvokeAsync(methodName, args[0], args[1], args[2], args[3], args[4], args[5], args[6], args[7], args[8], args[9]);
                        break;
                    default:
                        // Because this method is async, the exception faults the returned Task
                        // instead of throwing at the proxy call.
                        throw new NotSupportedException($"Too many arguments ({args.Length}). Consider increasing the switch cases.");
                }
            }


            /// <summary>
            /// Dispatches like InvokeMethodAsync but awaits InvokeAsync&lt;T&gt;, so the hub's
            /// reply is deserialized to T; for a method declared Task&lt;int&gt;, T is int.
            /// </summary>
            public async Task<T> InvokeMethodWithResultAsync<T>(string methodName, object[] args)
            {
                T result;

                switch (args.Length)
                {
                    case 0:
                        result = await _hubConnection.InvokeAsync<T>(methodName);
                        break;
                    case 1:
                        result = await _hubConnection.InvokeAsync<T>(methodName, args[0]);
                        break;
                    case 2:
                        result = await _hubConnection.InvokeAsync<T>(methodName, args[0], args[1]);
                        break;
                    case 3:
                        result = await _hubConnection.InvokeAsync<T>(methodName, args[0], args[1], args[2]);
                        break;
                    case 4:
                        result = await _hubConnection.InvokeAsync<T>(methodName, args[0], args[1], args[2], args[3]);
                        break;
                    case 5:
                        result = await _hubConnection.InvokeAsync<T>(methodName, args[0], args[1], args[2], args[3], args[4]);
                        break;
                    case 6:
                        result = await _hubConnection.InvokeAsync<T>(methodName, args[0], args[1], args[2], args[3], args[4], args[5]);
                        break;
                    case 7:
                        result = await _hubConnection.InvokeAsync<T>(methodName, args[0], args[1], args[2], args[3], args[4], args[5], args[6]);
                        break;
                    case 8:
                        result = await _hubConnection.InvokeAsync<T>(methodName, args[0], args[1], args[2], args[3], args[4], args[5], args[6], args[7]);
                        break;
                    case 9:
                        result = await _hubConnection.InvokeAsync<T>(methodName, args[0], args[1], args[2], args[3], args[4], args[5], args[6], args[7], args[8]);
                        break;
                    case 10:
                        result = await _hubConnection.InvokeAsync<T>(methodName, args[0], args[1], args[2], args[3], args[4], args[5], args[6], args[7], args[8], args[9]);
                        break;
                    default:
                        // As above, too many arguments fault the returned Task<T> rather than
                        // throwing at the call.
                        throw new NotSupportedException($"Too many arguments ({args.Length}). Consider increasing the switch cases.");
                }

                return result;
            }


            /// <summary>
            /// Entry point for the proxy: checks that the method is registered, picks the untyped
            /// or typed invoke by its declared return type, and returns the resulting Task without
            /// awaiting it.
            /// </summary>
            public object? InvokeMethod(MethodInfo method, object?[] args)
            {
                // A method from an interface outside the one given to the constructor has no entry
                // and throws here, synchronously.
                if (!_methodCache.TryGetValue(method, out var methodInfo))
                    throw new NotSupportedException($"Method {method.Name} is not registered.");

                var returnType = methodInfo.ReturnType;

                if (returnType == typeof(Task))
                {
                    return InvokeMethodAsync(methodInfo.Name, args!);
                }
                else if (returnType.IsGenericType && returnType.GetGenericTypeDefinition() == typeof(Task<>))
                {
                    var genericType = returnType.GetGenericArguments()[0];
                    // Finding the method by name relies on exactly one public
                    // InvokeMethodWithResultAsync; adding an overload would make GetMethod throw
                    // AmbiguousMatchException.
                    var typedMethodInfo = typeof(ServerCallManager).GetMethod(nameof(InvokeMethodWithResultAsync), BindingFlags.Public | BindingFlags.Instance);
                    var typedMethod = typedMethodInfo!.MakeGenericMethod(genericType); // T = return type inside Task<>
                    // The closed method returns Task<X>, which matches the interface's declared
                    // return type, so the proxy can pass it on as is; a method declared
                    // Task<string> GetUsername() runs InvokeMethodWithResultAsync<string>.
                    return typedMethod.Invoke(this, new object[] { methodInfo.Name, args });
                }

                // Other return types throw synchronously from the proxy call.
                throw new NotSupportedException($"Method {method.Name} has an unsupported return type: {returnType}");
            }

            /// <summary>
            /// Inherited interfaces are walked too, because a proxy call to an inherited member
            /// arrives with that member's MethodInfo and must find it in _methodCache.
            /// </summary>
            public IEnumerable<MethodInfo> GetAllInterfaceMethods(Type iface)
            {
                if (!iface.IsInterface)
                    throw new ArgumentException("Not an interface");

                var list = new List<MethodInfo>(iface.GetMethods());
                foreach (var subIface in iface.GetInterfaces())
                {
                    list.AddRange(subIface.GetMethods());
                }
                return list;
            }
        }
        #endregion

        #endregion
    }
}
