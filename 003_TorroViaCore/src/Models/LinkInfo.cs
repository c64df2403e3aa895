/*
 * Holds details about a shortcut link: the target executable, title, arguments and link path, plus
 * version, product and company text. The version, product and company setters turn null into an
 * empty string. ToString returns the executable path.
 */
using System;

namespace TorroVia.Core.Models
{
    public class LinkInfo
    {
        private string _linkTitle;
        private string _applicationVersion;
        private string _productName;
        private string _companyName;

        public string ExePath { get; set; }

        public string LinkTitle
        {
            get => _linkTitle;

            set
            {
                _linkTitle = value;
                // The match ignores case, so "Tool.LNK" becomes "Tool". A title equal to just
                // ".lnk" is kept as it is, because the length check below requires more than four
                // characters. The value must not be null, since EndsWith is called on it.
                if (!_linkTitle.EndsWith(".lnk", StringComparison.CurrentCultureIgnoreCase))
                {
                    return;
                }

                if (value.Length > 4)
                {
                    _linkTitle = value.Substring(0, value.Length - 4);
                }
            }
        }

        public string ApplicationVersion
        {
            get => _applicationVersion;
            // A null value is stored as an empty string, so the getter never returns null after a
            // set.
            set => _applicationVersion = value ?? string.Empty;
        }

        public string ProductName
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


        public override string ToString()
        {
            // The display text is the executable path, which is null until it is set.
            return ExePath;
        }
    }
}
