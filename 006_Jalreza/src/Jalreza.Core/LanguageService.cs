// Strings: Assets/Content/Strings/en.json, one JSON object mapping each key to its English text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Jalreza.XNA;
using Newtonsoft.Json;

namespace Jalreza.Core
{
    /// <summary>
    /// Looks up the game's texts by key in the string table of the current culture (English).
    /// </summary>
    public class LanguageService
    {
        private readonly Dictionary<string, string> _strings;
        private readonly CultureInfo _cultureInfo = new CultureInfo("en-US");

        public LanguageService(JalrezaGame game)
        {
            string path = Path.Combine(ContentLoader.ContentPath, "Strings", "en.json");
            _strings = File.Exists(path)
                ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path))
                : new Dictionary<string, string>();
        }

        public Culture Culture
        {
            get { return Culture.English; }
        }

        public IFormatProvider CurrentCulture
        {
            get { return _cultureInfo; }
        }

        public bool RomanCharacters
        {
            get { return true; }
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
