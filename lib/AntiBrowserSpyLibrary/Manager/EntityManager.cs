using AntiBrowserSpyLibrary.Entities;

namespace AntiBrowserSpyLibrary.Manager
{
    /// <summary>
    /// The registry of the browser and Google program entities.
    /// </summary>
    public class EntityManager
    {
        /// <summary>
        /// The entities of the legacy programs.
        /// </summary>
        public static EntityRegistry Instance => EntityRegistry.Instance;
    }
}
