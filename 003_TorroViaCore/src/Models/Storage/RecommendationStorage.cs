/*
 * Keeps recommendations keyed by string in three maps: bool, cleaning flags and int values. All
 * three start empty, but their public setters can replace them, including with null.
 */
using System.Collections.Generic;

namespace TorroVia.Core.Models.Storage
{
    public class RecommendationStorage
    {
        public RecommendationStorage()
        {
            BoolRecommendations = new Dictionary<string, bool>();
            CleaningRecommendations = new Dictionary<string, bool>();
            IntRecommendations = new Dictionary<string, int>();
        }

        public Dictionary<string, bool> BoolRecommendations { get; set; }
        public Dictionary<string, bool> CleaningRecommendations { get; set; }
        public Dictionary<string, int> IntRecommendations { get; set; }
    }
}
