using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace GClean.Commons.Model.Pipe
{
    /// <summary>
    /// The messages between GRadar and the GClean service, one per pipe connection: a line of
    /// tab-separated fields, the first of which is the shared secret. GRadar sends "secret,
    /// browser type, action"; the service answers "secret, browser type, result". Plain .NET, so
    /// the service (a net10.0 program) compiles this same file.
    /// </summary>
    public static class ICPipeMessage
    {
        public static async Task WriteAsync(Stream pipe, string secret, params object[] fields)
        {
            using (var writer = new StreamWriter(pipe))
            {
                await writer.WriteLineAsync(string.Join('\t', fields.Prepend(secret)));
            }
        }

        /// <summary>
        /// The fields after the secret; null when no line came or it carries another secret.
        /// </summary>
        public static async Task<string[]> ReadAsync(Stream pipe, string secret, CancellationToken token)
        {
            using (var reader = new StreamReader(pipe))
            {
                var fields = (await reader.ReadLineAsync(token))?.Split('\t');
                return fields?[0] == secret ? fields[1..] : null;
            }
        }
    }
}
