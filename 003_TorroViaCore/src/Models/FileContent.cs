/*
 * Immutable pair of text and its encoding. SettingFile keeps the encoding so it can write content
 * back the same way.
 */
using System.Text;

namespace TorroVia.Core.Models
{
    public class FileContent
    {
        public FileContent(string content, Encoding encoding)
        {
            Content = content;
            Encoding = encoding;
        }


        public string Content { get; }
        public Encoding Encoding { get; }
    }
}
