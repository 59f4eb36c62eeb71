/*
 * Drives the UPDATE button of a started MainForm through login, firmware upgrade and the camera
 * database against the services at STUB_URL, with the device kept as a key=value file that the
 * tests read back. Each test pairs a StartedForm with a Dialogs that answers login, confirmation
 * and message boxes from its own thread, while the test thread pumps messages until the expected
 * status text appears. The using blocks dispose Dialogs first, then StartedForm, which waits for
 * UPDATE to be enabled again before closing the form.
 */
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using FentaLix.Services;
using Xunit;

namespace FentaLix.Tests
{
    /// <summary>UPDATE: login, firmware and the camera database, against the stand-in services.</summary>
    public class UpdateTests
    {
        /// <summary>
        /// demo with demo123 is the login the services accept; the subscription test registers its
        /// map under the same username.
        /// </summary>
        private static Dialogs KnownUser()
        {
            return new Dialogs { Username = "demo", Password = "demo123" };
        }

        [Fact]
        public void Update_UpgradesNewerFirmwareAndAsksForASecondUpdate()
        {
            using (var started = new StartedForm())
            using (var dialogs = KnownUser())
            {
                Button update = started.Control<Button>("UpdateButton");
                update.PerformClick();
                // The button stays disabled while the update is in progress. From firmware 2.1 the
                // first click only upgrades the firmware, and the database needs a second click.
                Assert.False(update.Enabled);

                Assert.True(started.WaitForMessage("Click UPDATE again to update the database"), started.Message);
                Assert.True(TestSupport.Pump(() => update.Enabled));
                Assert.Contains("New firmware is installed on the device.", dialogs.Messages);
                Assert.Equal("2.2", started.Device("firmware"));
                // Reading the device again checks that the form's firmware box reflects the
                // rewritten device file.
                started.Control<Button>("btnReadFromGPS").PerformClick();
                Assert.Equal("2.2", started.Text("txtFirmwareVersion"));
            }
        }

        [Fact]
        public void Update_OfAnAg3StopsWhenTheUpgradeIsNotConfirmed()
        {
            // An AG3 on firmware 3.0 with an AG database; SaveFirmware gets 3.1 for AG3, so an
            // upgrade is offered and must be confirmed.
            string device = TestSupport.DefaultDevice.Replace("CD101", "AG3").Replace("2.1", "3.0").Replace("CC230105-2", "AG230105");
            using (var started = new StartedForm(device))
            using (var dialogs = KnownUser())
            {
                dialogs.Confirm = DialogResult.Cancel;
                started.Control<Button>("UpdateButton").PerformClick();

                Assert.True(started.WaitForMessage("The firmware upgrade was interrupted"), started.Message);
                Assert.Equal(1, dialogs.Confirmations);
                // The answer is set through the dialog's BeginInvoke, so matching thread ids show
                // the confirmation was shown on the test's UI thread.
                Assert.Equal(Thread.CurrentThread.ManagedThreadId, dialogs.ConfirmationThread);
                // With the upgrade cancelled, the device file keeps firmware 3.0.
                Assert.Equal("3.0", started.Device("firmware"));
            }
        }

        [Fact]
        public void Update_StopsWithoutDeviceLoginOrPaidSubscription()
        {
            // Firmware 2.2 is what SaveFirmware gets for CD101, so no firmware step comes before
            // login.
            using (var started = new StartedForm(TestSupport.DefaultDevice.Replace("2.1", "2.2")))
            using (var dialogs = KnownUser())
            {
                string device = File.ReadAllText(started.DevicePath);
                File.Delete(started.DevicePath);
                started.Control<Button>("UpdateButton").PerformClick();
                // With no device file the message is already set when PerformClick returns, with
                // no pumping.
                Assert.Equal("Could not reach the device. Check the cable and com port.", started.Message);

                File.WriteAllText(started.DevicePath, device);
                dialogs.Login = DialogResult.Cancel;
                started.Control<Button>("UpdateButton").PerformClick();
                // A cancelled login leaves the message empty and shows no error.
                Assert.Equal(string.Empty, started.Message);

                dialogs.Login = DialogResult.OK;
                started.Control<Button>("UpdateButton").PerformClick();
                // No subscription is registered for demo in this test, so the update fails with
                // SubscriptionExpired and the database is left unchanged.
                Assert.True(started.WaitForMessage("Update failed: SubscriptionExpired"), started.Message);
                Assert.Equal("CC230105-2", started.Device("database"));
            }
        }

        [Fact]
        public void Update_WritesTheMapOfAPaidSubscriptionToTheDevice()
        {
            // Registers a subscription for demo with serienumber 012345 and map CC20; the finally
            // block resets the services, so other tests see none.
            TestSupport.Post("/test/subscriptions", "{\"username\":\"demo\",\"serienumber\":\"012345\",\"map\":\"CC20\",\"expires\":\"2027-12-31 00:00:00\"}");
            try
            {
                using (var started = new StartedForm(TestSupport.DefaultDevice.Replace("2.1", "2.2")))
                using (KnownUser())
                {
                    started.Control<Button>("UpdateButton").PerformClick();

                    Assert.True(started.WaitForMessage("The device is updated"), started.Message);
                    // For map CC20 the device gets database CC231120-2, and the form's box shows
                    // the same value.
                    Assert.Equal("CC231120-2", started.Device("database"));
                    Assert.Equal("CC231120-2", started.Text("txtDatabaseVersion"));
                    // No CameraDB.sr is left in FirmwarePath after the database is written.
                    Assert.False(File.Exists(CruiceControlService.FirmwarePath + "\\CameraDB.sr"));

                    // A device that never reports back fails the update after a few tries.
                    File.AppendAllText(started.DevicePath, "busy=1\n");
                    // The first update must have ended before the second click, or the click would
                    // find the button disabled.
                    Assert.True(TestSupport.Pump(() => started.Control<Button>("UpdateButton").Enabled));
                    started.Control<Button>("UpdateButton").PerformClick();
                    Assert.True(started.WaitForMessage("Error while updating the device: Ok"), started.Message);
                }
            }
            finally
            {
                TestSupport.Post("/test/reset", "{}");
            }
        }

        [Fact]
        public void Update_ShowsTheErrorWhereTheServicesCannotBeReached()
        {
            // CD101 fails at the firmware check; EMPTY-DB skips it and fails at the subscription.
            foreach (string module in new[] { "CD101", "EMPTY-DB" })
            using (var started = new StartedForm(TestSupport.DefaultDevice.Replace("CD101", module)))
            using (KnownUser())
            {
                IWebProxy proxy = WebRequest.DefaultWebProxy;
                // The proxy on port 1 of localhost makes requests that go through the default
                // proxy fail. Post sets its own Proxy to null, so it would bypass this.
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1");
                try
                {
                    // The failure text is captured first, so the form's message can be compared to
                    // it exactly.
                    string unreachable = Assert.Throws<WebException>(() => WebRequest.Create("http://downloads.example/").GetResponse()).Message;
                    Button update = started.Control<Button>("UpdateButton");
                    update.PerformClick();

                    Assert.True(TestSupport.Pump(() => update.Enabled), started.Message);
                    Assert.Equal(unreachable, started.Message);
                }
                finally
                {
                    // The default proxy is static, so it is restored even when an assertion fails.
                    WebRequest.DefaultWebProxy = proxy;
                }
            }
        }

        [Fact]
        public void SaveFirmware_SavesTheFirmwareOfTheModuleAsked()
        {
            // SubscriptionService is used here without a form. The saved file starts with the
            // firmware version: 2.2 for CD101 and 3.1 for AG3.
            var service = new SubscriptionService("demo", "demo123", "012345", "CC20");
            string path = Path.GetTempFileName();
            try
            {
                Assert.True(service.SaveFirmware(path, ModuleName.CD101));
                Assert.StartsWith("2.2", File.ReadAllText(path));
                Assert.True(service.SaveFirmware(path, ModuleName.AG3));
                Assert.StartsWith("3.1", File.ReadAllText(path));
            }
            finally
            {
                // GetTempFileName has already created the file, so it is deleted even when an
                // assertion fails.
                File.Delete(path);
            }
        }
    }
}
