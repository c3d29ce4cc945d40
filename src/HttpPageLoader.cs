/*
 * Downloads a page with HTTP Basic credentials and a version-tagged user agent, and returns the
 * whole body as one string.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace dspcbLibList
{
    public class HttpPageLoader
    {
        public static string LoadHttpPageWithBasicAuthentication(string url, string username, string password, string LLver)
        {
            Uri uri = new Uri(url);
            // These ServicePointManager settings are process-wide, so they also apply to every
            // later web request in the program.
            ServicePointManager.Expect100Continue = true;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            WebRequest request = WebRequest.Create(uri);
            HttpWebRequest httpWebRequest = (HttpWebRequest)request;
            // If LLver is "2.1", the header becomes "LibraryLoaderV2.1".
            httpWebRequest.UserAgent = "LibraryLoaderV" + LLver;
            NetworkCredential netCred = new NetworkCredential(username, password);
            CredentialCache credentialCache = new CredentialCache();
            // The credentials are registered only for this exact URI and the "Basic" scheme.
            credentialCache.Add(uri, "Basic", netCred);
            httpWebRequest.PreAuthenticate = true;
            httpWebRequest.Credentials = credentialCache;
            // A non-success status throws WebException here, before the try, and it reaches the
            // caller.
            WebResponse response = request.GetResponse();
            try
            {
                Stream stream = response.GetResponseStream();
                // Decoded as UTF-8 (or as a byte order mark says), whatever charset the server declares.
                StreamReader sr = new StreamReader(stream, Encoding.UTF8);
                var responseText = sr.ReadToEnd();
                stream.Close();
                return responseText;
            }
            finally
            {
                // Closing the response also closes its stream, when reading it throws too.
                response.Close();
            }
        }
    }
}
