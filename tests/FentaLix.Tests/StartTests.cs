/*
 * Starts MainForm through StartedForm and checks the startup captions, and the flags built from
 * the served languages. It checks the caching of downloaded texts in languages.json and
 * translations.json, the forced re-download and the link buttons. TestSupport.ResetTexts seeds
 * what the text service serves, and resetTexts: false keeps that seed for the next start.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace FentaLix.Tests
{
    /// <summary>The start, the language flags, the translation download and the links.</summary>
    public class StartTests
    {
        private static PictureBox Flag(StartedForm started, string iso)
        {
            // Flags are child PictureBoxes of pictureBox1, tagged with their language code. Single
            // throws if a language has no flag or two.
            return started.Control<PictureBox>("pictureBox1").Controls.OfType<PictureBox>().Single(p => (string)p.Tag == iso);
        }

        [Fact]
        public void Start_DownloadsTheTextsOnceAndShowsTheDefaultLanguage()
        {
            using (var started = new StartedForm())
            {
                Assert.Equal("UPDATE", started.Text("UpdateButton"));
                Assert.Equal("FENTALIX UPDATE PROGRAM v2.2", started.Form.Text);
                Assert.Equal("Connect the device and click UPDATE", started.Message);
                // Each served language gets one flag.
                Assert.Equal(new[] { "en", "no" }, started.Control<PictureBox>("pictureBox1").Controls.OfType<PictureBox>().Select(p => (string)p.Tag).OrderBy(t => t));
                ComboBox ports = started.Control<ComboBox>("cbManuelComPorts");
                // There are 256 entries so the index equals the port number. Index 0 is empty and
                // 1 to 255 hold the numbers themselves.
                Assert.Equal(256, ports.Items.Count);
                Assert.Equal(string.Empty, ports.Items[0]);
                Assert.Equal(255, ports.Items[255]);
                Assert.True(File.Exists("languages.json"));
            }

            // The next start reads the files it wrote.
            File.WriteAllText("translations.json", File.ReadAllText("translations.json").Replace("\"UPDATE\"", "\"UPDATE FROM FILE\""));
            // The service is seeded with the same edited texts, so the files and the service both
            // hold UPDATE FROM FILE.
            TestSupport.ResetTexts(File.ReadAllText("languages.json"), File.ReadAllText("translations.json"));
            using (var started = new StartedForm(resetTexts: false))
                Assert.Equal("UPDATE FROM FILE", started.Text("UpdateButton"));

            // A failed answer of the text service is not kept, so the next start asks again.
            TestSupport.Post("/test/texts", "{\"status\":\"failed\"}");
            try
            {
                // With a failed answer the captions show the bracketed key that TranslationHelper
                // gives for unknown texts.
                using (var started = new StartedForm())
                    Assert.Equal("[FentaLix.MainForm.UpdateButton]", started.Text("UpdateButton"));
                // No cache file is left after a failed answer.
                Assert.False(File.Exists("languages.json"));
                Assert.False(File.Exists("translations.json"));
            }
            finally
            {
                // Resetting in finally stops a failed assertion from leaving the service answering
                // failed for later tests.
                TestSupport.Post("/test/reset", "{}");
            }
        }

        [Fact]
        public void FlagClick_SwitchesEveryCaptionAndFallsBackToTheHigherRankedLanguage()
        {
            // btnWebpage is given English text only, so Norwegian has to fall back for it.
            TestSupport.ResetTexts(TestSupport.Languages("en", "no"), TestSupport.Translations(
                "FentaLix.MainForm.UpdateButton|en:UPDATE|no:OPPDATER",
                "FentaLix.MainForm.btnWebpage|en:Webpage"));

            using (var started = new StartedForm(resetTexts: false))
            {
                // PictureBox has no PerformClick, so the protected OnClick is called through
                // reflection.
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Flag(started, "no"), new object[] { EventArgs.Empty });

                Assert.Equal("no", System.Threading.Thread.CurrentThread.CurrentUICulture.Name);
                Assert.Equal("OPPDATER", started.Text("UpdateButton"));
                // Without a Norwegian text the English one is used. The form sets it with ten
                // leading spaces.
                Assert.Equal("          Webpage", started.Text("btnWebpage"));
            }
        }

        [Fact]
        public void DownloadTranslations_RewritesTheFileAndKeepsTheTextsWhenTheServiceIsDown()
        {
            using (var started = new StartedForm())
            using (var dialogs = new Dialogs())
            {
                File.WriteAllText("translations.json", File.ReadAllText("translations.json").Replace("\"UPDATE\"", "\"OLD\""));
                TestSupport.ResetTexts(File.ReadAllText("languages.json"), File.ReadAllText("translations.json"));
                // A forced download replaces both the captions and translations.json with the
                // service's texts, removing the planted OLD.
                started.Control<Button>("btnForceDownloadTranslations").PerformClick();

                Assert.Equal("UPDATE", started.Text("UpdateButton"));
                Assert.DoesNotContain("\"OLD\"", File.ReadAllText("translations.json"));

                IWebProxy proxy = WebRequest.DefaultWebProxy;
                // A proxy on an unreachable local port makes the download fail. The failure shows
                // one dialog and the captions stay as they were.
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1");
                try
                {
                    started.Control<Button>("btnForceDownloadTranslations").PerformClick();
                }
                finally
                {
                    WebRequest.DefaultWebProxy = proxy;
                }
                Assert.Single(dialogs.Messages);
                Assert.Equal("UPDATE", started.Text("UpdateButton"));
            }
        }

        [Fact]
        public void Links_ShowTheErrorWhereNothingCanOpenThem()
        {
            using (var started = new StartedForm())
            using (var dialogs = new Dialogs())
            {
                started.Control<Button>("btnWebpage").PerformClick();
                // Where no program can open a link, the error dialog names the Win32Exception.
                Assert.Contains("Win32Exception", Assert.Single(dialogs.Messages));
            }
        }
    }
}
