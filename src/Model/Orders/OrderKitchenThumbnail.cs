/*
 * Holds a kitchen order summary read from a canteen server and calls that server over HTTP. Each
 * method posts a PostData body with an ActionParam dictionary as JSON to host plus a fixed path,
 * checks the status code, and unwraps the Content of a RepsonseData envelope. WaitingCalledOrders
 * returns a list of these summaries sorted by update timestamp, while DoneAfterPrinted and
 * OrderCalled send one order id and return the server's integer. The methods read no instance
 * state, so any instance can call them.
 */
using Beeper.Help;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace Beeper.Model.Orders
{
    public class OrderKitchenThumbnail
    {
        /// <summary>
        /// Items starts as an empty list, so JSON with no items field still leaves a list that can
        /// be iterated.
        /// </summary>
        public OrderKitchenThumbnail()
        {
            Items = new List<OrderItem>();
        }
        public long Id { get; set; }
        public int SerialNumber { get; set; }
        public DateTime KitchenDateTime { get; set; }
        /// <summary>
        /// Written as the member name, such as "TakeAway", rather than its number.
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public OrderType OrderType { get; set; }
        public string CallNum { get; set; }

        public long LastUpdateTimeStamp { get; set; }
        public List<OrderItem> Items { get; set; }
        public string PriceLabel { get; set; }

        public bool Printed { get; set; }
        public async Task<List<OrderKitchenThumbnail>> WaitingCalledOrders(string host)
        {
            try
            {
                using HttpClient httpClient = new HttpClient();
                // The path is appended to host as is, so host should have no trailing slash; this
                // request sends an empty ActionParam.
                using var request = new HttpRequestMessage(HttpMethod.Post, host + "/canteen/order/list/watingCalled");
                var reqData = new PostData() { ActionParam = new Dictionary<string, string>() };
                var content = new StringContent(JsonConvert.SerializeObject(reqData), null, "application/json");
                request.Content = content;
                using var response = await httpClient.SendAsync(request);
                // A non-success status throws HttpRequestException before the body is read.
                response.EnsureSuccessStatusCode();
                RepsonseData<List<OrderKitchenThumbnail>> result = JsonConvert.DeserializeObject<RepsonseData<List<OrderKitchenThumbnail>>>(await response.Content.ReadAsStringAsync());
                if (result != null)
                {
                    // Sorts ascending, so the order updated longest ago comes first: timestamps
                    // 30, 10, 20 come back as 10, 20, 30.
                    return result.Content.OrderBy(one => one.LastUpdateTimeStamp).ToList();
                }
                else
                {
                    throw new Exception("Return  Null");
                }

            }
            catch (Exception)
            {

                // Rethrows unchanged, so HTTP, status and JSON errors and the null-result
                // exception reach the caller with their original stack trace.
                throw;
            }

        }
        public async Task<int> DoneAfterPrinted(string host, long orderId)
        {
            try
            {
                using HttpClient httpClient = new HttpClient();
                using var request = new HttpRequestMessage(HttpMethod.Post, host + "/canteen/order/modify/printed");
                // This endpoint takes the id under the key "id", while OrderCalled uses "orderId";
                // orderId 42 is sent as the string "42".
                var reqData = new PostData() { ActionParam = new Dictionary<string, string>() { { "id", $"{orderId}" } } };
                var content = new StringContent(JsonConvert.SerializeObject(reqData), null, "application/json");
                request.Content = content;
                using var response = await httpClient.SendAsync(request);
                response.EnsureSuccessStatusCode();
                RepsonseData<int> result = JsonConvert.DeserializeObject<RepsonseData<int>>(await response.Content.ReadAsStringAsync());
                if (result != null)
                {
                    return result.Content;
                }
                else
                {
                    throw new Exception("Return  Null");
                }

            }
            catch (Exception)
            {

                throw;
            }


        }

        public async Task<int> OrderCalled(long orderId, string host)
        {
            try
            {
                using HttpClient httpClient = new HttpClient();
                using var request = new HttpRequestMessage(HttpMethod.Post, host + "/canteen/order/modify/called");
                // The parameter order here is id first and host second, the reverse of
                // DoneAfterPrinted, so callers must not swap the arguments.
                var reqData = new PostData() { ActionParam = new Dictionary<string, string>() { { "orderId", $"{orderId}" } } };
                var content = new StringContent(JsonConvert.SerializeObject(reqData), null, "application/json");
                request.Content = content;
                using var response = await httpClient.SendAsync(request);
                response.EnsureSuccessStatusCode();
                RepsonseData<int> result = JsonConvert.DeserializeObject<RepsonseData<int>>(await response.Content.ReadAsStringAsync());
                if (result != null)
                {
                    return result.Content;
                }
                else
                {
                    throw new Exception("Return  Null");
                }

            }
            catch (Exception)
            {

                throw;
            }


        }
    }
}
