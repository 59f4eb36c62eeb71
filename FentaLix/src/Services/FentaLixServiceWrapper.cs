/*
 * Puts a mock switch in front of each camera operation. When the switch is on, a call sleeps for a
 * fixed time and returns a canned result without touching the device; otherwise it forwards to
 * CruiceControlService. The switch is read again on every call, so it is checked per operation.
 */
namespace FentaLix.Services
{
    using System;
    using System.Threading;

    public class FentaLixServiceWrapper
    {
        /// <summary>
        /// Canned result for the mock ReadDatabaseVersion. The same instance is returned each time,
        /// so changes by a caller or by the mock UpdateFirmware show up in later reads.
        /// </summary>
        private Version defaultVersion = new Version
                                             {
                                                 Map = "CCSP",
                                                 DatabaseVersion = "0.0.0.0",
                                                 ModuleName = ModuleName.CD101,
                                                 SerialNumber = 0,
                                                 FirmwareVersion = 0,
                                             };

        public void ExitDumpMode()
        {
            if (ServicesConfiguration.IsMockEnabled) return;
            CruiceControlService.ExitDumpMode();
        }

        public byte IntoDumpMode()
        {
            if (ServicesConfiguration.IsMockEnabled)
            {
                Thread.Sleep(1000);
                return 0;
            }

            return CruiceControlService.IntoDumpMode();
        }

        public Version ReadDatabaseVersion()
        {
            if (ServicesConfiguration.IsMockEnabled)
            {
                Thread.Sleep(1000);
                return defaultVersion;
            }

            return CruiceControlService.ReadDatabaseVersion();
        }

        public bool UpdateCameraDatabase(string databaseFilePath)
        {
            if (ServicesConfiguration.IsMockEnabled)
            {
                Thread.Sleep(20000);
                return true;
            }

            return CruiceControlService.UpdateCameraDatabase(databaseFilePath);
        }

        public bool UpdateFirmware(string path)
        {
            if (ServicesConfiguration.IsMockEnabled)
            {
                Thread.Sleep(3000);
                // After a mock firmware update the shared defaultVersion reports firmware 1. That
                // equals the mock latest version of 1 from SubscriptionServiceWrapper, so the two
                // compare equal.
                defaultVersion.FirmwareVersion = 1;
                return true;
            }

            return CruiceControlService.UpdateFirmware(path);
        }

        public bool UpdateWaveFile(string waveFilePath)
        {
            if (ServicesConfiguration.IsMockEnabled)
            {
                Thread.Sleep(15000);
                return true;
            }

            return CruiceControlService.UpdateWaveFile(waveFilePath);
        }

        internal void DeleteCameraDatabase(string filepath)
        {
            if (ServicesConfiguration.IsMockEnabled) return;
            CruiceControlService.DeleteCameraDatabase(filepath);
        }
    }
}
