/*
 * Runs a loopback HttpListener that requires Basic authentication, lets HttpPageLoader fetch one
 * page from it, and checks both the body returned and what the server received.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace dspcbLibList.Tests
{
    public class HttpPageLoaderTests
    {
        [Fact]
        public async Task LoadsPageWithBasicAuthenticationAndUserAgent()
        {
            // Binding port 0 makes the OS pick a free port; stopping the listener releases it for
            // HttpListener.
            var portFinder = new TcpListener(IPAddress.Loopback, 0);
            portFinder.Start();
            int port = ((IPEndPoint)portFinder.LocalEndpoint).Port;
            portFinder.Stop();
            var listener = new HttpListener { AuthenticationSchemes = AuthenticationSchemes.Basic };
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            // Serves exactly one request on another thread, because the loader call below returns
            // only once the page has been read.
            var served = Task.Run(() =>
            {
                HttpListenerContext context = listener.GetContext();
                var identity = (HttpListenerBasicIdentity)context.User.Identity;
                byte[] page = Encoding.UTF8.GetBytes("library list page");
                context.Response.OutputStream.Write(page, 0, page.Length);
                context.Response.Close();
                return identity.Name + ":" + identity.Password + ":" + context.Request.UserAgent;
            });

            string text = HttpPageLoader.LoadHttpPageWithBasicAuthentication("http://127.0.0.1:" + port + "/libs", "user", "secret", "2.1");

            Assert.Equal("library list page", text);
            // With version "2.1" the expected user agent is "LibraryLoaderV2.1".
            Assert.Equal("user:secret:LibraryLoaderV2.1", await served);
            listener.Stop();
        }
    }
}
