// Stand-in for the Lean Localization library (outside code): phrases translated into the current
// language from the translations the caller adds.
using System.Collections.Generic;

namespace Lean
{
    public static class LeanLocalization
    {
        static readonly Dictionary<(string, string), string> translations = new Dictionary<(string, string), string>();

        public static string CurrentLanguage { get; set; }

        public static void AddTranslation(string language, string phrase, string text) => translations[(language, phrase)] = text;

        // A phrase with no translation in the current language is returned as it is.
        public static string GetTranslationText(string phraseName) =>
            translations.TryGetValue((CurrentLanguage, phraseName), out string text) ? text : phraseName;

        internal static void Reset()
        {
            translations.Clear();
            CurrentLanguage = "English";
        }
    }
}
