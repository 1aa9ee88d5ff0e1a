/*
 * Checks Language: editing translations, independent copies, rejection of null or empty codes and
 * names, and conversion to JSON and back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace BRANOLIO.Util.Localization.Tests
{
	public class LanguageTests
	{
		[Fact]
		public void KeepsTranslationsAndCopies()
		{
			// The empty name is not rejected here: the test expects it to be replaced by the code,
			// while the setter further down throws on an empty name.
			var language = new Language("DE", "", new Dictionary<string,string> { { "a", "A" } });
			language.Set("b", "B");
			// Taken before Remove and Clear, so the copy still holds both a and b after the
			// original is emptied.
			var copy = new Language(language);
			language.Remove("a");

			Assert.Equal("DE", language.LanguageName);
			Assert.Null(language.Get("a"));
			Assert.Equal(new[] { "b" }, language.GetKeys());
			Assert.Equal("A", copy.Get("a"));

			language.Clear();
			Assert.Empty(language.GetKeys());
			Assert.Equal(2, copy.GetKeys().Count());
		}

		[Fact]
		public void RejectsNullOrEmptyCodeAndName()
		{
			Assert.Throws<ArgumentNullException>(() => new Language((string)null));
			Assert.Throws<ArgumentException>(() => new Language(""));
			var language = new Language("EN");
			Assert.Throws<ArgumentNullException>(() => language.LanguageName = null);
			Assert.Throws<ArgumentException>(() => language.LanguageName = "");
		}

		[Fact]
		public void ConvertsToJsonAndBack()
		{
			var language = new Language("DE", "Deutsch", new Dictionary<string,string> { { "a", "A" } });

			var copy = Language.FromJson(language.ToJson());

			Assert.Equal("DE", copy.LanguageCode);
			Assert.Equal("Deutsch", copy.LanguageName);
			Assert.Equal("A", copy.Get("a"));
			// Both static conversions are expected to map null to null rather than throw.
			Assert.Null(Language.ToJson(null));
			Assert.Null(Language.FromJson(null));
		}
	}
}
