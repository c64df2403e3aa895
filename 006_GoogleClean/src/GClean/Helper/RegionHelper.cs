/*
 * Classifies the machine's current region by looking up its three-letter ISO region code in fixed
 * lists of codes. Each list has its own static check, and none of the checks change any state.
 */
using System.Collections.Generic;
using System.Globalization;

namespace GClean.Helper
{
    public class RegionHelper
    {
        #region variable

        /// <summary>
        /// Entries must be upper-case three-letter ISO 3166 codes, because List.Contains compares
        /// strings exactly and ThreeLetterISORegionName returns upper case, for example "BRA".
        /// </summary>
        protected static readonly List<string> SouthAmericaStrings = new List<string>()
        {
            "ARG",
            "BOL",
            "BRA",
            "CHL",
            "COL",
            "ECU",
            "FLK",
            "GUF",
            "GUY",
            "PRY",
            "PER",
            "SUR",
            "URY",
            "VEN"
        };

        protected static readonly List<string> CentralAmericaStrings = new List<string>()
        {
            "BLZ",
            "CRI",
            "SLV",
            "GTM",
            "HND",
            "MEX",
            "NIC",
            "PAN"
        };

        protected static readonly List<string> EuropeanUnionStrings = new List<string>()
        {
            "AUT",
            "BEL",
            "BGR",
            "CYP",
            "CZE",
            "DEU",
            "DNK",
            "ESP",
            "EST",
            "FIN",
            "FRA",
            "GBR",
            "GRC",
            "HRV",
            "HUN",
            "IRL",
            "ITA",
            "LTU",
            "LUX",
            "LVA",
            "MLT",
            "NLD",
            "POL",
            "PRT",
            "ROU",
            "SVK",
            "SVN",
            "SWE"
        };

        #endregion

        #region public static method

        /// <summary>
        /// Uses the region reported by RegionInfo.CurrentRegion, so the answer follows the system's
        /// regional settings and not the user's location. For example, a region of "BR" has the
        /// three-letter code "BRA", which is in the list, so this returns true.
        /// </summary>
        public static bool IsSouthAmerica()
        {
            return SouthAmericaStrings.Contains(RegionInfo.CurrentRegion.ThreeLetterISORegionName);
        }

        public static bool IsCentralAmerica()
        {
            return CentralAmericaStrings.Contains(RegionInfo.CurrentRegion.ThreeLetterISORegionName);
        }

        /// <summary>
        /// Checks only membership in the list above, so the result depends on the codes listed
        /// there.
        /// </summary>
        public static bool IsMemberofEuropeanUnion()
        {
            return EuropeanUnionStrings.Contains(RegionInfo.CurrentRegion.ThreeLetterISORegionName);
        }

        #endregion end of public static method
    }
}
