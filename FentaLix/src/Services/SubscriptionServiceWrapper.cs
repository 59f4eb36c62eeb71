/*
 * Fronts SubscriptionService with the same mock switch as the camera wrapper. With mocking on,
 * reads return Ok, empty text or an empty array, setters are ignored, and saves report success
 * without writing. The network calls sleep and return. Otherwise each member forwards to the
 * wrapped instance.
 */
namespace FentaLix.Services
{
    using System.Threading;

    public class SubscriptionServiceWrapper
    {
        private readonly SubscriptionService service;

        public SubscriptionServiceWrapper(string username, string password, string serienumber, string map)
        {
            // The real service is built even in mock mode; its constructor only stores the four
            // values.
            service = new SubscriptionService(username, password, serienumber, map);
        }
        public SubscriptionService.ErrorCode Errorcode
        {
            get
            {
                if (ServicesConfiguration.IsMockEnabled) return SubscriptionService.ErrorCode.Ok;

                return service.Errorcode;
            }
        }

        public string Map
        {
            get
            {
                // In mock mode Map reads as empty even after a set, since the set is dropped.
                if (ServicesConfiguration.IsMockEnabled) return string.Empty;

                return service.Map;
            }
            set
            {
                if (ServicesConfiguration.IsMockEnabled) return;

                service.Map = value;
            }
        }

        public byte[] MapData
        {
            get
            {
                // Mock map data is a new empty array on each read, never null.
                if (ServicesConfiguration.IsMockEnabled) return new byte[0];

                return service.MapData;
            }
            set
            {
                if (ServicesConfiguration.IsMockEnabled) return;

                service.MapData = value;
            }
        }

        public string MapLink
        {
            get
            {
                if (ServicesConfiguration.IsMockEnabled) return string.Empty;

                return service.MapLink;
            }
        }

        public double GetLatestFirmwareVersion(ModuleName moduleName)
        {
            if (ServicesConfiguration.IsMockEnabled)
            {
                Thread.Sleep(5000);
                // Mock latest firmware is 1, the value the mock camera update writes into its
                // version, so both sides compare equal after a mock update.
                return 1;
            }

            return service.GetLatestFirmwareVersion(moduleName);
        }

        public void ParseToSelf()
        {
            if (ServicesConfiguration.IsMockEnabled)
            {
                Thread.Sleep(3000);
                return;
            }

            service.ParseToSelf();
        }

        public bool SaveFirmware(string path, ModuleName moduleName)
        {
            if (ServicesConfiguration.IsMockEnabled) return true;

            return service.SaveFirmware(path, moduleName);
        }

        internal bool SaveMap(string filename)
        {
            // Reports success without creating the file.
            if (ServicesConfiguration.IsMockEnabled) return true;

            return service.SaveMap(filename);
        }
    }
}
