using CytaLin.Commons.Interfaces;
using System.Collections.Generic;
using System.Linq;
using TorroVia.Chrome.Models;
using TorroVia.Core.Interfaces;
using TorroVia.Core.Service;

namespace AntiBrowserSpyLibrary.Browser
{
    /// <summary>
    /// Google Chrome limited to one of its profiles: TorroVia's cleaning strategies work on every
    /// profile of their browser, so through this browser they clean just the one profile.
    /// </summary>
    internal class ProfileChromeBrowser : ChromeBrowser
    {
        private readonly string _profilePath;

        public ProfileChromeBrowser(ICytaLin log, BrowserStorageService storageService, RecommendationService recommendationService,
            IAppSettings appSettings, string profilePath)
            : base(log, storageService, recommendationService, appSettings)
        {
            _profilePath = profilePath;
        }

        public override IEnumerable<IProfile> GetProfiles()
        {
            return base.GetProfiles().Where(p => p.FullPath == _profilePath);
        }
    }
}
