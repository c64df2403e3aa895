// Stand-in for the GClean Windows service (outside code); see README.
using System;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;
using AbLog.Commons;
using GClean.Commons.Model;
using GClean.Commons.Model.Pipe;
using TorroVia.Chrome.Models;

namespace GClean.Service
{
    /// <summary>
    /// Serves the pipe "GClean.Service.Send": each browser action masks (CheckIn) or restores
    /// (CheckOut) Chrome's user agent through TorroVia, and the result goes back on GRadar's pipe
    /// "GClean.Service.Receive". Only messages with the secret given as the first argument (the
    /// secret GRadar's pipes are configured with) count.
    /// </summary>
    public static class Program
    {
        public static Task Main(string[] args)
        {
            return Serve(args[0], CancellationToken.None);
        }

        public static async Task Serve(string secret, CancellationToken token)
        {
            var chrome = new ChromeBrowser(new FileLog(Path.Combine(AppContext.BaseDirectory, "GClean.Service.log")));
            while (true)
            {
                using (var pipe = new NamedPipeServerStream("GClean.Service.Send", PipeDirection.In, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous))
                {
                    await pipe.WaitForConnectionAsync(token);
                    try
                    {
                        var request = await ICPipeMessage.ReadAsync(pipe, secret, token);
                        if (request == null)
                        {
                            continue;
                        }

                        var result = chrome.SetUserAgentAnonymized(Enum.Parse<BrowserAction>(request[1]) == BrowserAction.CheckIn);
                        Console.WriteLine($"{request[1]} {request[0]}: {result}");
                        using (var answer = new NamedPipeClientStream(".", "GClean.Service.Receive", PipeDirection.Out, PipeOptions.Asynchronous))
                        {
                            await answer.ConnectAsync(5000, token);
                            await ICPipeMessage.WriteAsync(answer, secret, request[0], result);
                        }
                    }
                    catch (Exception ex) when (ex is IOException || ex is TimeoutException)
                    {
                        // GRadar stopped listening; the next action is served all the same.
                        Console.WriteLine(ex.Message);
                    }
                }
            }
        }
    }
}
