/*
 * Wraps the native CD_DL_DLL.dll camera download library behind ICameraDriver. Private P/Invoke
 * declarations bind each export, public methods forward their arguments unchanged and return the
 * raw DllReturnCodes result, and boolean predicates test that result against one named code, or
 * two in one case. The class holds no fields, so calls share no state here, and no call order is
 * enforced in this class. Paths, versions and names travel as byte arrays that the caller
 * allocates, and InternalReturnCode lists the library's numeric result codes.
 */
using System.Runtime.InteropServices;

namespace FentaLix.Services
{
    public partial class CdDlDll : ICameraDriver
    {
        /// <summary>
        /// Each extern's method name is the exact export name looked up in the DLL. SetLastError =
        /// true makes the runtime save the Win32 error after the call, so Marshal.GetLastWin32Error
        /// can read it. The result is marshaled straight into DllReturnCodes, so that enum's
        /// underlying type has to match the width the native function returns.
        /// </summary>
        [DllImport("CD_DL_DLL.dll", SetLastError = true)]
        private static extern DllReturnCodes WP_CD_DL_READ_DLL_VERSION(byte[] version);

        /// <summary>
        /// Unlike the other dump-mode calls, the port goes in as a long array rather than a byte,
        /// so the native side receives a pointer to 64-bit elements instead of a value.
        /// </summary>
        [DllImport("CD_DL_DLL.dll", SetLastError = true)]
        private static extern DllReturnCodes WP_CD_DL_AUTO_INTO_DUMP_MODE(long[] comPort);

        [DllImport("CD_DL_DLL.dll", SetLastError = true)]
        private static extern DllReturnCodes WP_CD_DL_EXIT_DUMP_MODE();

        /// <summary>
        /// The port is a single byte passed by value, so only port numbers 0 to 255 can be
        /// expressed.
        /// </summary>
        [DllImport("CD_DL_DLL.dll", SetLastError = true)]
        private static extern DllReturnCodes WP_CD_DL_INTO_DUMP_MODE(byte comPort);

        /// <summary>
        /// Both the version buffer and the file path are raw bytes, not strings, so the caller must
        /// encode the path itself, including any terminator the native side expects.
        /// </summary>
        [DllImport("CD_DL_DLL.dll", SetLastError = true)]
        private static extern DllReturnCodes WP_CD_DL_Read_BinFile_FW_Version(byte[] version, byte[] filepath);

        /// <summary>
        /// One long array and four byte buffers are passed in a single call. The parameter name
        /// datbaseVersion is kept as it stands, and the wrapper below reuses it.
        /// </summary>
        [DllImport("CD_DL_DLL.dll", SetLastError = true)]
        private static extern DllReturnCodes WP_CD_DL_READ_DEVICE_INFORMATION(byte comPort, long[] serialNumber, byte[] firmwareVersion, byte[] distributorName, byte[] datbaseVersion, byte[] moduleName);

        /// <summary>
        /// The wave file path is passed as raw bytes along with the port, the same shape as the
        /// camera database and firmware imports that follow.
        /// </summary>
        [DllImport("CD_DL_DLL.dll", SetLastError = true)]
        private static extern DllReturnCodes WP_CD_DL_UPDATE_WAVE_FILE(byte comPort, byte[] waveFilePath);

        [DllImport("CD_DL_DLL.dll", SetLastError = true)]
        private static extern DllReturnCodes WP_CD_DL_UPDATE_CAMERA_DB(byte comPort, byte[] file);

        [DllImport("CD_DL_DLL.dll", SetLastError = true)]
        private static extern DllReturnCodes WP_CD_DL_FW_UPGRADE(byte comPort, byte[] filepath);

        #region ICameraDriver Members
        /// <summary>
        /// None of the wrapper methods inspects or converts the result; the code is returned as the
        /// DLL gave it. Callers classify it with the Return* and Is* predicates further down.
        /// </summary>
        public DllReturnCodes ReadDllVersion(byte[] version)
        {
            return WP_CD_DL_READ_DLL_VERSION(version);
        }

        /// <summary>
        /// The array reference is handed to the native call as is, so whatever the DLL writes into
        /// its elements is what the caller sees afterward.
        /// </summary>
        public DllReturnCodes AutoIntoDumpMode(long[] comPort)
        {
            return WP_CD_DL_AUTO_INTO_DUMP_MODE(comPort);
        }

        public DllReturnCodes ExitDumpMode()
        {
            return WP_CD_DL_EXIT_DUMP_MODE();
        }

        public DllReturnCodes IntoDumpMode(byte comPort)
        {
            return WP_CD_DL_INTO_DUMP_MODE(comPort);
        }

        /// <summary>
        /// The version buffer comes first and the path second, in the same order the import
        /// declares them.
        /// </summary>
        public DllReturnCodes ReadBinFileFirmwareVersion(byte[] version, byte[] filepath)
        {
            return WP_CD_DL_Read_BinFile_FW_Version(version, filepath);
        }

        /// <summary>
        /// Despite its name, this calls the device-information export and passes through all of its
        /// parameters, the serial number buffer included.
        /// </summary>
        public DllReturnCodes ReadDatabaseVersion(byte comPort, long[] serialNumber, byte[] firmwareVersion, byte[] distributorName, byte[] datbaseVersion, byte[] moduleName)
        {
            return WP_CD_DL_READ_DEVICE_INFORMATION(comPort, serialNumber, firmwareVersion, distributorName, datbaseVersion, moduleName);
        }

        public DllReturnCodes UpdateWaveFile(byte comPort, byte[] waveFilePath)
        {
            return WP_CD_DL_UPDATE_WAVE_FILE(comPort, waveFilePath);
        }

        public DllReturnCodes UpdateCameraDatabase(byte comPort, byte[] file)
        {
            return WP_CD_DL_UPDATE_CAMERA_DB(comPort, file);
        }

        /// <summary>
        /// A thin pass-through like the others: it does not check the port or the path before
        /// calling into the DLL.
        /// </summary>
        public DllReturnCodes UpgradeFirmware(byte comPort, byte[] filepath)
        {
            return WP_CD_DL_FW_UPGRADE(comPort, filepath);
        }

        /// <summary>
        /// Each predicate is a plain equality test against one DllReturnCodes member, so any other
        /// value, including one with no named member, yields false.
        /// </summary>
        public bool IsReadDllVersionSuccess(DllReturnCodes result)
        {
            return DllReturnCodes.read_dll_version_successful == result;
        }

        public bool ReturnNotDumpMode(DllReturnCodes result)
        {
            return DllReturnCodes.return_not_dump_mode == result;
        }

        public bool ReturnPcNotEnoughMemory(DllReturnCodes result)
        {
            return DllReturnCodes.return_pc_not_enough_memory == result;
        }

        public bool ReturnErrorBinFilePath(DllReturnCodes result)
        {
            return DllReturnCodes.return_error_bin_file_path == result;
        }

        public bool ReturnCanNotOpenBinFile(DllReturnCodes result)
        {
            return DllReturnCodes.return_can_not_open_bin_file == result;
        }

        public bool ReturnBinFileSizeError(DllReturnCodes result)
        {
            return DllReturnCodes.return_bin_file_size_error == result;
        }

        public bool ReturnNotCorrectBinFile(DllReturnCodes result)
        {
            return DllReturnCodes.return_not_correct_bin_file == result;
        }

        public bool ReturnBinFileChecksumError(DllReturnCodes result)
        {
            return DllReturnCodes.return_bin_file_checksum_error == result;
        }

        public bool ReturnReadBinfileFwVersionSuccessful(DllReturnCodes result)
        {
            return DllReturnCodes.return_read_binfile_fw_version_successful == result;
        }

        public bool ReturnOpenComPortError(DllReturnCodes result)
        {
            return DllReturnCodes.return_open_com_port_error == result;
        }

        public bool ReturnUpgradeFirmwareSuccessful(DllReturnCodes result)
        {
            return DllReturnCodes.return_upgrade_firmware_successful == result;
        }

        /// <summary>
        /// This returns true for either of the two size codes. A result equal to
        /// return_file_size_over_128k_bytes gives true, and so does
        /// return_file_size_over_768K_bytes; every other code gives false.
        /// </summary>
        public bool ReturnFileSizeOver_1MBytes(DllReturnCodes result)
        {
            return DllReturnCodes.return_file_size_over_128k_bytes == result || DllReturnCodes.return_file_size_over_768K_bytes == result;
        }

        public bool ReturnUpdateWaveFail(DllReturnCodes result)
        {
            return DllReturnCodes.return_update_wave_fail == result;
        }

        public bool ReturnUncompletedWaveFiles(DllReturnCodes result)
        {
            return DllReturnCodes.return_uncompleted_wave_files == result;
        }

        /// <summary>
        /// The spelling camea in both the method and member names is kept as it stands; renaming
        /// one side alone would stop it compiling.
        /// </summary>
        public bool ReturnUpdateCameaWaveSuccessful(DllReturnCodes result)
        {
            return DllReturnCodes.return_update_camea_wave_successful == result;
        }

        public bool ReturnUpdateCameaDbSuccessful(DllReturnCodes result)
        {
            return DllReturnCodes.return_update_camea_db_successful == result;
        }

        public bool ReturnExitDumpModeSuccessful(DllReturnCodes result)
        {
            return DllReturnCodes.return_exit_dump_mode_successful == result;
        }

        public bool ReturnIntoDumpModeSuccessful(DllReturnCodes result)
        {
            return DllReturnCodes.return_into_dump_mode_successful == result;
        }

        /// <summary>
        /// Together with ReturnIntoDumpModeSuccessful, this lets a caller tell a failed entry into
        /// dump mode apart from a successful one. Any other code makes both predicates return
        /// false.
        /// </summary>
        public bool ReturnCanNotIntoDumpMode(DllReturnCodes result)
        {
            return DllReturnCodes.return_can_not_into_dump_mode == result;
        }

        /// <summary>
        /// ReturnReadNullSerialNumberInfo and ReturnReadNullDeviceInfo compare against the same
        /// code, return_read_null_device_info, so they give the same answer for any result.
        /// </summary>
        public bool ReturnReadNullSerialNumberInfo(DllReturnCodes result)
        {
            return DllReturnCodes.return_read_null_device_info == result;
        }

        /// <summary>
        /// The name says serial number, but the code compared is return_can_not_read_device_info.
        /// ReturnReadSerialNumberSuccessful below follows the same pattern with
        /// return_read_device_info_successful.
        /// </summary>
        public bool ReturnCanNotReadSerialNumberInfo(DllReturnCodes result)
        {
            return DllReturnCodes.return_can_not_read_device_info == result;
        }

        public bool ReturnReadSerialNumberSuccessful(DllReturnCodes result)
        {
            return DllReturnCodes.return_read_device_info_successful == result;
        }

        public bool ReturnNotFoundUpdateFile(DllReturnCodes result)
        {
            return DllReturnCodes.return_not_found_update_file == result;
        }

        /// <summary>
        /// This compares against return_db_file_over_size on DllReturnCodes, whose casing differs
        /// from return_DB_file_over_size in InternalReturnCode below.
        /// </summary>
        public bool ReturnDdFileOverSize(DllReturnCodes result)
        {
            return DllReturnCodes.return_db_file_over_size == result;
        }

        public bool ReturnReadNullDeviceInfo(DllReturnCodes result)
        {
            return DllReturnCodes.return_read_null_device_info == result;
        }

        public bool ReturnDeviceNotReport(DllReturnCodes result)
        {
            return DllReturnCodes.return_device_not_report == result;
        }

        public bool ReturnUpdateDbFail(DllReturnCodes result)
        {
            return DllReturnCodes.return_update_db_fail == result;
        }

        #endregion

        #region Return code returned by dll
        /// <summary>
        /// Return code of CD-DL-DLL
        /// </summary>
        public enum InternalReturnCode
        {
            // Definition of function return code
            return_error                                        = 0,
            /// <summary>
            /// Values are explicit and consecutive from 0 to 0x37, so a raw native code can be cast
            /// directly. For example, 0x18 becomes return_into_dump_mode_successful. Casting a
            /// number outside that range still succeeds in C#, but it produces a value with no
            /// name.
            /// </summary>
            return_ok                                           = 0x01,
            return_dump_db_successful                           = 0x02,
            return_open_com_port_Error                          = 0x03,
            return_can_not_into_dump_mode                       = 0x04,
            return_pc_not_enough_memory                         = 0x05,
            return_can_not_build_dump_file                      = 0x06,
            return_can_not_build_StorDB_file                    = 0x07,
            return_can_not_build_output_file                    = 0x08,
            return_can_not_open_dump_file                       = 0x09,
            return_can_not_open_storDB_file                     = 0x0A,
            return_can_not_open_output_file                     = 0x0B,
            return_device_not_report                            = 0x0C,
            return_erase_db_successful                          = 0x0D,
            return_setting_device_successful                    = 0x0E,
            return_setting_value_error                          = 0x0F,
            return_uncompleted_wave_files                       = 0x10,
            /// <summary>
            /// The 128K and 768K size limits are the two codes that ReturnFileSizeOver_1MBytes
            /// checks on DllReturnCodes, under names differing only in case.
            /// </summary>
            return_file_size_over_128K_bytes                    = 0x11,
            return_setting_fail                                 = 0x12,
            return_timeinterval_over_3600second_error           = 0x13,
            return_displacementinterval_over_3000meter_error    = 0x14,
            return_read_dll_version__successful                 = 0x15,
            return_read_setting_interval_successful             = 0x16,
            return_error_wave_file_path                         = 0x17,
            return_into_dump_mode_successful                    = 0x18,
            return_exit_dump_mode_successful                    = 0x19,
            return_not_dump_mode                                = 0x1A,
            /// <summary>
            /// The three device-information codes sit together at 0x1B to 0x1D: no data returned,
            /// read failed, and read succeeded.
            /// </summary>
            return_read_null_device_info                        = 0x1B,
            return_can_not_read_device_info                     = 0x1C,
            return_read_device_info_successful                  = 0x1D,
            return_log_min_speed_over_20_knot_error             = 0x1E,
            return_error_bin_file_path                          = 0x1F,
            return_can_not_open_bin_file                        = 0x20,
            return_bin_file_size_error                          = 0x21,
            return_not_correct_bin_file                         = 0x22,
            return_upgrade_firmware_successful                  = 0x23,
            return_bin_file_checksum_error                      = 0x24,
            return_read_binfile_FW_version_successful           = 0x25,
            return_read_gps_utc_time_invalid                    = 0x26,
            return_read_gps_utc_time_successful                 = 0x27,
            return_SN_value_is_Over                             = 0x28,
            return_setting_SN_successful                        = 0x29,
            return_cannot_modify_SN                             = 0x2A,
            return_user_point_data_errer                        = 0x2B,
            return_Into_Idle_Timer_over_rang_error              = 0x2C,
            return_read_memory_used_size_successful             = 0x2D,
            return_tag_mode_error                               = 0x2E,
            return_time_zone_error                              = 0x2F,
            return_read_memory_used_size_error                  = 0x30,
            return_update_camea_db_successful                   = 0x31,
            return_DB_file_over_size                            = 0x32,
            return_not_found_update_file                        = 0x33,
            return_update_db_fail                               = 0x34,
            return_update_camea_wave_successful                 = 0x35,
            /// <summary>
            /// This is the second of the two file-size codes; the 128K limit appears earlier, at
            /// 0x11.
            /// </summary>
            return_file_size_over_768K_bytes                    = 0x36,
            return_update_wave_fail                             = 0x37
        }
        #endregion
    }
}
