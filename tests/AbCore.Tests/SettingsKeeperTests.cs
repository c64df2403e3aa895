/*
 * Checks that an XML-backed SettingsKeeper writes each entry to storage at once, so that a second
 * instance with the same name reads it back, including a bool and a DateTime. It also checks that
 * an unknown key gives null from GetEntry and the supplied default from GetValue, and that a
 * removal persists. The config root is a new temp folder, so no earlier run leaves entries behind.
 */
using AbSettingsKeeper;
using AbSettingsKeeper.Managers;
using System;
using System.IO;
using Xunit;

namespace AbCore.Tests
{
    public class SettingsKeeperTests
    {
        [Fact]
        public void Xml_values_survive_a_new_instance_until_removed()
        {
            var root = Directory.CreateTempSubdirectory("keeper").FullName;
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", root);
            var installDate = new DateTime(2026, 11, 30, 8, 15, 0);
            var keeper = new SettingsKeeper(ManagerType.XML, "KeeperTest", true);
            keeper.SetEntry("Name", "Jürgen");
            keeper.SetEntry("Enabled", false);
            keeper.SetEntry("InstallDate", installDate);

            var reread = new SettingsKeeper(ManagerType.XML, "KeeperTest", true);
            Assert.Equal("Jürgen", reread.GetValue("Name", string.Empty));
            Assert.False(reread.GetValue("Enabled", true));
            Assert.Equal(installDate, reread.GetEntry("InstallDate").DateValue);
            Assert.Null(reread.GetEntry("Unknown"));
            // The key is absent, so GetValue returns the default it was given: 7.
            Assert.Equal(7, reread.GetValue("Unknown", 7));

            reread.RemoveEntry("Name");
            // A fresh instance is used so the check proves that the removal reached the file and
            // not only the instance's memory.
            Assert.Null(new SettingsKeeper(ManagerType.XML, "KeeperTest", true).GetEntry("Name"));
            Directory.Delete(root, true);
        }
    }
}
