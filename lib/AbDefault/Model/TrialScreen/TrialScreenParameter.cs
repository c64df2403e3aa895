using System.Windows;
using AbCommons.Models;

namespace AbDefault.Model.TrialScreen
{
    /// <summary>
    /// What a buy window shows: the program and its price, the resource keys of the five
    /// feature lines, the language whose switch refreshes the texts, an optional page to open
    /// instead of the shop offer, and where the window opens. It is also the window's
    /// DataContext.
    /// </summary>
    public class TrialScreenParameter
    {
        public WindowStartupLocation WindowStartupLocation { get; set; }

        public AppInformation AppInformation { get; set; }

        /// <summary>
        /// The full price; the offers are computed from it by DiscountAndUrlHelper.
        /// </summary>
        public double Price { get; set; }

        public string WebsiteUrl { get; set; }

        public AbLanguage.Language Language { get; set; }

        public string Feature1Key { get; set; }

        public string Feature2Key { get; set; }

        public string Feature3Key { get; set; }

        public string Feature4Key { get; set; }

        public string Feature5Key { get; set; }
    }
}
