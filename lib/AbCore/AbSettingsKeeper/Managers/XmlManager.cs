/*
 * Stores settings in one XML file as an ISettingsManager. Every Write and Remove loads the whole
 * file, changes the dictionary and saves the file again.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace AbSettingsKeeper.Managers
{
    /// <summary>
    /// Keeps the values in one XML file, &lt;settings&gt; with an &lt;entry key="..."&gt; per
    /// value. The whole file is written again on every change.
    /// </summary>
    internal class XmlManager : ISettingsManager
    {
        private readonly string _filePath;

        public XmlManager(string filePath)
        {
            _filePath = filePath;
        }

        public IDictionary<string, string> Load()
        {
            // A missing file counts as empty settings.
            if (!File.Exists(_filePath))
            {
                return new Dictionary<string, string>();
            }

            // Entries with the same key are grouped, and the last one in the file wins. For
            // example, two entry elements with key "a" and values 1 and 2 load as a=2.
            return XDocument.Load(_filePath).Root.Elements("entry")
                .GroupBy(e => (string)e.Attribute("key"))
                .ToDictionary(g => g.Key, g => g.Last().Value);
        }

        public void Write(string key, string value)
        {
            var values = Load();
            values[key] = value;
            Save(values);
        }

        public void Remove(string key)
        {
            var values = Load();
            // The file is rewritten only when the key was present.
            if (values.Remove(key))
            {
                Save(values);
            }
        }

        private void Save(IDictionary<string, string> values)
        {
            // The folder is created first, so a save into a new folder works. GetFullPath makes a
            // bare file name resolve against the current directory.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_filePath)));
            new XDocument(new XElement("settings", values.Select(v => new XElement("entry", new XAttribute("key", v.Key), v.Value))))
                .Save(_filePath);
        }
    }
}
