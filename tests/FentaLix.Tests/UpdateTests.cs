using System.IO;
using System.Windows.Forms;
using FentaLix.Services;
using Xunit;

namespace FentaLix.Tests
{
    /// <summary>UPDATE: login, firmware and the camera database, against the stand-in services.</summary>
    public class UpdateTests
    {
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
                started.Control<Button>("UpdateButton").PerformClick();

                Assert.True(started.WaitForMessage("Click UPDATE again to update the database"), started.Message);
                Assert.Contains("New firmware is installed on the device.", dialogs.Messages);
                Assert.Equal("2.2", started.Device("firmware"));
                started.Control<Button>("btnReadFromGPS").PerformClick();
                Assert.Equal("2.2", started.Text("txtFirmwareVersion"));
            }
        }

        [Fact]
        public void Update_OfAnAg3StopsWhenTheUpgradeIsNotConfirmed()
        {
            string device = TestSupport.DefaultDevice.Replace("CD101", "AG3").Replace("2.1", "3.0").Replace("CC230105-2", "AG230105");
            using (var started = new StartedForm(device))
            using (var dialogs = KnownUser())
            {
                dialogs.Confirm = DialogResult.Cancel;
                started.Control<Button>("UpdateButton").PerformClick();

                Assert.True(started.WaitForMessage("The firmware upgrade was interrupted"), started.Message);
                Assert.Equal(1, dialogs.Confirmations);
                Assert.Equal("3.0", started.Device("firmware"));
            }
        }

        [Fact]
        public void Update_StopsWithoutDeviceLoginOrPaidSubscription()
        {
            using (var started = new StartedForm(TestSupport.DefaultDevice.Replace("2.1", "2.2")))
            using (var dialogs = KnownUser())
            {
                string device = File.ReadAllText(started.DevicePath);
                File.Delete(started.DevicePath);
                started.Control<Button>("UpdateButton").PerformClick();
                Assert.Equal("Could not reach the device. Check the cable and com port.", started.Message);

                File.WriteAllText(started.DevicePath, device);
                dialogs.Login = DialogResult.Cancel;
                started.Control<Button>("UpdateButton").PerformClick();
                Assert.Equal(string.Empty, started.Message);

                dialogs.Login = DialogResult.OK;
                started.Control<Button>("UpdateButton").PerformClick();
                Assert.True(started.WaitForMessage("Update failed: SubscriptionExpired"), started.Message);
                Assert.Equal("CC230105-2", started.Device("database"));
            }
        }

        [Fact]
        public void Update_WritesTheMapOfAPaidSubscriptionToTheDevice()
        {
            TestSupport.Post("/test/subscriptions", "{\"username\":\"demo\",\"serienumber\":\"012345\",\"map\":\"CC20\",\"expires\":\"2027-12-31 00:00:00\"}");
            try
            {
                using (var started = new StartedForm(TestSupport.DefaultDevice.Replace("2.1", "2.2")))
                using (KnownUser())
                {
                    started.Control<Button>("UpdateButton").PerformClick();

                    Assert.True(started.WaitForMessage("The device is updated"), started.Message);
                    Assert.Equal("CC231120-2", started.Device("database"));
                    Assert.Equal("CC231120-2", started.Text("txtDatabaseVersion"));
                    Assert.False(File.Exists(CruiceControlService.FirmwarePath + "\\CameraDB.sr"));
                }
            }
            finally
            {
                TestSupport.Post("/test/reset", "{}");
            }
        }
    }
}
