/*
 * Starts the web program once for the test class as an xUnit class fixture, then checks the login,
 * logout and version endpoints over HTTP. Site launches start.sh in its own session on two free
 * loopback ports and polls until the version page answers. It then inserts account-set and user
 * rows keyed by a random Code; Dispose deletes those rows and signals the whole process group. The
 * tests share this one site and read raw responses, because the client neither follows redirects
 * nor stores cookies.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Tests
{
    /// <summary>The web program started the README's way, on free loopback ports.</summary>
    public sealed class Site : IDisposable
    {
        private readonly Process process;
        public readonly HttpClient Client;
        /// <summary>
        /// Random per fixture, so the seeded rows don't clash with existing ones and Dispose
        /// deletes only its own. The second user's id is X plus the same six characters, so both
        /// ids are seven characters long.
        /// </summary>
        public readonly string Code = "W" + Guid.NewGuid().ToString("N").Substring(0, 6);

        private static int FreePort()
        {
            // Binding to port 0 makes the OS pick an unused port, and the listener is stopped so
            // the site can take it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public Site()
        {
            int port = FreePort();
            // setsid runs bash start.sh as leader of a new session and process group whose id is
            // process.Id. Dispose relies on this to stop every process the script starts.
            ProcessStartInfo start = new ProcessStartInfo("setsid", "bash start.sh") { WorkingDirectory = Databases.Root, UseShellExecute = false };
            // PORT is the HTTP port that Client targets; FASTCGI_PORT gets a second free port.
            start.EnvironmentVariables["PORT"] = port.ToString();
            start.EnvironmentVariables["FASTCGI_PORT"] = FreePort().ToString();
            process = Process.Start(start);
            // Redirects are not followed, so tests see 302 and Location. No cookie container is
            // used, so each request goes without cookies and Set-Cookie stays readable.
            Client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = false }) { BaseAddress = new Uri("http://127.0.0.1:" + port), Timeout = TimeSpan.FromSeconds(120) };
            // Polls once a second until the version page returns 200. Connection failures are
            // swallowed while i is below 120; after that the exception escapes and the fixture
            // fails.
            for (int i = 0; ; i++)
            {
                try
                {
                    if (Client.GetAsync("/Login/GetVersion?name=Demo001").Result.StatusCode == HttpStatusCode.OK) break;
                }
                catch (AggregateException) when (i < 120)
                {
                }
                Thread.Sleep(1000);
            }
            // The second account set has a non-empty Virtual and must not appear on the login
            // page. The second user's 90-character password is used in W2 to compare ticket sizes.
            SiteSql("INSERT INTO Belrator_ZT (ZTCode, ZTName, EditionName, SqlDatatBase, State, Virtual) VALUES ('" + Code + "', '" + Code + "set', 'FZNetII64', 'Demo001', '0', ''), ('" + Code + "v', '" + Code + "virtual', 'FZNetII64', 'Demo001', '0', 'elsewhere')",
                "INSERT INTO Belrator_User (LoginID, LoginName, PassWord, SysType, Deleted, IsStop) VALUES ('" + Code + "', '" + Code + "', 'secret', '1', 0, 0), ('X" + Code.Substring(1) + "', 'X" + Code.Substring(1) + "', '" + new string('p', 90) + "', '1', 0, 0)");
        }

        /// <summary>Runs T-SQL on the site's system database and on its Demo001.</summary>
        private static void SiteSql(string system, string demo)
        {
            // Both databases are in the site's WLTGJ/App_Data, so DataDirectory points there for
            // these two calls and is then set back to Databases.Folder.
            AppDomain.CurrentDomain.SetData("DataDirectory", System.IO.Path.Combine(Databases.Root, "WLTGJ", "App_Data"));
            Databases.Sql("RalmevelSystemData", system);
            Databases.Sql("Demo001", demo);
            AppDomain.CurrentDomain.SetData("DataDirectory", Databases.Folder);
        }

        public HttpResponseMessage Get(string url)
        {
            return Client.GetAsync(url).Result;
        }

        public void Dispose()
        {
            SiteSql("DELETE FROM Belrator_ZT WHERE ZTCode IN ('" + Code + "', '" + Code + "v')", "DELETE FROM Belrator_User WHERE LoginID IN ('" + Code + "', 'X" + Code.Substring(1) + "')");
            // A negative pid after -- makes kill send SIGTERM to the whole process group created
            // by setsid; the script then gets up to 10 seconds to exit.
            Process.Start("kill", "-TERM -- -" + process.Id).WaitForExit();
            process.WaitForExit(10000);
        }
    }

    /// <summary>
    /// One Site is built before the first test in this class and disposed after the last, so all
    /// tests share one server and one Code.
    /// </summary>
    public class WebJobsTests : IClassFixture<Site>
    {
        private readonly Site site;

        public WebJobsTests(Site site)
        {
            this.site = site;
        }

        private static string Cookie(HttpResponseMessage response)
        {
            // Keeps only the forms-authentication cookies, picked by name prefix and joined with
            // newlines; an empty string means no such cookie was set.
            return response.Headers.TryGetValues("Set-Cookie", out var values) ? string.Join("\n", values.Where(v => v.StartsWith(".MONOAUTH") || v.StartsWith(".ASPXAUTH"))) : "";
        }

        [Fact]
        public void W1_login_page_shows_version_and_only_the_plain_account_sets()
        {
            // The login page lists only account sets whose Virtual is empty.
            string page = site.Get("/").Content.ReadAsStringAsync().Result;
            Assert.Contains("v7.6~2020-12-01", page);
            Assert.Contains(site.Code + "set", page);
            Assert.DoesNotContain(site.Code + "virtual", page);
            Assert.Contains("<form", page);
        }

        [Fact]
        public void W2_app_login_answers_code_0_with_a_cookie_and_code_1_for_a_wrong_password()
        {
            HttpResponseMessage right = site.Get("/Login/GetLogin?zt=&ztcode=" + site.Code + "&username=" + site.Code + "&password=secret");
            Assert.Contains("\"Code\":0", right.Content.ReadAsStringAsync().Result);
            Assert.Contains("登录成功", right.Content.ReadAsStringAsync().Result);
            Assert.NotEqual("", Cookie(right));
            HttpResponseMessage wrong = site.Get("/Login/GetLogin?zt=&ztcode=" + site.Code + "&username=" + site.Code + "&password=nope");
            Assert.Contains("\"Code\":1", wrong.Content.ReadAsStringAsync().Result);
            Assert.Equal("", Cookie(wrong));
            // the ticket holds no password: a 90-character one makes it no longer than "secret" does
            HttpResponseMessage longer = site.Get("/Login/GetLogin?zt=&ztcode=" + site.Code + "&username=X" + site.Code.Substring(1) + "&password=" + new string('p', 90));
            // Both login ids are seven characters, so the password is the only input whose size
            // differs.
            Assert.Equal(Cookie(right).Length, Cookie(longer).Length);
            // FormsAuthen with an empty pwd must not issue a cookie.
            Assert.Equal("", Cookie(site.Get("/Login/FormsAuthen?id=" + site.Code + "&name=" + site.Code + "&editionName=FZNetII64&dBName=Demo001&ztcode=" + site.Code + "&pwd=&systype=1")));
        }

        [Fact]
        public void W3_ipad_login_redirects_to_the_view_or_back_to_the_login_page()
        {
            HttpResponseMessage right = site.Get("/IPAD/Login?ZtCode=" + site.Code + "&LoginName=" + site.Code + "&PassWord=secret&ViewUrl=Report");
            Assert.Equal(HttpStatusCode.Found, right.StatusCode);
            // After a successful login, ViewUrl is appended to /IPAD/ to form the redirect target.
            Assert.Equal("/IPAD/Report", right.Headers.Location.OriginalString);
            Assert.NotEqual("", Cookie(right));
            HttpResponseMessage wrong = site.Get("/IPAD/Login?ZtCode=" + site.Code + "&LoginName=" + site.Code + "&PassWord=x&ViewUrl=Report");
            // A wrong password redirects back to the login page without a cookie.
            Assert.Equal("/", wrong.Headers.Location.OriginalString);
            Assert.Equal("", Cookie(wrong));
            Assert.Equal("", Cookie(site.Get("/IPAD/FormsAuthen?id=" + site.Code + "&name=" + site.Code + "&editionName=FZNetII64&dBName=Demo001&ztcode=" + site.Code + "&pwd=&systype=1")));
        }

        [Fact]
        public void W4_version_of_a_database()
        {
            Assert.Equal("当前版本号：v7.6~FZNetII64", site.Get("/Login/GetVersion?name=Demo001").Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void W5_logout_expires_the_cookie_and_redirects()
        {
            HttpResponseMessage response = site.Get("/Login/Cancellation");
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            Assert.Equal("/", response.Headers.Location.OriginalString);
            // The newline join from Cookie is split apart again, and the last auth cookie must
            // carry expires=.
            Assert.Contains("expires=", Cookie(response).Split('\n').Last());
        }
    }
}
