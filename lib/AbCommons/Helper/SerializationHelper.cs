using System.IO;
using System.Text.Json;

namespace AbCommons.Helper
{
    /// <summary>
    /// Reads and writes one object as a JSON file (System.Text.Json, indented, property names
    /// as declared). Errors are passed on: a missing or broken file throws, and the caller decides.
    /// </summary>
    public static class SerializationHelper
    {
        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions { WriteIndented = true };

        public static T JsonDeserializeFromFile<T>(string path)
        {
            using (var stream = File.OpenRead(path))
            {
                return JsonSerializer.Deserialize<T>(stream, Options);
            }
        }

        /// <summary>
        /// Creates the folder when it is missing and replaces the file as a whole.
        /// </summary>
        public static void JsonSerializeToFile<T>(T obj, string path)
        {
            var folder = Path.GetDirectoryName(Path.GetFullPath(path));
            Directory.CreateDirectory(folder);

            using (var stream = File.Create(path))
            {
                JsonSerializer.Serialize(stream, obj, Options);
            }
        }
    }
}
