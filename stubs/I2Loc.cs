// A small replacement of the I2 Localization package: lookups in the tables of the game's
// language source, which the host fills.
using System.Collections.Generic;
using UnityEngine;

namespace I2.Loc
{
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class TermsPopupAttribute : System.Attribute { }

    public static class LocalizationManager
    {
        public static string CurrentLanguage = "English";

        // term -> language -> text
        public static readonly Dictionary<string, Dictionary<string, string>> terms = new Dictionary<string, Dictionary<string, string>>();
        public static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>
        /// This stub ignores the RTL and parameter arguments, whereas I2 Localization can fix
        /// right-to-left text and apply parameters; only overrideLanguage is used.
        /// </summary>
        public static bool TryGetTranslation(string Term, out string Translation, bool FixForRTL = true, int maxLineLengthForRTL = 0,
            bool ignoreRTLnumbers = true, bool applyParameters = false, GameObject localParametersRoot = null, string overrideLanguage = null)
        {
            Translation = null;
            return terms.TryGetValue(Term, out var texts) && texts.TryGetValue(overrideLanguage ?? CurrentLanguage, out Translation);
        }

        public static T GetTranslatedObject<T>(string AssetName) where T : Object =>
            assets.TryGetValue(AssetName, out var asset) ? asset as T : null;
    }
}
