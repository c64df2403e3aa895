using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GClean.Commons.Model;
using GClean.Commons.Model.Pipe;
using TorroVia.Core.Enums;

namespace GClean.Commons.Service
{
    /// <summary>
    /// GRadar's side of the pipes to the GClean service, which masks browsers for it: a browser
    /// action goes out on the pipe configured to send (the service serves it), and from Start to
    /// Stop GRadar serves the pipe configured to receive, on which the service answers.
    /// </summary>
    public class ICService
    {
        private const int ConnectTimeoutMs = 5000;

        private readonly IAbLog _log;
        private readonly ICPipeConfiguration _send;
        private readonly ICPipeConfiguration _receive;
        private CancellationTokenSource _cancellation;

        public ICService(IAbLog log, List<ICPipeConfiguration> pipeConfigurations)
        {
            _log = log;
            _send = pipeConfigurations.Single(c => c.Mode == ICServiceMode.Send);
            _receive = pipeConfigurations.Single(c => c.Mode == ICServiceMode.Receive);
        }

        /// <summary>
        /// The name of the browser type and whether the service could do the action; raised on a
        /// pool thread.
        /// </summary>
        public event Action<string, bool> AnonymizeBrowserResultReceived;

        public void Start()
        {
            _cancellation = new CancellationTokenSource();
            var token = _cancellation.Token;
            Task.Run(() => ReceiveAsync(token));
        }

        public void Stop()
        {
            _cancellation?.Cancel();
        }

        /// <summary>
        /// Fails with a TimeoutException when the service does not take the message within 5 s,
        /// so nobody waits for a service that is not there.
        /// </summary>
        public async Task SendBrowserAction(BrowserType browserType, BrowserAction browserAction)
        {
            using (var pipe = new NamedPipeClientStream(".", _send.PipeName, PipeDirection.Out, PipeOptions.Asynchronous))
            {
                await pipe.ConnectAsync(ConnectTimeoutMs);
                await ICPipeMessage.WriteAsync(pipe, _send.Secret, browserType, browserAction);
            }
        }

        private async Task ReceiveAsync(CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                try
                {
                    using (var pipe = new NamedPipeServerStream(_receive.PipeName, PipeDirection.In, NamedPipeServerStream.MaxAllowedServerInstances,
                        PipeTransmissionMode.Byte, PipeOptions.Asynchronous))
                    {
                        await pipe.WaitForConnectionAsync(token);
                        var result = await ICPipeMessage.ReadAsync(pipe, _receive.Secret, token);
                        if (result != null)
                        {
                            AnonymizeBrowserResultReceived?.Invoke(result[0], bool.Parse(result[1]));
                        }
                    }
                }
                catch (OperationCanceledException)
                {
                    // Stop was called.
                }
                catch (IOException ex)
                {
                    _log?.Warn("An answer of the GClean service could not be read", ex);
                }
            }
        }
    }
}
