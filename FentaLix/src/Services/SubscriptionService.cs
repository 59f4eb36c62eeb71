/*
 * Talks to a remote subscription service over HTTP. ParseToSelf must run first: it fetches an XML
 * reply for the stored serial number, map and credentials and sets Errorcode and MapLink. MapData
 * then downloads the map from MapLink on first read, and SaveMap writes it to disk. Firmware
 * images are downloaded per module and cached in the instance, and the latest published version is
 * read from a separate XML list.
 */
using System;
using System.Globalization;
using System.Xml;
using Torvador.Core.Helpers;
using Torvador.Core.Logging;
using System.IO;

namespace FentaLix.Services
{
  public class SubscriptionService
  {
    const string _Url = "http://members.example/api/Service/simple?serienumber={0}&map={1}&username={2}&password={3}";
    const string _FirmwareversionUrl = "http://downloads.example/firmware/firmware.xml";
    const string _FirmwareUrl = "http://downloads.example/firmware//{0}";

    /// <summary>
    /// Null means the map has not been downloaded yet; _Firmware holds the image for the module in
    /// _FirmwareModule only.
    /// </summary>
    private byte[] _MapData;
    private byte[] _Firmware;
    private ModuleName _FirmwareModule;

    public enum ErrorCode
    {
      Ok = 0,
      WrongUsernameOrPassword = 1,
      WrongMap = 2,
      SubscriptionExpired = 3,
    }

        #region Properties

    public ErrorCode Errorcode { get; set; }

    public string MapLink { get; set; }

    public string Serienumber { get; set; }

    public string Map { get; set; }

    public string Username { get; set; }

    public string Password { get; set; }

    public SubscriptionService(string username, string password, string serienumber, string map)
    {
      Username = username;
      Password = password;
      Serienumber = serienumber;
      Map = map;
    }

    public string Url
    {
      get
      {
        // Fills in serial number, map, username and password, in that order, on each read.
        return string.Format(_Url, Serienumber, Map, Username, Password);
      }
    }

    public byte[] MapData
    {
      get
      {
        // Download map.
        if (_MapData == null)
        {
          // The ticks value makes each first download's URL differ from earlier ones. Setting
          // MapData to null forces a new download on the next read.
          _MapData = HttpRequest.GetBinaryHtml(string.Format("{0}?ts={1}", MapLink, DateTime.Now.Ticks));
        }

        return _MapData;
      }
      set
      {
        _MapData = value;
      }
    }

    private static string FirmwareUrl(ModuleName moduleName)
    {
      switch (moduleName)
      {
        case ModuleName.AG3:
          return string.Format(_FirmwareUrl, "AG3.Bin");
        case ModuleName.CD101:
          return string.Format(_FirmwareUrl, "CD101.Bin");
        case ModuleName.MTK:
          return string.Format(_FirmwareUrl, "MTK.Bin");
        default:
          // EMPTY_DB has no firmware file and lands here.
          throw new ApplicationException(String.Format("Unknown modulename {0}", moduleName));
      }
    }

    private byte[] Firmware(ModuleName moduleName)
    {
      // Download firmware, again when another module asks.
      if (_Firmware == null || _FirmwareModule != moduleName)
      {
        // Asking for AG3 after MTK replaces the cached MTK image, so only one module's firmware is
        // held at a time.
        _Firmware = HttpRequest.GetBinaryHtml(FirmwareUrl(moduleName));
        _FirmwareModule = moduleName;
      }
      return _Firmware;
    }

    public void ParseToSelf()
    {
      // Download HTML.
      XmlDocument xmlDoc = new XmlDocument();
      // With no resolver the parser does not fetch external DTDs or entities referenced in the
      // reply.
      xmlDoc.XmlResolver = null;
      string contents = HttpRequest.GetHtml(Url, null, null, 5000);
      xmlDoc.LoadXml(contents);

      // The number is cast to ErrorCode without a range check, so a value like 7 stays 7. A
      // missing element makes SelectSingleNode return null, and reading InnerText then throws.
      Errorcode = (ErrorCode)int.Parse(xmlDoc.SelectSingleNode("/message/errorcode").InnerText);
      // An empty maplink overrides the server's code with WrongMap, unless the requested map is
      // "X", which keeps the server's code.
      MapLink = xmlDoc.SelectSingleNode("/message/maplink").InnerText;

      // Special case where it's possible that no map was found.
      if (MapLink == "" && Map != "X") Errorcode = ErrorCode.WrongMap;
    }
    #endregion

        internal bool SaveMap(string filename)
        {
            try
            {
                // MapData is read twice here, and the second read uses the cached array; download
                // and write errors are logged and give false.
                using (FileStream writer = File.Create(filename))
                {
                    writer.Write(MapData, 0, MapData.Length);
                    writer.Flush();
                    writer.Close();
                }
                return true;
            }
            catch (Exception ex)
            {
                LogService.LogError(ex.ToString());
                return false;
            }
        }

    public double GetLatestFirmwareVersion(ModuleName moduleName)
    {
      CultureInfo provider = CultureInfo.CreateSpecificCulture("en");

      // Download HTML.
      XmlDocument xmlDoc = new XmlDocument();
      xmlDoc.XmlResolver = null;
      string contents = HttpRequest.GetHtml(_FirmwareversionUrl, null, null, 5000);
      xmlDoc.LoadXml(contents);

      // The XPath picks the version entry whose moduleName attribute equals the enum name, so
      // ModuleName.MTK selects [@moduleName='MTK']; no match makes the read throw.
      return double.Parse(xmlDoc.SelectSingleNode(String.Format("/firmware/version[@moduleName='{0}']", moduleName.ToString())).InnerText, provider);
    }

    public bool SaveFirmware(string path, ModuleName moduleName)
    {
      FileStream writer=null;
      try
      {
        // The file is created before the download, so a failed download leaves an empty file at
        // path and returns false.
        writer = File.Create(path);
        byte[] fw = Firmware(moduleName);
        writer.Write(fw, 0, fw.Length);
        return true;
      }
      catch (Exception ex)
      {
        LogService.LogError(ex.ToString());
        return false;
      }
      finally
      {
          if (writer != null)
          {
          writer.Flush();
          writer.Close();
          }
      }
    }

  }
}
