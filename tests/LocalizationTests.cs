/*
 * Checks Localization: building it from a list, adding, finding and removing languages, text
 * lookup with fallback, JSON round trips and the range check on the default index. Create builds
 * English with a and b and German with only a, so German lookups of b exercise the fallback.
 */
using BRANOLIO.Util.Json;
using System;
using System.Collections.Generic;
using Xunit;

namespace BRANOLIO.Util.Localization.Tests
{
	public class LocalizationTests
	{
		private static Localization Create(int defaultLanguageIndex = 0)
		{
			var english = new Language("EN", "English", new Dictionary<string,string> { { "a", "A" }, { "b", "B" } });
			var german = new Language("DE", "Deutsch", new Dictionary<string,string> { { "a", "Ah" } });
			return new Localization(new List<Language> { english, german }, defaultLanguageIndex);
		}

		[Fact]
		public void ManagesLanguages()
		{
			var french = new Language("FR");
			var source = new List<Language> { new Language("EN"), french };
			var localization = new Localization(source, 1);
			// The assertion below expects index 1 to have no a, so the localization must not
			// reflect later changes to the objects it was built from.
			french.Set("a", "changed");
			localization.AddLanguage(new Language("DE"));

			Assert.Null(localization.GetLanguage(1).Get("a"));
			Assert.Equal("DE", localization.GetLanguage(2).LanguageCode);
			// Code lookups ignore case, as fr and de find FR and DE.
			Assert.Equal("FR", localization.GetLanguage("fr").LanguageCode);
			Assert.Equal(-1, localization.GetLanguageIndex("IT"));
			Assert.True(localization.HasLanguage("de"));

			// EN sits before the default FR, so its removal is expected to shift the default index
			// down and keep it on FR.
			localization.RemoveLanguage("EN");
			Assert.Equal("FR", localization.GetLanguage(localization.DefaultLanguageIndex).LanguageCode);
			localization.RemoveLanguage(1);
			Assert.Equal(1, localization.NumberOfLanguages);
			Assert.Equal("FR", localization.GetLanguage(0).LanguageCode);
			Assert.Equal(0, localization.DefaultLanguageIndex);
		}

		[Fact]
		public void RejectsInvalidLanguages()
		{
			Assert.Throws<ArgumentException>(() => new Localization(new List<Language> { null }));
			// The parameterless constructor yields a single EN language, which cannot be added
			// again in another case or removed as the last one.
			var localization = new Localization();
			Assert.Equal("EN", localization.GetLanguage(0).LanguageCode);
			Assert.Throws<ArgumentException>(() => localization.AddLanguage(new Language("en")));
			Assert.Throws<ArgumentNullException>(() => localization.AddLanguage(null));
			Assert.Throws<InvalidOperationException>(() => localization.RemoveLanguage(0));
			Assert.Throws<ArgumentNullException>(() => localization.GetLanguageIndex(null));
		}

		[Fact]
		public void GetTextFallsBackToDefaultLanguageThenKey()
		{
			var localization = Create();

			Assert.Equal("Ah", localization.GetText(1, "a"));
			// DE lacks b and IT is unknown, so both fall back to the default English. c exists
			// nowhere and comes back as the key.
			Assert.Equal("B", localization.GetText("DE", "b"));
			Assert.Equal("B", localization.GetText("IT", "b"));
			Assert.Equal("c", localization.GetText(1, "c"));
			Assert.Throws<ArgumentNullException>(() => localization.GetText(0, null));
		}

		[Fact]
		public void ConvertsToJsonAndBack()
		{
			var copy = Localization.FromJson(Create(1).ToJson());

			Assert.Equal(1, copy.DefaultLanguageIndex);
			Assert.Equal("DE", copy.GetLanguage(1).LanguageCode);
			Assert.Equal("B", copy.GetText(0, "b"));
			Assert.Null(Localization.ToJson(null));
			Assert.Null(Localization.FromJson(null));

			// An object with an empty languages array and no default index is expected to give
			// default index 0.
			var json = JsonData.CreateObject();
			json["languages"] = JsonData.CreateArray();
			Assert.Equal(0, Localization.FromJson(json).DefaultLanguageIndex);
		}

		[Fact]
		public void DefaultLanguageIndexRejectsIndexOutOfRange()
		{
			var localization = Create(1);

			Assert.Throws<ArgumentOutOfRangeException>(() => localization.DefaultLanguageIndex = -1);
			Assert.Throws<ArgumentOutOfRangeException>(() => localization.DefaultLanguageIndex = 2);
			// Both out-of-range sets leave the index at 1.
			Assert.Equal(1, localization.DefaultLanguageIndex);
		}
	}
}
