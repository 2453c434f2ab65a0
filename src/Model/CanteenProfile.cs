using System.Collections.Generic;
using System.Configuration;
using System.Threading.Tasks;

namespace Beeper.Model
{
    public class CanteenProfile
    {
        public long Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// The URL of the canteen's local order server.
        /// </summary>
        public string LocalServerIp { get; set; }

        /// <summary>
        /// Lists the canteens from the host named by the appSettings key "host".
        /// </summary>
        public Task<List<CanteenProfile>> ListAllFromHostAsync()
        {
            var reqData = new PostData() { ActionParam = new Dictionary<string, string>() };
            return reqData.SendAsync<List<CanteenProfile>>(ConfigurationManager.AppSettings["host"] + "/canteen/profile/list");
        }
    }
}
