/*
 * Builds an English and a German language, installs both in the shared LocalizationManager with
 * German current, prints a translated text, a fallback and a missing key, then copies the whole
 * localization through JSON.
 */
using BRANOLIO.Util.Localization;
using System;
using System.Collections.Generic;

var english = new Language("EN", "English", new Dictionary<string,string> { { "menu.start", "Start" }, { "menu.quit", "Quit" } });
// German has no menu.quit entry, so the second print line must fall back to the default language.
var german = new Language("DE", "Deutsch", new Dictionary<string,string> { { "menu.start", "Starten" } });
LocalizationManager.Localization = new Localization(new List<Language> { english, german });
LocalizationManager.CurrentLanguageIndex = 1;

Console.WriteLine(LocalizationManager.GetLanguage().LanguageName + ": " + LocalizationManager.GetText("menu.start"));
Console.WriteLine("From the default language: " + LocalizationManager.GetText("menu.quit"));
// No language has menu.options, so the key itself is printed.
Console.WriteLine("Missing key: " + LocalizationManager.GetText("menu.options"));

var copy = Localization.FromJson(LocalizationManager.Localization.ToJson());
Console.WriteLine("From the JSON copy: " + copy.GetText("DE", "menu.start"));
