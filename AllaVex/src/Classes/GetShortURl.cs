/*
 * Asks a URL-shortening web service, through RestSharp, for a short form of a link and returns it.
 * On any failure it falls back to the original link, so callers always get a usable link. The long
 * URL is escaped into the query string, and the JSON reply is read into ShortResponse with
 * Newtonsoft.Json.
 */
using LorveVik;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Net;
using System.Web;

namespace AllaVex.Classes
{
    public class GetShortURl
    {
        public static string GetShortUrl(string longUrl)
        {
            try
            {
                var client = new RestClient("https://brly.ir/api.php?signature=YOUR_SHORTENER_SIGNATURE&url=" + Uri.EscapeDataString(longUrl) + "&format=json&action=shorturl");
                var request = new RestRequest(Method.POST);
                request.AddHeader("Content-Type", "application/json");

                // These ServicePointManager settings are process-wide, so they also apply to every
                // later HTTP connection in the application.
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                IRestResponse response = client.Execute(request);
                if (response.IsSuccessful)
                {
                    ShortResponse res = JsonConvert.DeserializeObject<ShortResponse>(response.Content);
                    // Both fields must match. Otherwise the status pair is logged and the long URL
                    // is returned.
                    if (res.status == "success" && res.statusCode == "200")
                        return res.shorturl;
                    else
                        Application_Log.Write_To_LogFile("GetShortUrl", "Error in GetShortUrl.", "res.status:" + res.status + " - res.statusCode:" + res.statusCode, "0", "");
                }
                else
                    Application_Log.Write_To_LogFile("GetShortUrl", "Error in GetShortUrl.", "response.IsSuccessful:false", "0", "");
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Exception in GetShortUrl.", ex.StackTrace, "0", "");
            }
            return longUrl;
        }
    }
}
