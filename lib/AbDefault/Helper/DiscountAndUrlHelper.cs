using System;
using AbCommons.Models;

namespace AbDefault.Helper
{
    /// <summary>
    /// The offers of the buy dialogs: the discount each dialog grants, the price after it, and
    /// the shop page that sells at that price. The shop lives under the placeholder host
    /// shop.example until the real shop is known.
    /// </summary>
    public static class DiscountAndUrlHelper
    {
        private const string ShopBaseUrl = "https://shop.example/";

        /// <summary>
        /// The buy dialogs that make an offer.
        /// </summary>
        public enum Dialog
        {
            TrialEnded,
            SpecialOffer,
            CPC_PooperRedirectSite,
            BuyScreenCB
        }

        /// <summary>
        /// The discount in percent as digits only ("30"), for texts that add the % sign.
        /// </summary>
        public static string GetDiscountPercentage(Dialog dialog)
        {
            return GetDiscount(dialog).ToString();
        }

        /// <summary>
        /// The price after the dialog's discount, rounded to cents.
        /// </summary>
        public static double GetOfferPrice(Dialog dialog, double price)
        {
            return Math.Round(price * (100 - GetDiscount(dialog)) / 100, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// The shop page of the program's offer, e.g.
        /// https://shop.example/gclean/trial-ended?discount=30&amp;edition=standard; null when
        /// the program has no name.
        /// </summary>
        public static string GetOfferUrl(AppInformation appInformation, Dialog dialog)
        {
            if (string.IsNullOrWhiteSpace(appInformation?.AppName))
            {
                return null;
            }

            var edition = appInformation.Purpose == Purpose.WebsiteVersion ? "website" : "standard";
            return $"{ShopBaseUrl}{Uri.EscapeDataString(appInformation.AppName.ToLowerInvariant())}/{GetOfferPath(dialog)}?discount={GetDiscount(dialog)}&edition={edition}";
        }

        private static int GetDiscount(Dialog dialog)
        {
            switch (dialog)
            {
                case Dialog.TrialEnded: return 30;
                case Dialog.SpecialOffer: return 50;
                case Dialog.CPC_PooperRedirectSite: return 40;
                case Dialog.BuyScreenCB: return 25;
                default: throw new ArgumentOutOfRangeException(nameof(dialog), dialog, null);
            }
        }

        private static string GetOfferPath(Dialog dialog)
        {
            switch (dialog)
            {
                case Dialog.TrialEnded: return "trial-ended";
                case Dialog.SpecialOffer: return "special-offer";
                case Dialog.CPC_PooperRedirectSite: return "welcome-offer";
                case Dialog.BuyScreenCB: return "offer";
                default: throw new ArgumentOutOfRangeException(nameof(dialog), dialog, null);
            }
        }
    }
}
