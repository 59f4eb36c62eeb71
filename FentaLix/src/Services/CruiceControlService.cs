/*
 * Drives a camera through a native driver object. Each device operation first puts the camera into
 * dump mode on a serial port, then calls the driver with that port. It then maps the driver's
 * return code to true, false or an ApplicationException, and leaves dump mode in a finally block.
 * The port comes from the settable ComPort or, when that is null, from the driver's
 * auto-detection. Auto-detection is tried twice and then followed by a scan of ports 1 to 254.
 * Each read of CameraDriver constructs a new CdDlDll, so the static port value is the only state
 * the methods share. File paths reach the driver as null-terminated byte arrays.
 */
using System;
using System.Text;
using System.Threading;
using System.IO;
using System.Globalization;
using Torvador.Core.Logging;

namespace FentaLix.Services
{
    public class CruiceControlService
    {
        /// <summary>
        /// Holds the four map codes that DecodeMap can produce from a recognised database version
        /// string.
        /// </summary>
        public static string[] DatabaseVersions = new string[] {"CCSP","CC20","CC10","AG"};

        /// <summary>
        /// Null means no port was chosen, which makes IntoDumpMode auto-detect one; a value makes
        /// it use that port without detection.
        /// </summary>
        private static byte? _comPort;
        public static ICameraDriver CameraDriver
        {
            get
            {
                // A new driver object is built on every access; nothing is cached between calls
                // here.
                return new CdDlDll();
            }
        }

        /// <summary>
        /// Setting a value makes every later device operation use that port directly; setting null
        /// switches back to auto-detection.
        /// </summary>
        public static byte? ComPort
        {
            get
            {
                return _comPort;
            }
            set
            {
                _comPort = value;
            }
        }

        /// <summary>
        /// Returns the port the camera was put into dump mode on. Callers pass it straight to the
        /// driver and must call ExitDumpMode afterwards, as every operation below does in its
        /// finally block.
        /// </summary>
        public static byte IntoDumpMode()
        {
            if (ComPort != null)
            {
                return ManualIntoDumpMode();
            }
            else
            {
                return AutoIntoDumpModeEx();
            }
        }

        public static string FirmwarePath
        {
            get
            {
                // The folder sits under the current user's roaming application data and is created
                // on each read if missing, so callers can write into it without checking.
                string folder = string.Format(@"{0}\Torvador", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
                if (!Directory.Exists(folder)) Directory.CreateDirectory(folder);

                return folder;
            }
        }

        public static string FirmwareFilename
        {
            get
            {
                return "Firmware.Bin";
            }
        }

        /// <summary>
        /// Sends a database file to the camera. Returns true on success and throws for path,
        /// missing-file, memory, oversize and device-info errors. Retries while the device does not
        /// report, and otherwise returns false unless the code is an update failure.
        /// </summary>
        public static bool UpdateCameraDatabase(string databaseFilePath)
        {
            try
            {
              DllReturnCodes result;
              // Counts retries: after the first no-report ++attempts gives 1, then 2, and on the
              // third no-report it reaches 3 and the loop ends, so the driver is called at most
              // three times.
              int attempts = 0;
              do
              {
                // Each attempt enters dump mode again, so on the auto path a retry repeats port
                // detection. The path is encoded with the static Encoding.Default reached through
                // ASCIIEncoding, and the appended null character ends the string for the driver.
                result = CameraDriver.UpdateCameraDatabase(IntoDumpMode(),
                                                                       ASCIIEncoding.Default.GetBytes(databaseFilePath + "\0"
                                                                                                      )
                                                                           );

                if (CameraDriver.ReturnUpdateCameaDbSuccessful(result))
                {
                  return true;
                }
                else if (CameraDriver.ReturnErrorBinFilePath(result))
                {
                  throw new ApplicationException(string.Format("Path error found: {0}", databaseFilePath));
                }
                else if (CameraDriver.ReturnNotFoundUpdateFile(result))
                {
                  throw new ApplicationException(string.Format("Datafilepath not found: {0}", databaseFilePath));
                }
                else if (CameraDriver.ReturnPcNotEnoughMemory(result))
                {
                  throw new ApplicationException("PC not enough memory");
                }
                else if (CameraDriver.ReturnDdFileOverSize(result))
                {
                  throw new ApplicationException("Database file is oversized");
                }
                else if (CameraDriver.ReturnReadNullDeviceInfo(result))
                {
                  throw new ApplicationException("Read Null Device Info error");
                }
                else if (CameraDriver.ReturnDeviceNotReport(result))
                {
                  // A short pause before the loop condition sends the same request again.
                  Thread.Sleep(100);
                }
              } while (CameraDriver.ReturnDeviceNotReport(result) && ++attempts < 3);

              // Reached when all three attempts got no report, or when the code matched none of
              // the checks above; an update failure or a final no-report throws, and anything else
              // yields false.
              if(CameraDriver.ReturnUpdateDbFail(result) || CameraDriver.ReturnDeviceNotReport(result))
              {
                  throw new ApplicationException("Failed to update database");
              }
                return false;
            }
            finally
            {
                // Runs after success, after a throw and after a false result. If ExitDumpMode
                // throws here, its exception replaces the method's result or the earlier
                // exception.
                ExitDumpMode();
            }
        }

        /// <summary>
        /// Unlike the database update, no wave result code throws. A file over 1 MB, an update
        /// failure and incomplete files all give false, as does a code that matches nothing.
        /// </summary>
        public static bool UpdateWaveFile(string waveFilePath)
        {
            try
            {
              DllReturnCodes result = CameraDriver.UpdateWaveFile(IntoDumpMode(),
                                                  ASCIIEncoding.Default.GetBytes(waveFilePath + "\0"));

              if (CameraDriver.ReturnFileSizeOver_1MBytes(result))
              {
                return false;
              }
              else if (CameraDriver.ReturnUpdateWaveFail(result))
              {
                return false;
              }
              else if (CameraDriver.ReturnUncompletedWaveFiles(result))
              {
                return false;
              }
              else if (CameraDriver.ReturnUpdateCameaWaveSuccessful(result))
              {
                  return true;
              }
              return false;
            }
            finally
            {
                ExitDumpMode();
            }
        }

        public static bool TestWaveFile()
        {
            try
            {
                DllReturnCodes result = CameraDriver.TestWaveFile(IntoDumpMode());
                // Only the success code gives true; every other code gives false.
                if (CameraDriver.ReturnTestWaveSuccessful(result))
                {
                    return true;
                }
                return false;
            }
            finally
            {
                ExitDumpMode();
            }
        }

        /// <summary>
        /// Throws when the driver reports anything but a successful exit. Because the device
        /// methods call this in finally, a failed exit surfaces as an exception even after a
        /// successful operation.
        /// </summary>
        public static void ExitDumpMode()
        {
            DllReturnCodes result = CameraDriver.ExitDumpMode();
            if (CameraDriver.ReturnExitDumpModeSuccessful(result))
            {
                return;
            }
            throw new ApplicationException("ExitDumpMode failed, please link library");
        }

        /// <summary>
        /// Scans ports 1 to 254 in order and returns the first one on which the driver reports dump
        /// mode. The bound i &lt; 255 keeps the byte counter from wrapping past 255 back to 0. A
        /// driver exception stops the scan and is written to the console. Both that case and a scan
        /// with no success end in the same ApplicationException.
        /// </summary>
        private static byte AutoSelectCom()
        {
            try
            {
                for (byte i = 1; i < 255; i++)
                {
                    DllReturnCodes result = CameraDriver.IntoDumpMode(i);
                    if (CameraDriver.ReturnIntoDumpModeSuccessful(result))
                    {
                        return i;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.Write(ex.ToString());
            }
            throw new ApplicationException("Can not go into dump mode");
        }

        /// <summary>
        /// A port of 0 returns without touching the device. Otherwise an open error, a refusal or
        /// any code other than success throws. The port is neither returned nor stored in ComPort.
        /// </summary>
        public static void IntoDumpMode(byte comPort)
        {
            if (comPort <= 0) return;

            DllReturnCodes result = CameraDriver.IntoDumpMode(comPort);

            if (CameraDriver.ReturnOpenComPortError(result))
            {
                throw new ApplicationException(string.Format("Wrong port[{0}] !", comPort));
            }
            else if (CameraDriver.ReturnCanNotIntoDumpMode(result))
            {
                throw new ApplicationException(string.Format("Can not go into dump mode port[{0}]", comPort));
            }
            else if (CameraDriver.ReturnIntoDumpModeSuccessful(result))
            {
                return;
            }

            throw new ApplicationException("Please link library");
        }


        public static string ReadDllVersion()
        {
            // The driver writes into a fixed 20-byte buffer; the null padding after the text is
            // trimmed off.
            byte[] dllVersion = new byte[20];
            DllReturnCodes result = CameraDriver.ReadDllVersion(dllVersion);

            if (CameraDriver.IsReadDllVersionSuccess(result))
            {
                return Encoding.ASCII.GetString(dllVersion).Trim(new char[] {'\0'});
            }
            throw new ApplicationException("Failed to read version from BTCD100.dll");
        }


        /// <summary>
        /// Reads serial number, firmware, distributor, database version and module info in one
        /// driver call while in dump mode, and builds a Version from them. Any error code or
        /// unknown module throws, and dump mode is left through the finally block either way.
        /// </summary>
        public static Version ReadDatabaseVersion()
        {
            // Buffers are sized 100 for the driver to fill; only element 0 of the serial number
            // array is used.
            long[] serialNumber = new long[100];
            byte[] databaseVersion = new byte[100];
            byte[] firmwareVersion = new byte[100];
            byte[] moduleInfo = new byte[100];
            byte[] distributorName = new byte[100];
            byte comPort;
            DllReturnCodes result;
            try
            {
                comPort = IntoDumpMode();
                result = CameraDriver.ReadDatabaseVersion(comPort, serialNumber, firmwareVersion, distributorName, databaseVersion, moduleInfo);

                if(CameraDriver.ReturnNotDumpMode(result))
                {
                  throw new ApplicationException("Camera not in dump mode. Please call dump mode first.");
                }
                else if(CameraDriver.ReturnOpenComPortError(result))
                {
                  throw new ApplicationException("Error opening port");
                }
                else if(CameraDriver.ReturnReadNullSerialNumberInfo(result))
                {
                  throw new ApplicationException("Serial number is null");
                }
                else if(CameraDriver.ReturnCanNotReadSerialNumberInfo(result))
                {
                  throw new ApplicationException("Can not read serial number information");
                }
                else if (CameraDriver.ReturnReadSerialNumberSuccessful(result))
                {
                    // "en" becomes a specific culture whose decimal separator is a point, so "1.5"
                    // parses as 1.5 whatever the machine's own culture is.
                    CultureInfo provider = CultureInfo.CreateSpecificCulture("en");
                    // Only the text before the first semicolon names the module, so module info
                    // "AG3;rest" gives "AG3"; without a semicolon the whole trimmed text is used.
                    string moduleName = Encoding.ASCII.GetString(moduleInfo).Trim(new char[] { '\0' }).Split(';')[0];
                    ModuleName name;
                    // Several device names share one ModuleName: two map onto AG3 and seven onto
                    // CD101. Any other text, including an empty one, throws before a Version is
                    // built.
                    switch (moduleName)
                    {
                        case "CDDL-150MTKG":
                        case "AG3":
                            name = ModuleName.AG3;
                            break;
                        case "BT-CD150MTK":
                            name = ModuleName.MTK;
                            break;
                        case "EMPTY-DB":
                            name = ModuleName.EMPTY_DB;
                            break;
                        case "whistler":
                        case "whistler2":
                        case "BT-CD100":
                        case "CD101":
                        case "DPL700":
                        case "to-labs":
                        case "to-labs as":
                            name = ModuleName.CD101;
                            break;
                        default:
                            throw new ApplicationException(string.Format("Unknown modulename {0}", moduleName));
                    }
                    // The database version text feeds both DatabaseVersion and, through DecodeMap,
                    // Map. The long serial number is widened into the double SerialNumber. A
                    // firmware text that is not a number throws FormatException here.
                    return new Version
                    {
                        SerialNumber = serialNumber[0],
                        DatabaseVersion = Encoding.ASCII.GetString(databaseVersion).Trim(new char[] { '\0' }),
                        ModuleName = name,
                        DistributorName = Encoding.ASCII.GetString(distributorName).Trim(new char[] { '\0' }),
                        FirmwareVersion = double.Parse(Encoding.ASCII.GetString(firmwareVersion).Trim(new char[] { '\0' }), provider),
                        Map = DecodeMap(Encoding.ASCII.GetString(databaseVersion).Trim(new char[] { '\0' })),
                    };

                }

              // Reached when the result matches none of the codes checked above.
              throw new ApplicationException("Failed to read database version in CD_DL_DLL.dll/BTCD100.dll");
            }
            finally
            {
                ExitDumpMode();
            }
        }

        /// <summary>
        /// Maps a database version to a map code by prefix, checked in this order: "AG" gives AG,
        /// "SPP" gives CCSP, a "CC" text ending in "-2" gives CC20, and any other "CC" text gives
        /// CC10. For example "CC1-2" gives CC20 while "CC1-3" gives CC10. Anything else is logged
        /// and returns text that is not one of the DatabaseVersions codes.
        /// </summary>
        private static string DecodeMap(string databaseVersion)
        {
            if (databaseVersion.StartsWith("AG")) return "AG";
            if (databaseVersion.StartsWith("SPP")) return "CCSP";
            if ((databaseVersion.StartsWith("CC")) && (databaseVersion.EndsWith("-2"))) return "CC20";
            if ((databaseVersion.StartsWith("CC")) && (!databaseVersion.EndsWith("-2"))) return "CC10";

            LogService.LogError(string.Format("Unable to decode map, found: {0}", databaseVersion));
            return "Invalid database version";
        }


        /// <summary>
        /// Returns 0 when no port is set, and throws on an open error or a refusal. Otherwise it
        /// returns the configured port, also when the code matches none of the checks.
        /// </summary>
        private static byte ManualIntoDumpMode()
        {
          DllReturnCodes result;
          if (_comPort == null) return 0;

          result = CameraDriver.IntoDumpMode(_comPort.Value);
          if (CameraDriver.ReturnOpenComPortError(result))
          {
            throw new ApplicationException("Open com port error");
          }
          else if (CameraDriver.ReturnCanNotIntoDumpMode(result))
          {
            throw new ApplicationException("Can not into dump mode");
          }
          else if (CameraDriver.ReturnIntoDumpModeSuccessful(result))
          {
            return _comPort.Value;
          }

          return _comPort.Value;
        }


        /// <summary>
        /// Lets the driver find the port itself; the driver writes the found port number into the
        /// one-element array.
        /// </summary>
        private static byte AutoIntoDumpMode()
        {
            long[] comPort = new long[1];

            DllReturnCodes result = CameraDriver.AutoIntoDumpMode(comPort);
            if (CameraDriver.ReturnOpenComPortError(result))
            {
              throw new ApplicationException("Error open com port!");
            }
            else if (CameraDriver.ReturnCanNotIntoDumpMode(result))
            {
              throw new ApplicationException("Can not into dump mode");
            }

            // The number goes through its decimal text into a byte, so a value above 255 or below
            // 0 throws OverflowException, which AutoIntoDumpModeEx catches like any other failure.
            // A reported 0 comes back as 0, which the caller treats as not found.
            return byte.Parse(comPort[0].ToString());
        }


        /// <summary>
        /// Reads the version stored in a firmware file without entering dump mode itself. Error
        /// codes throw, the success code parses the text, and any other code returns -1.
        /// </summary>
        public static double ReadBinFileFWVersion(string firmwareFilePath)
        {
          byte[] firmwareVersion = new byte[64];

          DllReturnCodes result = CameraDriver.ReadBinFileFirmwareVersion(firmwareVersion,
                                                                          ASCIIEncoding.Default.GetBytes(firmwareFilePath + "\0"));

            if(CameraDriver.ReturnNotDumpMode(result))
            {
                throw new ApplicationException("Not in dump mode!");
            }
            else if(CameraDriver.ReturnPcNotEnoughMemory(result))
            {
                throw new ApplicationException("Not Enough Memory!");
            }
            else if(CameraDriver.ReturnErrorBinFilePath(result))
            {
                throw new ApplicationException("Bin File FirmwarePath!");
            }
            else if(CameraDriver.ReturnCanNotOpenBinFile(result))
            {
                throw new ApplicationException("Can not open bin file!");
            }
            else if (CameraDriver.ReturnBinFileSizeError(result))
            {
                throw new ApplicationException("Bin file size error!");
            }
            else if (CameraDriver.ReturnNotCorrectBinFile(result))
            {
                throw new ApplicationException("Not correct bin file!");
            }
            else if (CameraDriver.ReturnBinFileChecksumError(result))
            {
                throw new ApplicationException("Bin file checksum error");
            }
            else if (CameraDriver.ReturnReadBinfileFwVersionSuccessful(result))
            {
                // A newly constructed CultureInfo is writable, so the separator can be forced to a
                // point; "2.1" then parses as 2.1.
                CultureInfo provider = new CultureInfo("en-US");
                provider.NumberFormat.NumberDecimalSeparator = ".";
                return double.Parse(Encoding.ASCII.GetString(firmwareVersion).Trim(new char[] { '\0' }), provider);
            }
            return -1;
        }


        /// <summary>
        /// Tries the driver's auto-detection twice, and a non-zero port returns at once. A zero
        /// port is turned into an exception so that both kinds of failure take the same catch path.
        /// </summary>
        public static byte AutoIntoDumpModeEx()
        {
            byte comPort = 0;

            for (int i = 0; i < 2; i++)
            {
                try
                {
                    comPort = AutoIntoDumpMode();

                    if (comPort > 0) return comPort;
                    throw new ApplicationException("Can't find com port");
                }
                catch (Exception ex)
                {
                    // Each failure is written to the console with its attempt number, 0 or 1,
                    // before a 100 ms pause.
                    Console.WriteLine(string.Format("Trying {0}", i));
                    Console.WriteLine(ex.ToString());
                    Thread.Sleep(100);
                    // The result is not checked: a device that never went into dump mode may
                    // refuse to leave it, and the retry and the port scan must still run.
                    CameraDriver.ExitDumpMode();
                }
            }

            // Any non-zero port already returned from inside the loop, so after two failed
            // attempts comPort is 0 and the scan of ports 1 to 254 takes over; the scan throws if
            // no port answers.
            if (comPort < 1)
            {
                comPort = AutoSelectCom();
            }

            return comPort;

        }


        /// <summary>
        /// Uploads a firmware file. The not-in-dump-mode check stands alone and the remaining
        /// checks form one chain. Each error throws, the success code returns true and any other
        /// code returns false.
        /// </summary>
        public static bool UpdateFirmware(string path)
        {
            try
            {
                DllReturnCodes result = CameraDriver.UpgradeFirmware(IntoDumpMode(),
                                                                     ASCIIEncoding.Default.
                                                                         GetBytes(path + "\0"));

                if(CameraDriver.ReturnNotDumpMode(result))
                {
                    throw new ApplicationException("Camera not in dump mode. Please call dump mode first!");
                }
                if (CameraDriver.ReturnOpenComPortError(result))
                {
                    throw new ApplicationException("Error open com port!");
                }
                else if (CameraDriver.ReturnPcNotEnoughMemory(result))
                {
                    throw new ApplicationException("Not Enough Memory!");
                }
                else if (CameraDriver.ReturnErrorBinFilePath(result))
                {
                    throw new ApplicationException("Bin File FirmwarePath!");
                }
                else if (CameraDriver.ReturnCanNotOpenBinFile(result))
                {
                    throw new ApplicationException("Can not open bin file!");
                }
                else if (CameraDriver.ReturnBinFileSizeError(result))
                {
                    throw new ApplicationException("Bin file size error!");
                }
                else if (CameraDriver.ReturnNotCorrectBinFile(result))
                {
                    throw new ApplicationException("Not correct bin file!");
                }
                else if (CameraDriver.ReturnBinFileChecksumError(result))
                {
                    throw new ApplicationException("Bin file checksum error");
                }
                else if (CameraDriver.ReturnUpgradeFirmwareSuccessful(result))
                {
                    return true;
                }

                return false;
            }
            finally
            {
                ExitDumpMode();
            }
        }

        /// <summary>
        /// Works on the local file system only, not on the camera. A missing file does nothing, and
        /// any failure is logged and not rethrown, so callers get no signal of it.
        /// </summary>
        internal static void DeleteCameraDatabase(string filepath)
        {
            try
            {
                if (File.Exists(filepath))
                {
                    File.Delete(filepath);
                }
        }
            catch (Exception ex)
            {
                LogService.LogError(ex.ToString());
            }
        }
    }
}
