/*
 * Bindable view model for one installed browser extension, with its name, profile path, ID and
 * malicious flag.
 */
using AbCommons.ViewModels;

namespace GClean.Model
{
    public class BrowserExtension : BaseViewModel
    {
        public string Name { get; set; }

        public string Path { get; set; }

        public string Origin { get; set; }

        public bool IsMalicious { get; set; }
    }
}
