/*
 * Checks the static LocalizationManager. Its Localization and current index are shared by every
 * test, so each test sets the state it depends on.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace BRANOLIO.Util.Localization.Tests
{
	public class LocalizationManagerTests
	{
		[Fact]
		public void AnswersFromAssignedLocalization()
		{
			// Before any assignment, the manager is expected to hold a localization whose current
			// language is EN and to return an unknown key unchanged.
			Assert.Equal("EN", LocalizationManager.GetLanguage().LanguageCode);
			Assert.Equal("a", LocalizationManager.GetText("a"));
			Assert.Throws<ArgumentNullException>(() => LocalizationManager.Localization = null);

			var english = new Language("EN", "English", new Dictionary<string,string> { { "a", "A" } });
			var german = new Language("DE", "Deutsch", new Dictionary<string,string> { { "b", "Be" } });
			LocalizationManager.Localization = new Localization(new List<Language> { english, german }, 1);
			// Assigning a localization is expected to take its default index, 1 here, as the
			// current index.
			Assert.Equal(1, LocalizationManager.CurrentLanguageIndex);
			LocalizationManager.CurrentLanguageIndex = 0;

			Assert.Equal("EN", LocalizationManager.GetLanguage().LanguageCode);
			Assert.Equal("A", LocalizationManager.GetText("a"));
			// b exists only in German, which is the default, so it is found even though English is
			// current.
			Assert.Equal("Be", LocalizationManager.GetText("b"));
		}

		[Fact]
		public void CurrentLanguageIndexRejectsIndexOutOfRange()
		{
			LocalizationManager.CurrentLanguageIndex = 0;

			Assert.Throws<ArgumentOutOfRangeException>(() => LocalizationManager.CurrentLanguageIndex = -1);
			// NumberOfLanguages is one past the last valid index.
			Assert.Throws<ArgumentOutOfRangeException>(() => LocalizationManager.CurrentLanguageIndex = LocalizationManager.Localization.NumberOfLanguages);
			// A rejected set leaves the index where it was.
			Assert.Equal(0, LocalizationManager.CurrentLanguageIndex);
		}
	}
}
