using AbSettingsKeeper;
using AbSettingsKeeper.Managers;
using AntiBrowserSpyLibrary.IndexDatFileDeleter;
using System;
using System.IO;
using Xunit;

namespace AntiBrowserSpyLibrary.Tests
{
    public class IndexDatFileDeleterTests
    {
        [Fact]
        public void Cleaning_deletes_the_index_files_below_the_stored_folders_and_nothing_else()
        {
            var root = Directory.CreateTempSubdirectory("indexdat").FullName;
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(root, "config"));
            var cache = Path.Combine(root, "INetCache", "Content.IE5");
            var history = Path.Combine(root, "History", "History.IE5", "MSHist012026");
            Directory.CreateDirectory(cache);
            Directory.CreateDirectory(history);
            File.WriteAllText(Path.Combine(cache, "index.dat"), "x");
            File.WriteAllText(Path.Combine(history, "INDEX.DAT"), "x");
            File.WriteAllText(Path.Combine(cache, "page.htm"), "x");
            File.WriteAllText(Path.Combine(root, "index.dat"), "outside");
            var settings = new SettingsKeeper(ManagerType.XML, "IndexDatFileDeleter", true);
            settings.SetEntry(FileCleaner.FoldersKey, Path.Combine(root, "INetCache") + ";" + Path.Combine(root, "History"));

            FileCleaner.CleanIndexFiles(settings);

            Assert.False(File.Exists(Path.Combine(cache, "index.dat")));
            Assert.False(File.Exists(Path.Combine(history, "INDEX.DAT")));
            Assert.True(File.Exists(Path.Combine(cache, "page.htm")));
            Assert.True(File.Exists(Path.Combine(root, "index.dat")));
            Directory.Delete(root, true);
        }
    }
}
