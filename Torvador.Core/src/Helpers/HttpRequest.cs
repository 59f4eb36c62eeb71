/*
 * Wraps WebRequest for simple HTTP calls: a raw byte download, a GET returning text, and JSON GET
 * and POST helpers built on it. GetHtml and PostJson both finish through DecodeResponse. It picks
 * a gzip or deflate decompressor from the Content-Encoding header and reads the body as UTF-8
 * text. Nothing here catches exceptions, so network errors and the WebException that GetResponse
 * raises for error statuses reach the caller.
 */
using Newtonsoft.Json.Linq;
using NLog;
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;

namespace Torvador.Core.Helpers
{
    public static class HttpRequest
    {
        private static readonly Logger Logger = LogManager.GetLogger(typeof(HttpRequest).FullName);


        /// <summary>
        /// Uses the default request settings and returns the body bytes as received, without
        /// decompressing them.
        /// </summary>
        public static byte[] GetBinaryHtml(string url)
        {
            var request = WebRequest.Create(url);
            using (var response = request.GetResponse())
            {
                if (response == null)
                {
                    throw new ApplicationException(string.Format("Response is null: {0}", url));
                }

                var stream = response.GetResponseStream();

                if (stream == null)
                {
                    throw new ApplicationException(string.Format("ResponseStream is null: {0}", url));
                }

                // The whole content is read, whatever its size.
                var content = new MemoryStream();
                stream.CopyTo(content);
                byte[] buffer = content.ToArray();

                response.Close();
                stream.Close();

                return buffer;
            }
        }

        public static string GetHtml(string url, string user = null, string password = null, int timeout = 5000)
        {
            // Only the part of the URL before '?' is logged, so query values such as passwords and
            // keys do not reach the log.
            Logger.Info("Starting GetHtml(url={0},user={1},password,timeout={2})", StripQuery(url), user, timeout);

            var request = (HttpWebRequest) WebRequest.Create(url);

            // A timeout of zero or less keeps the framework's default request timeout.
            if (timeout > 0)
            {
                request.Timeout = timeout;
            }

            // Credentials are set only when both user and password are given; either one alone is
            // ignored.
            if (!string.IsNullOrEmpty(user) && !string.IsNullOrEmpty(password))
            {
                request.Credentials = new NetworkCredential(user, password);
            }

            var result = DecodeResponse(request);

            Logger.Info("Result length={0}", result.Length);
            Logger.Info("Done GetHtml(url,user,password,timeout)");
            return (result);
        }

        public static JObject GetJson(Uri url, string user = null, string password = null)
        {
            return JObject.Parse(GetHtml(url.ToString(), user, password));
        }

        public static JObject PostJson(Uri url, JObject data)
        {
            var request = (HttpWebRequest) WebRequest.Create(url);
            // Turning off Expect100Continue sends the body with the headers instead of waiting for
            // a 100 Continue reply first.
            request.ServicePoint.Expect100Continue = false;
            request.ContentType = "application/json";
            request.Method = "POST";

            // Disposing the writer closes the request stream, which completes the body before
            // DecodeResponse asks for the response.
            using (var streamWriter = new StreamWriter(request.GetRequestStream()))
            {
                streamWriter.Write(data.ToString());
            }

            // A body that is not a JSON object makes JObject.Parse throw.
            return JObject.Parse(DecodeResponse(request));
        }

        private static string StripQuery(string url)
        {
            if (url == null)
            {
                return null;
            }

            var index = url.IndexOf('?');
            // For example "svc/Logon?user=x" becomes "svc/Logon", and a URL without '?' is
            // returned unchanged.
            return index < 0 ? url : url.Substring(0, index);
        }

        private static string DecodeResponse(HttpWebRequest request)
        {
            var response =  (HttpWebResponse) request.GetResponse();
            if (response != null)
            {
                var responseStream = response.GetResponseStream();

                if (responseStream == null)
                {
                    response.Close();
                    throw new ApplicationException(string.Format("ResponseStream is null: {0}", request.RequestUri));
                }

                // gzip is checked first; an empty or other encoding leaves the stream as it is.
                if (response.ContentEncoding.Contains("gzip"))
                {
                    responseStream = new GZipStream(responseStream, CompressionMode.Decompress);
                }
                else if (response.ContentEncoding.Contains("deflate"))
                {
                    responseStream = new DeflateStream(responseStream, CompressionMode.Decompress);
                }

                using (var streamReader = new StreamReader(responseStream, Encoding.UTF8))
                {
                    var result = streamReader.ReadToEnd();
                    responseStream.Close();

                    return result;
                }
            }
            // An empty string is returned only when GetResponse gives null.
            return "";
        }
    }
}
