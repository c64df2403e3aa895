using AbSettings;
using System.IO;
using System.Linq;
using System.Text;

namespace AbFlexTrans
{
    /// <summary>
    /// Reads and writes language files: UTF-8 text with one "key=value" line per entry, line
    /// breaks in a value written as "\n". The file name is the culture ("de.lang"); default.lang
    /// holds English.
    /// </summary>
    public class AbFlexTrans
    {
        public static LanguageInfo LoadFromFile(string path)
        {
            var name = Path.GetFileNameWithoutExtension(path);
            var language = new LanguageInfo { LanguageCultureName = name == "default" ? "en" : name };
            foreach (var line in File.ReadAllLines(path, Encoding.UTF8))
            {
                var separator = line.IndexOf('=');
                if (separator > 0 && !line.StartsWith("#"))
                {
                    language.Entries[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Replace("\\n", "\n");
                }
            }

            return language;
        }

        public static void WriteToFile(LanguageInfo language, string path)
        {
            File.WriteAllLines(path, language.Entries.OrderBy(e => e.Key).Select(e => e.Key + "=" + e.Value?.Replace("\n", "\\n")), new UTF8Encoding(false));
        }
    }
}
