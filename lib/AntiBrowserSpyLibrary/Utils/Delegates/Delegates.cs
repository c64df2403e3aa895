using AntiBrowserSpyLibrary.Models;
using System.Collections.Generic;

namespace AntiBrowserSpyLibrary.Utils.Delegates
{
    /// <summary>
    /// Something changed at the sender.
    /// </summary>
    public delegate void DefaultDelegate(object sender);

    public delegate void BooleanDelegate(object sender, bool value);

    public delegate void IntChangedDelegate(object sender, int oldValue, int newValue);

    public delegate void ValueChangedDelegate<T>(object sender, T oldValue, T newValue);

    public delegate void ProfilesChangedDelegate(object sender, List<BrowserProfile> addedProfiles, List<BrowserProfile> removedProfiles);

    /// <summary>
    /// A long description to show; empty texts hide it.
    /// </summary>
    public delegate void DescriptionDelegate(object sender, string title, string longDescription, bool defaultValue);
}
