using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Beeper.Model
{
    /// <summary>
    /// The body of every server request.
    /// </summary>
    public class PostData
    {
        public Dictionary<string, string> ActionParam { get; set; }

        /// <summary>
        /// Posts this request to url and returns the Content of the answer; HTTP errors surface
        /// through EnsureSuccessStatusCode and a null answer throws.
        /// </summary>
        public async Task<T> SendAsync<T>(string url)
        {
            using HttpClient httpClient = new HttpClient();
            using var request = new HttpRequestMessage(HttpMethod.Post, url);
            request.Content = new StringContent(JsonConvert.SerializeObject(this), null, "application/json");
            using var response = await httpClient.SendAsync(request);
            response.EnsureSuccessStatusCode();
            var result = JsonConvert.DeserializeObject<RepsonseData<T>>(await response.Content.ReadAsStringAsync());
            if (result == null)
            {
                throw new Exception("Return  Null");
            }
            return result.Content;
        }
    }
}
