using System;

namespace BRANOLIO.Util.Localization
{
	/// <summary>
	///   Static, default "instance" of a <see cref="Localization"/>.
	/// </summary>
	public static class LocalizationManager
	{
		private static int _currentLanguageIndex = 0;
		/// <summary>
		/// This starts with the constructor's lone "EN" language, so lookups work before any
		/// localization is assigned.
		/// </summary>
		private static Localization _localization = new Localization();

		/// <summary>
		///   Gets or sets the index of the current language.
		/// </summary>
		public static int CurrentLanguageIndex
		{
			get
			{
				return _currentLanguageIndex;
			}
			set
			{
				if (value < 0 || value >= Localization.NumberOfLanguages)
					throw new ArgumentOutOfRangeException("value");

				_currentLanguageIndex = value;
			}
		}

		/// <summary>
		///   Gets and sets the localization to use.
		/// </summary>
		public static Localization Localization
		{
			get
			{
				return _localization;
			}
			set
			{
				// At least one language is required, so GetText always has a default language to
				// fall back to.
				if (value == null)
					throw new ArgumentNullException("value");
				if (value.NumberOfLanguages == 0)
					throw new ArgumentException("The localization must have at least one language.");

				_localization = value;
				// The current index is reset to the new default, since the old index may not exist
				// in the new localization.
				_currentLanguageIndex = value.DefaultLanguageIndex;
			}
		}

		/// <summary>
		///   Gets the current <see cref="Language"/>.
		/// </summary>
		/// <returns>The <see cref="Language"/>.</returns>
		public static Language GetLanguage()
		{
			return Localization.GetLanguage(CurrentLanguageIndex);
		}

		/// <summary>
		///   Gets a localized text identified by the given key.
		/// </summary>
		/// <param name="key">The key identifying the translation (text).</param>
		/// <returns>A localized text.</returns>
		public static string GetText(string key)
		{
			// A missing key falls back to the default language, then to the key itself.
			return Localization.GetText(CurrentLanguageIndex, key);
		}
	}
}
