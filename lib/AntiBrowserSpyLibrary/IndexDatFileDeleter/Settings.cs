using AbSettingsKeeper;
using AbSettingsKeeper.Managers;

namespace AntiBrowserSpyLibrary.IndexDatFileDeleter
{
    /// <summary>
    /// The stored options of the index.dat deleter, for the current user.
    /// </summary>
    public static class Settings
    {
        private static SettingsKeeper _skIndexDatFileDeleter;

        public static SettingsKeeper SkIndexDatFileDeleter =>
            _skIndexDatFileDeleter ??= new SettingsKeeper(ManagerType.Registry, "IndexDatFileDeleter", true);
    }
}
