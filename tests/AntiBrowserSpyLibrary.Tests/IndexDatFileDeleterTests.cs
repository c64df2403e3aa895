/*
 * Checks FileCleaner.FindIndexFiles on a temp tree. It searches below each folder it is given,
 * finds index.dat at any depth and in any letter case, and skips other files and any file beside
 * those folders. History is listed but never created, so the search also runs with a folder that
 * does not exist.
 */
using AntiBrowserSpyLibrary.IndexDatFileDeleter;
using System.IO;
using System.Linq;
using Xunit;

namespace AntiBrowserSpyLibrary.Tests
{
    public class IndexDatFileDeleterTests
    {
        /// <summary>
        /// The user's IE folders have no place here, so the search that the cleaning runs over
        /// them runs over the test's folders.
        /// </summary>
        [Fact]
        public void The_index_files_below_the_folders_are_found_in_any_case_and_nothing_else()
        {
            var root = Directory.CreateTempSubdirectory("indexdat").FullName;
            var cache = Path.Combine(root, "INetCache", "Content.IE5");
            var lowCache = Path.Combine(root, "INetCache", "Low", "Content.IE5");
            Directory.CreateDirectory(cache);
            Directory.CreateDirectory(lowCache);
            File.WriteAllText(Path.Combine(cache, "index.dat"), "x");
            File.WriteAllText(Path.Combine(lowCache, "INDEX.DAT"), "x");
            File.WriteAllText(Path.Combine(cache, "page.htm"), "x");
            // This index.dat lies in the root, outside both folders given to the search, so it
            // must not be found.
            File.WriteAllText(Path.Combine(root, "index.dat"), "outside");

            var found = FileCleaner.FindIndexFiles(new[] { Path.Combine(root, "INetCache"), Path.Combine(root, "History") });

            // The cache path is shorter than the Low one, so sorting by length fixes the expected
            // order whatever order the files are found in.
            Assert.Equal(new[] { Path.Combine(cache, "index.dat"), Path.Combine(lowCache, "INDEX.DAT") }, found.OrderBy(f => f.Length));
            Directory.Delete(root, true);
        }
    }
}
