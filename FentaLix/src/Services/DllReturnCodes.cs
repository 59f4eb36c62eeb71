/*
 * Gives the return codes of CD_DL_DLL.dll the lower-case names that the ICameraDriver calls and
 * predicates use. Each value is copied from the constant of CdDlDll.InternalReturnCode with the
 * same meaning. The P/Invoke declarations such as WP_CD_DL_TEST_WAVE_FILE return this type
 * directly, so the integer the DLL hands back is read as one of these members. It lands on the
 * right member only while every value here equals the DLL's own number.
 */
namespace FentaLix.Services
{
    /// <summary>
    /// The codes of CD_DL_DLL.dll under the names the CdDlDll predicates use. Each value is taken
    /// from CdDlDll.InternalReturnCode, so the numbering stays the DLL's own.
    /// </summary>
    public enum DllReturnCodes
    {
        /// <summary>
        /// ReturnTestWaveSuccessful accepts this code and no other. Other calls report success
        /// through their own ..._successful members below.
        /// </summary>
        return_ok = CdDlDll.InternalReturnCode.return_ok,
        /// <summary>
        /// Member names may differ in case or spelling from the source names, as Error, 128K, FW
        /// and DB do here. Renaming a member changes the callers that use it, not the number the
        /// DLL returns.
        /// </summary>
        return_open_com_port_error = CdDlDll.InternalReturnCode.return_open_com_port_Error,
        return_can_not_into_dump_mode = CdDlDll.InternalReturnCode.return_can_not_into_dump_mode,
        return_pc_not_enough_memory = CdDlDll.InternalReturnCode.return_pc_not_enough_memory,
        return_device_not_report = CdDlDll.InternalReturnCode.return_device_not_report,
        return_uncompleted_wave_files = CdDlDll.InternalReturnCode.return_uncompleted_wave_files,
        return_file_size_over_128k_bytes = CdDlDll.InternalReturnCode.return_file_size_over_128K_bytes,
        /// <summary>
        /// This name alone lacks the return_ prefix, so search for it by this exact name.
        /// </summary>
        read_dll_version_successful = CdDlDll.InternalReturnCode.return_read_dll_version__successful,
        return_into_dump_mode_successful = CdDlDll.InternalReturnCode.return_into_dump_mode_successful,
        return_exit_dump_mode_successful = CdDlDll.InternalReturnCode.return_exit_dump_mode_successful,
        return_not_dump_mode = CdDlDll.InternalReturnCode.return_not_dump_mode,
        return_read_null_device_info = CdDlDll.InternalReturnCode.return_read_null_device_info,
        return_can_not_read_device_info = CdDlDll.InternalReturnCode.return_can_not_read_device_info,
        return_read_device_info_successful = CdDlDll.InternalReturnCode.return_read_device_info_successful,
        return_error_bin_file_path = CdDlDll.InternalReturnCode.return_error_bin_file_path,
        return_can_not_open_bin_file = CdDlDll.InternalReturnCode.return_can_not_open_bin_file,
        return_bin_file_size_error = CdDlDll.InternalReturnCode.return_bin_file_size_error,
        return_not_correct_bin_file = CdDlDll.InternalReturnCode.return_not_correct_bin_file,
        return_upgrade_firmware_successful = CdDlDll.InternalReturnCode.return_upgrade_firmware_successful,
        return_bin_file_checksum_error = CdDlDll.InternalReturnCode.return_bin_file_checksum_error,
        return_read_binfile_fw_version_successful = CdDlDll.InternalReturnCode.return_read_binfile_FW_version_successful,
        /// <summary>
        /// The spelling camea is the same one the ICameraDriver predicates
        /// ReturnUpdateCameaDbSuccessful and ReturnUpdateCameaWaveSuccessful use.
        /// </summary>
        return_update_camea_db_successful = CdDlDll.InternalReturnCode.return_update_camea_db_successful,
        return_db_file_over_size = CdDlDll.InternalReturnCode.return_DB_file_over_size,
        return_not_found_update_file = CdDlDll.InternalReturnCode.return_not_found_update_file,
        return_update_db_fail = CdDlDll.InternalReturnCode.return_update_db_fail,
        return_update_camea_wave_successful = CdDlDll.InternalReturnCode.return_update_camea_wave_successful,
        return_file_size_over_768K_bytes = CdDlDll.InternalReturnCode.return_file_size_over_768K_bytes,
        return_update_wave_fail = CdDlDll.InternalReturnCode.return_update_wave_fail
    }
}
