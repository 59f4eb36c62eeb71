/*
 * Declares the calls CruiceControlService makes on the device driver, plus one-code predicates on
 * their results. Each call takes a port number or caller-owned arrays and returns the raw
 * DllReturnCodes value without judging it. The caller then asks one or more predicates about that
 * same value to choose its branch. In CdDlDll, ReturnTestWaveSuccessful is such a predicate: a
 * plain equality test against return_ok.
 */
namespace FentaLix.Services
{
    /// <summary>
    /// The calls CruiceControlService makes on the device driver: each call returns the DLL's raw
    /// code, and the Return... predicates tell what it means.
    /// </summary>
    public interface ICameraDriver
    {
        DllReturnCodes ReadDllVersion(byte[] version);
        /// <summary>
        /// Takes a port array instead of a port. This is the call that lets the auto-select button
        /// find the device with no port chosen.
        /// </summary>
        DllReturnCodes AutoIntoDumpMode(long[] comPort);
        DllReturnCodes ExitDumpMode();
        /// <summary>
        /// Unlike ExitDumpMode, this call is given the port to use.
        /// </summary>
        DllReturnCodes IntoDumpMode(byte comPort);
        DllReturnCodes ReadBinFileFirmwareVersion(byte[] version, byte[] filepath);
        /// <summary>
        /// This one call fills every field ReadFromGps shows. The map is worked out afterwards from
        /// the database version, module and distributor, as DeviceTests checks.
        /// </summary>
        DllReturnCodes ReadDatabaseVersion(byte comPort, long[] serialNumber, byte[] firmwareVersion, byte[] distributorName, byte[] datbaseVersion, byte[] moduleName);
        /// <summary>
        /// File paths travel as byte arrays, so the caller encodes a path string into bytes before
        /// the call.
        /// </summary>
        DllReturnCodes UpdateWaveFile(byte comPort, byte[] waveFilePath);
        DllReturnCodes UpdateCameraDatabase(byte comPort, byte[] file);
        DllReturnCodes UpgradeFirmware(byte comPort, byte[] filepath);
        /// <summary>
        /// The device must already be in dump mode on this port, as CdDlDll.TestWaveFile states.
        /// </summary>
        DllReturnCodes TestWaveFile(byte comPort);

        bool IsReadDllVersionSuccess(DllReturnCodes result);
        bool ReturnNotDumpMode(DllReturnCodes result);
        bool ReturnPcNotEnoughMemory(DllReturnCodes result);
        bool ReturnErrorBinFilePath(DllReturnCodes result);
        bool ReturnCanNotOpenBinFile(DllReturnCodes result);
        bool ReturnBinFileSizeError(DllReturnCodes result);
        bool ReturnNotCorrectBinFile(DllReturnCodes result);
        bool ReturnBinFileChecksumError(DllReturnCodes result);
        bool ReturnReadBinfileFwVersionSuccessful(DllReturnCodes result);
        bool ReturnOpenComPortError(DllReturnCodes result);
        bool ReturnUpgradeFirmwareSuccessful(DllReturnCodes result);
        bool ReturnFileSizeOver_1MBytes(DllReturnCodes result);
        bool ReturnUpdateWaveFail(DllReturnCodes result);
        bool ReturnUncompletedWaveFiles(DllReturnCodes result);
        bool ReturnUpdateCameaWaveSuccessful(DllReturnCodes result);
        bool ReturnUpdateCameaDbSuccessful(DllReturnCodes result);
        bool ReturnExitDumpModeSuccessful(DllReturnCodes result);
        bool ReturnIntoDumpModeSuccessful(DllReturnCodes result);
        bool ReturnCanNotIntoDumpMode(DllReturnCodes result);
        bool ReturnReadNullSerialNumberInfo(DllReturnCodes result);
        bool ReturnCanNotReadSerialNumberInfo(DllReturnCodes result);
        bool ReturnReadSerialNumberSuccessful(DllReturnCodes result);
        bool ReturnNotFoundUpdateFile(DllReturnCodes result);
        bool ReturnDdFileOverSize(DllReturnCodes result);
        bool ReturnReadNullDeviceInfo(DllReturnCodes result);
        bool ReturnDeviceNotReport(DllReturnCodes result);
        bool ReturnUpdateDbFail(DllReturnCodes result);
        bool ReturnTestWaveSuccessful(DllReturnCodes result);
    }
}
