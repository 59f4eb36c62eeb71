/*
 * Checks that translated texts follow the current language, fall back along the language rank and
 * show missing keys in brackets, and that Version formats the database date in the current
 * language. The constructor runs before each test and writes fresh languages.json and
 * translations.json, so every test reads the same three languages.
 */
using Torvador.Core.Localization;
using Xunit;
using Version = FentaLix.Services.Version;

namespace FentaLix.Tests
{
    /// <summary>TranslationHelper and Version's date line, on texts in the working folder.</summary>
    public class TranslationTests
    {
        public TranslationTests()
        {
            // Languages are ranked by their order here (en 1, no 2, sv 3), and only en and no get
            // titles, which the fallback to Norwegian for Swedish depends on.
            TestSupport.ResetTexts(TestSupport.Languages("en", "no", "sv"), TestSupport.Translations(
                "FentaLix.Greeting|en:Hello|no:Hei",
                "FentaLix.MainForm.DatabaseVersionDisplay|en:Database from {0}|no:Database fra {0}"));
        }

        [Fact]
        public void GetText_FollowsTheCurrentLanguageAndFallsBackAlongTheRank()
        {
            LanguageSwitcher.ChangeLanguage("no");
            Assert.Equal("Hei", TranslationHelper.GetText("FentaLix.Greeting"));
            Assert.Equal("Hello", TranslationHelper.GetText("FentaLix.Greeting", "en"));

            // Swedish has no text: the next language up the rank, Norwegian, gives it.
            Assert.Equal("Hei", TranslationHelper.GetText("FentaLix.Greeting", "sv"));
            Assert.Equal("[FentaLix.Missing]", TranslationHelper.GetText("FentaLix.Missing"));
        }

        /// <summary>
        /// The digits after the letter prefix read as year, month and day: CC230105-2 gives 23, 01,
        /// 05, shown as 05/01/2023. CC23 and Invalid hold no full date and give an empty text.
        /// </summary>
        [Theory]
        [InlineData("CC230105-2", "Database from 05/01/2023")]
        [InlineData("SPP231120", "Database from 20/11/2023")]
        [InlineData("CC23", "")]
        [InlineData("Invalid", "")]
        public void DatabaseVersionDisplay_ReadsTheDateAfterThePrefix(string databaseVersion, string expected)
        {
            LanguageSwitcher.ChangeLanguage("en");
            Assert.Equal(expected, new Version { DatabaseVersion = databaseVersion }.DatabaseVersionDisplay);
        }
    }
}
