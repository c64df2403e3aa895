namespace AntiBrowserSpyLibrary.Manager
{
    /// <summary>
    /// The root of the engine for the current programs; it owns their entities.
    /// </summary>
    public class LibraryManager
    {
        private LibraryManager()
        {
        }

        public static LibraryManager Instance { get; } = new LibraryManager();

        public EntityManager EntityManager { get; } = new EntityManager();
    }
}
