using BRANOLIO.Util.Json;
using System;
using System.Collections.Generic;

namespace BRANOLIO.Util.Localization
{
	/// <summary>
	///   Represents a language and all of its translations.
	/// </summary>
	public class Language
	{
		/// <summary>
		/// These names are the JSON keys that ToJson writes and FromJson reads, so renaming one
		/// breaks loading of previously saved data.
		/// </summary>
		protected static readonly string JsonProperty_LanguageCode = "language_code";
		protected static readonly string JsonProperty_LanguageName = "language_name";
		protected static readonly string JsonProperty_Translations = "translations";

		private string _languageCode = null;
		private string _languageName = null;
		private Dictionary<string,string> _translations = new Dictionary<string,string>();

		/// <summary>
		///   Gets the language code of this <see cref="Language"/>.
		/// </summary>
		public string LanguageCode
		{
			get
			{
				return _languageCode;
			}
			set
			{
                // The null check comes first so null raises ArgumentNullException; the
                // IsNullOrEmpty test after it only rejects "".
                if (value == null)
                    throw new ArgumentNullException("value");
                if (string.IsNullOrEmpty(value))
					throw new ArgumentException("\"value\" can't be empty or null");

				_languageCode = value;
			}
		}

		/// <summary>
		///   Gets the (localized) name of this <see cref="Language"/>.
		/// </summary>
		public string LanguageName
		{
			get
			{
				return _languageName;
			}
			set
			{
                if (value == null)
                    throw new ArgumentNullException("value");
                if (string.IsNullOrEmpty(value))
					throw new ArgumentException("\"value\" can't be empty or null");

				_languageName = value;
			}
		}

		/// <summary>
		///   Instantiates a new instance of the <see cref="Language"/> class.
		/// </summary>
		/// <param name="languageCode">The value of the <see cref="LanguageCode"/> property.</param>
		/// <param name="languageName">The value of the <see cref="LanguageName"/> property.</param>
		/// <param name="translations">
		///   An optional collection containing translations (translation key/value pairs).
		/// </param>
		public Language(string languageCode, string languageName = null, Dictionary<string,string> translations = null)
		{
			LanguageCode = languageCode;
			// A missing or empty name falls back to the code, e.g. ("DE", null) gives a name of
			// "DE", so LanguageName is never left empty.
			LanguageName = !string.IsNullOrEmpty(languageName) ? languageName : languageCode;

			if (translations != null)
			{
				// Entries are copied into this instance's own dictionary, so later changes to the
				// passed dictionary do not reach this language. Duplicates cannot occur because
				// the source is itself a dictionary.
				foreach (var translation in translations)
					Set(translation);
			}
		}

		/// <summary>
		///   Instantiates a new <see cref="Language"/> class from another existing instance.
		/// </summary>
		/// <param name="other">The existing instance whose properties will be used.</param>
		public Language(Language other) : this(other.LanguageCode, other.LanguageName, other._translations)
		{ }

		/// <summary>
		///   Clears all translations.
		/// </summary>
		public virtual void Clear()
		{
			_translations.Clear();
		}

		/// <summary>
		///   Gets a collection of all translation keys.
		/// </summary>
		/// <returns>A collection of all translation keys.</returns>
		public virtual IEnumerable<string> GetKeys()
		{
			// This is the live key collection, so calling Set or Remove while enumerating it makes
			// the enumeration throw.
			return _translations.Keys;
		}

		/// <summary>
		///   Gets the translation identified by the given key.
		/// </summary>
		/// <param name="key">The key identifying the translation.</param>
		/// <returns>The translation (as a simple string).</returns>
		public virtual string Get(string key)
		{
			string translation = null;
			// A missing key yields null, and Localization.GetText treats null as "not translated"
			// and falls back. A key stored with a null value behaves the same way.
			if (_translations.TryGetValue(key, out translation))
				return translation;

			return null;
		}


		/// <summary>
		///   Removes the translation identified by the given key.
		/// </summary>
		/// <param name="key">The key identifying the translation to remove.</param>
		public virtual void Remove(string key)
		{
			_translations.Remove(key);
		}

		/// <summary>
		///   Sets a translation.
		/// </summary>
		/// <param name="translation">A key/value pair representing the translation.</param>
		public virtual void Set(KeyValuePair<string,string> translation)
		{
			Set(translation.Key, translation.Value);
		}

		/// <summary>
		///   Sets a translation.
		/// </summary>
		/// <param name="key">The key of the translation.</param>
		/// <param name="value">The simple string representing the translation.</param>
		public virtual void Set(string key, string value)
		{
			// The indexer replaces an existing value, so setting the same key twice is not an
			// error and the last value wins.
			_translations[key] = value;
		}

		/// <summary>
		///   Converts this <see cref="Language"/> to a JSON object.
		/// </summary>
		/// <returns>A new JSON object representing this <see cref="Language"/>.</returns>
		public virtual JsonData ToJson()
		{
			return ToJson(this);
		}

		/// <summary>
		///   Converts a <see cref="Language"/> instance to a JSON object.
		/// </summary>
		/// <param name="language">The instance to convert.</param>
		/// <returns>A new JSON object representing the given instance.</returns>
		public static JsonData ToJson(Language language)
		{
			if (language == null)
				return null;

			var json = JsonData.CreateObject();

			// The translations object is attached before it is filled; it is held by reference, so
			// the keys added below still end up in the output.
			var keys = JsonData.CreateObject();

			json[JsonProperty_LanguageCode] = language.LanguageCode;
			json[JsonProperty_LanguageName] = language.LanguageName;
			json[JsonProperty_Translations] = keys;

			foreach (string translationKey in language.GetKeys())
				keys[translationKey] = language.Get(translationKey);

			return json;
		}

		/// <summary>
		///   Gets a new <see cref="Language"/> instance from a JSON object.
		/// </summary>
		/// <param name="json">The JSON object to create the instance from.</param>
		/// <returns>A new <see cref="Language"/> instance.</returns>
		public static Language FromJson(JsonData json)
		{
			if (json == null)
				return null;

			var languageCode = json.GetString(JsonProperty_LanguageCode);
			var languageName = json.GetString(JsonProperty_LanguageName);

			var translations = new Dictionary<string,string>();
			var jsonKeys = json[JsonProperty_Translations];
			foreach (string translationKey in jsonKeys.Keys)
				translations[translationKey] = jsonKeys.GetString(translationKey);

			// Construction runs the same validation as the public constructor, so a stored empty
			// name falls back to the code.
			return new Language(languageCode, languageName, translations);
		}
	}
}
