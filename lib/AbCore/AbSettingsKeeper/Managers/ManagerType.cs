namespace AbSettingsKeeper.Managers
{
    /// <summary>
    /// Where a SettingsKeeper stores its values: Registry and RegistryHKCU under
    /// Software\Obrotia in the registry, XML in a file under the Obrotia application data folder.
    /// </summary>
    public enum ManagerType
    {
        Registry,
        RegistryHKCU,
        XML
    }
}
