/*
 * Holds one process-wide dictionary from normalized original strings to translations; Add fills
 * it, and Translate looks up with the same normalization and falls back to its input.
 */
using System;
using System.Collections.Generic;

namespace MultiLanguageSupportLib
{
    public static class TranslationTable
    {
        private static Dictionary<string,string> translations=new Dictionary<string,string>();
        public static void Clear()
        {
            translations.Clear();
        }
        /// <summary>
        /// Keys are trimmed and lowercased, so "  Save " and "save" share one entry.
        /// </summary>
        private static string Prepare(string original)
        {
            return original.Trim().ToLower();
        }
        public static void Add(string original, string translated)
        {
            // A second Add whose key normalizes the same throws rather than overwriting.
            if (ContrainsTranslation(original))
            {
                throw new Exception("Translation exists more than once: " + original);
            }
            translations[Prepare(original)] = translated;
        }
        public static string Translate(string original)
        {
            if (ContrainsTranslation(original))
            {
                return translations[Prepare(original)];
            }
            // Unknown strings come back unchanged.
            return original;
        }
        public static IEnumerable<string> GetAllOriginalStrings()
        {
            return translations.Keys;
        }
        public static bool ContrainsTranslation(string original)
        {
            return translations.ContainsKey(Prepare(original));
        }
    }
}
