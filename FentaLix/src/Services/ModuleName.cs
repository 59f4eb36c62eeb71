namespace FentaLix.Services
{
    /// <summary>
    /// Module of the device. The names go into firmware URLs and the firmware XPath through
    /// ToString(), so they must match the names the download server uses.
    /// </summary>
    public enum ModuleName
    {
        AG3,
        CD101,
        MTK,
        EMPTY_DB
    }
}
