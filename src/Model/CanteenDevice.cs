/*
 * Holds one canteen device (description, address and type) and fetches a canteen's devices by
 * posting its canteenId to the local server's /canteen/device/list path through PostData.
 */
using Beeper.Help;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Beeper.Model
{
    public class CanteenDevice
    {
        public string Desc { get; set; }
        public string Ip { get; set; }
        public DeviceType DeviceType { get; set; }

        /// <summary>
        /// Lists one canteen's devices from its local server.
        /// </summary>
        public Task<List<CanteenDevice>> ListAllFromLocalAsync(string localServerIp, long canteenId)
        {
            var reqData = new PostData() { ActionParam = new Dictionary<string, string>() { { "canteenId", $"{canteenId}" } } };
            return reqData.SendAsync<List<CanteenDevice>>(localServerIp + "/canteen/device/list");
        }
    }
}
