/*
 * Drives MainForm through StartedForm by clicking its buttons and changing its port combo box,
 * then checks captions, status messages and what the driver wrote. The device is read from the
 * file at started.DevicePath. Deleting that file makes the next read fail as if the device were
 * gone. started.Device reads back a field the driver stored, such as the installed waves.
 */
using System.IO;
using System.Windows.Forms;
using FentaLix.Services;
using Torvador.Core.Logging;
using Xunit;

namespace FentaLix.Tests
{
    /// <summary>The jobs that read and write the device through its driver.</summary>
    public class DeviceTests
    {
        [Fact]
        public void ReadFromGps_ShowsTheDeviceOrTheCommunicationError()
        {
            using (var started = new StartedForm())
            {
                started.Control<Button>("btnReadFromGPS").PerformClick();

                Assert.Equal("12345", started.Text("txtSerialNumber"));
                Assert.Equal("CC20", started.Text("txtMap"));
                Assert.Equal("CD101", started.Text("txtModule"));
                Assert.Equal("2.1", started.Text("txtFirmwareVersion"));
                Assert.Equal("CC230105-2", started.Text("txtDatabaseVersion"));
                // The date comes from the digits of CC230105-2. 230105 is read as year 23, month
                // 01, day 05 and shown day first as 05/01/2023, so the -2 suffix plays no part.
                Assert.Equal("Database from 05/01/2023", started.Text("labelDatabaseVersion"));
                Assert.Equal("Firmware (2.1)", started.Text("firmware"));
                Assert.Equal("Dll (CD_DL stand-in 1.0)", started.Text("dll"));

                // After a failed read the fields are cleared and the firmware caption loses its
                // version. No value from the earlier read stays on screen.
                File.Delete(started.DevicePath);
                started.Control<Button>("btnReadFromGPS").PerformClick();

                Assert.Equal("Could not reach the device. Check the cable and com port.", started.Message);
                Assert.Equal(string.Empty, started.Text("txtSerialNumber"));
                Assert.Equal("Firmware", started.Text("firmware"));
            }
        }

        [Theory]
        [InlineData("AG3", "TORVADOR", "AG230105", "AG")]
        [InlineData("AG3", "whistler", "CC230105-2", "CC10")]
        [InlineData("CD101", "whistler2", "CC230105", "CC20")]
        [InlineData("CD101", "TORVADOR", "SPP230105", "CCSP")]
        public void ReadFromGps_DecodesTheMapFromDatabaseModuleAndDistributor(string module, string distributor, string database, string map)
        {
            // Builds each device by text replacement on DefaultDevice. In the second row, AG3 and
            // whistler with CC230105-2 give CC10. The default CD101 and TORVADOR with the same
            // database give CC20, so module and distributor choose between maps for one database.
            string device = TestSupport.DefaultDevice.Replace("CD101", module).Replace("TORVADOR", distributor).Replace("CC230105-2", database);
            using (var started = new StartedForm(device))
            {
                started.Control<Button>("btnReadFromGPS").PerformClick();
                Assert.Equal(map, started.Text("txtMap"));
            }
        }

        [Fact]
        public void ReadDllVersion_ShowsTheDriversVersion()
        {
            using (var started = new StartedForm())
            {
                // button2 is the control that reads the DLL version.
                started.Control<Button>("button2").PerformClick();
                Assert.Equal("CD_DL stand-in 1.0", started.Text("txtDllVersion"));
            }
        }

        [Fact]
        public void ComPort_ManualChoiceReadsThatPortAndAutoSelectFindsTheDevice()
        {
            using (var started = new StartedForm())
            {
                ComboBox ports = started.Control<ComboBox>("cbManuelComPorts");
                // The index is the port number. Choosing index 3 sets ComPort to 3 and reads the
                // device at once.
                ports.SelectedIndex = 3;
                Assert.Equal((byte?)3, CruiceControlService.ComPort);
                Assert.Equal("12345", started.Text("txtSerialNumber"));

                // No device answers on port 4, so the error shows and the serial number field is
                // cleared.
                ports.SelectedIndex = 4;
                Assert.Equal("Could not reach the device. Check the cable and com port.", started.Message);
                Assert.Equal(string.Empty, started.Text("txtSerialNumber"));

                // Index 0 is the empty entry and resets ComPort to null.
                ports.SelectedIndex = 0;
                Assert.Null(CruiceControlService.ComPort);

                started.Control<Button>("btnAutoSelectComPort").PerformClick();
                Assert.Equal("3", started.Text("txtCom"));
            }
        }

        [Fact]
        public void SoundPack_IsWrittenToTheDeviceAndThenPlaysInTheTest()
        {
            using (var started = new StartedForm())
            using (var dialogs = new Dialogs())
            {
                started.Control<Button>("btnTestWaveFile").PerformClick();
                // With no sounds on the device, the check reports through a message box rather
                // than the status line.
                Assert.Equal("The device holds no sounds. Update the sound pack.", Assert.Single(dialogs.Messages));

                started.Control<Button>("btUpdateOriginalPackage").PerformClick();
                // The update finishes asynchronously, so the test waits for its final status. If
                // the wait fails, the current message becomes the assertion text.
                Assert.True(started.WaitForMessage("The original sound pack is installed"), started.Message);
                Assert.True(started.Control<Button>("UpdateButton").Enabled);
                // After the original pack the driver holds one wave, GPS_search_finished.wav.
                Assert.Equal("GPS_search_finished.wav", started.Device("waves"));

                started.Control<Button>("btnTestWaveFile").PerformClick();
                Assert.Equal("The sounds on the device are OK", started.Message);
            }
        }

        [Fact]
        public void SoundPack_WithoutItsWaveFilesFails()
        {
            string folder = Path.Combine(Application.StartupPath, "wav", "diskret");
            // Moving the discrete wav folder away leaves that pack without its files. The finally
            // block moves it back even when an assertion fails, since other tests use it.
            Directory.Move(folder, folder + ".moved");
            try
            {
                using (var started = new StartedForm())
                {
                    started.Control<Button>("btUpdateDiscretePackage").PerformClick();
                    Assert.True(started.WaitForMessage("The sound update failed"), started.Message);
                    // After a failure the button is usable again and the device keeps no waves.
                    Assert.True(started.Control<Button>("btUpdateDiscretePackage").Enabled);
                    Assert.Equal(string.Empty, started.Device("waves"));
                }
            }
            finally
            {
                Directory.Move(folder + ".moved", folder);
            }
        }

        [Fact]
        public void ShowErrorLog_NamesTheFileWhereNothingCanOpenIt()
        {
            using (var started = new StartedForm())
            {
                started.Control<Button>("btnShowErrorLog").PerformClick();
                // Where no program can open the log, the form shows the log's path in its error
                // message.
                Assert.Equal("An error occurred. See the error log: " + LogService.Filename, started.Message);
            }
        }
    }
}
