// Strings: Content/Strings/en.json, one JSON object mapping each key to its English text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Jalreza.XNA;
using Newtonsoft.Json;

namespace Jalreza.Core
{
    /// <summary>
    /// Looks up the game's texts by key in the string table (English; the culture is the system's).
    /// </summary>
    public class LanguageService
    {
        private readonly Dictionary<string, string> _strings;
        private readonly CultureInfo _cultureInfo = CultureInfo.CurrentUICulture;
        private readonly Culture _culture;

        public LanguageService(JalrezaGame game)
        {
            string path = Path.Combine(ContentLoader.ContentPath, "Strings", "en.json");
            _strings = File.Exists(path)
                ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path))
                : new Dictionary<string, string>();
            switch (_cultureInfo.TwoLetterISOLanguageName)
            {
                case "zh": _culture = Culture.Chinese; break;
                case "ru": _culture = Culture.Russian; break;
                case "pt": _culture = Culture.Portuguese; break;
                case "el": _culture = Culture.Greek; break;
                case "fr": _culture = Culture.French; break;
                case "fa": _culture = Culture.Persian; break;
                default: _culture = Culture.English; break;
            }
        }

        public Culture Culture
        {
            get { return _culture; }
        }

        public IFormatProvider CurrentCulture
        {
            get { return _cultureInfo; }
        }

        public bool RomanCharacters
        {
            get { return _culture != Culture.Chinese && _culture != Culture.Russian && _culture != Culture.Greek && _culture != Culture.Persian; }
        }

        /// <summary>
        /// When set, texts are returned in upper case unless asked for literally.
        /// </summary>
        public bool ToUpper { get; set; }

        public string GetString(string key)
        {
            return GetString(key, false);
        }

        /// <summary>
        /// A missing key returns the key itself. A literal text keeps its case, so placeholders in
        /// it such as "&lt;reward&gt;" stay as written.
        /// </summary>
        public string GetString(string key, bool literal)
        {
            string text;
            if (key == null || !_strings.TryGetValue(key, out text))
            {
                return key;
            }
            return ToUpper && !literal ? text.ToUpper(_cultureInfo) : text;
        }
    }
}
