using BRANOLIO.Util.Json;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BRANOLIO.Util.Localization
{
	/// <summary>
	///   Represents a localization containing all languages and translations.
	/// </summary>
	public class Localization
	{
		/// <summary>
		/// These are the JSON keys shared by ToJson and FromJson.
		/// </summary>
		protected static readonly string JsonProperty_DefaultLanguageIndex = "default_language_index";
		protected static readonly string JsonProperty_Languages = "languages";

		private int _defaultLanguageIndex = 0;
		private List<Language> _languages = new List<Language>();

		/// <summary>
		///   Gets or sets the index of the default language.
		/// </summary>
		public int DefaultLanguageIndex
		{
			get
			{
				return _defaultLanguageIndex;
			}
			set
			{
				if (value < 0 || value >= _languages.Count)
					throw new ArgumentOutOfRangeException("value");

				_defaultLanguageIndex = value;
			}
		}

		/// <summary>
		///   Gets the number of languages in the <see cref="Localization"/>.
		/// </summary>
		public int NumberOfLanguages
		{
			get { return _languages.Count; }
		}

		/// <summary>
		///   Instantiates a new instance of the <see cref="Localization"/> class.
		/// </summary>
		/// <param name="languages">
		///   An optional collection of <see cref="Language"/> instances that should be used by the
		///   <see cref="Localization"/>.
		/// </param>
		/// <param name="defaultLanguageIndex">
		///   The index of the default language.
		/// </param>
		/// <param name="currentLanguageIndex">
		///   The index of the current language.
		/// </param>
		public Localization(IList<Language> languages = null, int defaultLanguageIndex = 0, int currentLanguageIndex = 0)
		{
			if (languages != null)
			{
				for (var i = 0; i < languages.Count; i++)
				{
					if (languages[i] == null)
						throw new ArgumentException("The language at index " + i + " was null.");

					// Each language is copied, so the caller's instances are never shared.
					// AddLanguage, by contrast, stores the passed instance itself.
					_languages.Add(new Language(languages[i]));
				}
			}

			// Always have at least one language
			if (_languages.Count == 0)
				_languages.Add(new Language("EN"));

			// The default index is set only after the list is filled, because the setter compares
			// against the language count.
			DefaultLanguageIndex = defaultLanguageIndex;
		}

		/// <summary>
		///   Adds a new <see cref="Language"/> to the <see cref="Localization"/>.
		/// </summary>
		/// <param name="language">The <see cref="Language"/> to add.</param>
		public virtual void AddLanguage(Language language)
		{
			if (language == null)
				throw new ArgumentNullException("language");
			// Codes are compared ignoring case, so "en" is rejected when "EN" is already present.
			if (HasLanguage(language.LanguageCode))
				throw new ArgumentException("The language was already included in the localization manager.");

			_languages.Add(language);
		}

		/// <summary>
		///   Gets the <see cref="Language"/> identified by the given language index.
		/// </summary>
		/// <param name="languageIndex">
		///   The language index of the <see cref="Language"/> that should be retrieved.
		/// </param>
		/// <returns>The <see cref="Language"/> identified by the given index.</returns>
		public virtual Language GetLanguage(int languageIndex)
		{
			if (languageIndex >= 0 && languageIndex < _languages.Count)
				return _languages[languageIndex];

			return null;
		}

		/// <summary>
		///   Gets the <see cref="Language"/> identified by the given language code.
		/// </summary>
		/// <param name="languageCode">
		///   The language code of the <see cref="Language"/> that should be retrieved.
		/// </param>
		/// <returns>The <see cref="Language"/> identified by the given language code.</returns>
		public virtual Language GetLanguage(string languageCode)
		{
			return GetLanguage(GetLanguageIndex(languageCode));
		}

		/// <summary>
		///   Gets the language index of the <see cref="Language"/> identified by the given language code.
		/// </summary>
		/// <param name="languageCode">
		///   The language code of the <see cref="Language"/>.
		/// </param>
		/// <returns>
		///   The index of the language.
		///   Returns -1 of the language can't be found.
		/// </returns>
		public virtual int GetLanguageIndex(string languageCode)
		{
			if (languageCode == null)
				throw new ArgumentNullException("languageCode");

			for (var i = 0; i < _languages.Count; i++)
			{
				var language = _languages[i];
				// Ordinal, case-insensitive matching means "EN" and "en" identify the same
				// language.
				if (string.Equals(languageCode, language.LanguageCode, StringComparison.OrdinalIgnoreCase))
					return i;
			}

			return -1;
		}

		/// <summary>
		///   Gets a text identified by the given key and using the language at the given index.
		/// </summary>
		/// <param name="languageIndex">The index of the language.</param>
		/// <param name="key">The key identifying the translation (text).</param>
		/// <returns>A text.</returns>
		public virtual string GetText(int languageIndex, string key)
		{
			if (key == null)
				throw new ArgumentNullException("key");

			// Get the language identified by its index, and try to get the text.
			var language = GetLanguage(languageIndex);
			// The fallback recursion goes at most one level deep, because the nested call uses the
			// default index and therefore skips this branch. If the key is missing everywhere, the
			// key itself is returned, e.g. "menu.start" is shown as "menu.start".
			string text = null;
			if (language != null)
				text = language.Get(key);

			// If there were no text, and the language wasn't the default language, then try
			// to get the translation from the default language.
			if (text == null && languageIndex != DefaultLanguageIndex)
				text = GetText(DefaultLanguageIndex, key);

			// If there were no text for the given key, then return the key instead.
			return text != null ? text : key;
		}

		/// <summary>
		///   Gets a text identified by the given key and using the language identified by its language code.
		/// </summary>
		/// <param name="languageCode">The code specifying the language to use.</param>
		/// <param name="key">The key identifying the translation (text).</param>
		/// <returns>A text.</returns>
		public string GetText(string languageCode, string key)
		{
			// An unknown code maps to -1, which GetLanguage turns into null, so the text comes
			// from the default language or is the key.
			return GetText(GetLanguageIndex(languageCode), key);
		}

		/// <summary>
		///   Checks if the <see cref="Localization"/> contains a language.
		/// </summary>
		/// <param name="languageCode">The language code of the <see cref="Language"/>.</param>
		/// <returns>True if the language exists, otherwise False.</returns>
		public bool HasLanguage(string languageCode)
		{
			return GetLanguageIndex(languageCode) >= 0;
		}

		/// <summary>
		///   Removes a <see cref="Language"/> from the <see cref="Localization"/>.
		/// </summary>
		/// <param name="languageIndex">The index of the language to remove.</param>
		public virtual void RemoveLanguage(int languageIndex)
		{
			// At least one language is always kept, so the lookup fallback always has a default
			// language to use.
			if (_languages.Count <= 1)
				throw new InvalidOperationException("The localization manager must contain at least one language");

			_languages.RemoveAt(languageIndex);
			// Removing a language before the default moves the default down with its language;
			// clamping keeps the default inside the shorter list when the default itself is removed.
			DefaultLanguageIndex = Mathf.Clamp(languageIndex < DefaultLanguageIndex ? DefaultLanguageIndex - 1 : DefaultLanguageIndex, 0, _languages.Count - 1);
		}

		/// <summary>
		///   Removes a <see cref="Language"/> from the <see cref="Localization"/>.
		/// </summary>
		/// <param name="languageCode">The language code of the language to remove.</param>
		public virtual void RemoveLanguage(string languageCode)
		{
			// An unknown code gives -1, and List.RemoveAt then throws ArgumentOutOfRangeException.
			RemoveLanguage(GetLanguageIndex(languageCode));
		}

		/// <summary>
		///   Converts this <see cref="Localization"/> to a JSON object.
		/// </summary>
		/// <returns>A new JSON object representing this <see cref="Localization"/>.</returns>
		public virtual JsonData ToJson()
		{
			return ToJson(this);
		}

		/// <summary>
		///   Converts a <see cref="Localization"/> instance to a JSON object.
		/// </summary>
		/// <param name="localization">The instance to convert.</param>
		/// <returns>A new JSON object representing the given instance.</returns>
		public static JsonData ToJson(Localization localization)
		{
			if (localization == null)
				return null;

			var json = JsonData.CreateObject();

			var languages = JsonData.CreateArray();

			json[JsonProperty_DefaultLanguageIndex] = localization.DefaultLanguageIndex;
			json[JsonProperty_Languages] = languages;

			// Array order is preserved, so the saved default_language_index still refers to the
			// same language after loading.
			for (var i = 0; i < localization._languages.Count; i++)
				languages.Add(localization._languages[i].ToJson());

			return json;
		}

		/// <summary>
		///   Gets a new <see cref="Localization"/> instance from a JSON object.
		/// </summary>
		/// <param name="json">The JSON object to create the instance from.</param>
		/// <returns>A new <see cref="Localization"/> instance.</returns>
		public static Localization FromJson(JsonData json)
		{
			if (json == null)
				return null;

			// A missing index is read as 0, the first language.
			var defaultLanguageIndex = json.GetInteger(JsonProperty_DefaultLanguageIndex, 0).Value;

			var jsonLanguages = json[JsonProperty_Languages];
			var languages = new List<Language>();
			for (var i = 0; i < jsonLanguages.Count; i++)
				languages.Add(Language.FromJson(jsonLanguages.Get(i)));

			// The constructor copies the languages again. A null entry from Language.FromJson
			// makes it throw ArgumentException, and an empty array yields the single "EN"
			// language.
			return new Localization(languages, defaultLanguageIndex);
		}
	}
}
