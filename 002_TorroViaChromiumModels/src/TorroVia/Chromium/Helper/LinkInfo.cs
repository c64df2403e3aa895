using System;

namespace TorroVia.Chromium.Helper
{
    public class LinkInfo
    {
        #region Fields

        private string _linkTitle;
        private string _applicationVersion;
        private string _productName;
        private string _companyName;

        #endregion

        #region Properties

        internal string ExePath { get; set; }

        internal string LinkTitle
        {
            get => _linkTitle;
            set
            {
                _linkTitle = value;
                // The match ignores case under the current culture, so ".LNK" and ".Lnk" are
                // stripped too.
                if (!_linkTitle.EndsWith(".lnk", StringComparison.CurrentCultureIgnoreCase))
                {
                    return;
                }

                // The extension is stripped only when something would remain: "Shortcut.lnk"
                // becomes "Shortcut", while a bare ".lnk" is kept unchanged.
                if (value.Length > 4)
                {
                    _linkTitle = value.Substring(0, value.Length - 4);
                }
            }
        }

        internal string ApplicationVersion
        {
            get => _applicationVersion;
            // Null is stored as an empty string, but this reads null until the first assignment.
            set => _applicationVersion = value ?? string.Empty;
        }

        internal string ProductName
        {
            get => _productName;
            set => _productName = value ?? string.Empty;
        }

        public string CompanyName
        {
            get => _companyName;
            set => _companyName = value ?? string.Empty;
        }

        public string LinkFilePath { get; set; }
        public string Arguments { get; set; }
        #endregion
    }
}
