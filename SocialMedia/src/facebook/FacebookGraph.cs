using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Script.Serialization;

namespace SocialMedia.platforms.facebook
{
    /// <summary>
    /// The Facebook Graph service that the popups talk to over HTTP.
    /// </summary>
    static class FacebookGraph
    {
        /// <summary>
        /// Address of the service, ending in '/'; set by FACEBOOK_GRAPH_URL.
        /// </summary>
        public static String url = Environment.GetEnvironmentVariable("FACEBOOK_GRAPH_URL") ?? "http://127.0.0.1:8765/";

        /// <summary>
        /// GETs path (with its query), or POSTs form to it, and answers the JSON reply; an error
        /// reply throws with the service's message.
        /// </summary>
        internal static Dictionary<string, object> call(string path, HttpContent form = null)
        {
            bool ok = false;
            string reply = Task.Run(async () => {
                using (var client = new HttpClient()) {
                    var response = form == null ? await client.GetAsync(url + path) : await client.PostAsync(url + path, form);
                    ok = response.IsSuccessStatusCode;
                    return await response.Content.ReadAsStringAsync();
                }
            }).Result;
            var answer = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(reply);
            if (!ok)
                throw new InvalidOperationException((string)((Dictionary<string, object>)answer["error"])["message"]);
            return answer;
        }
    }
}
