using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;
using static DEP2GMA_Converter.Tests.ProgramRun;

namespace DEP2GMA_Converter.Tests
{
    /// <summary>The update check at the start against the update-server replacement (stubs/update_server.py).</summary>
    public class UpdateCheckTests
    {
        /// <summary>Routes the program's fixed address to the replacement's HTTP port.</summary>
        public class ToStandIn : IWebRequestCreate
        {
            public string Port;

            public WebRequest Create(Uri uri)
            {
                return WebRequest.CreateDefault(new Uri("http://127.0.0.1:" + Port + uri.PathAndQuery));
            }
        }

        [Fact]
        public void Start_SendsNameAndVersionAndOffersANewerVersion()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string port = ((IPEndPoint)free.LocalEndpoint).Port.ToString();
            free.Stop();
            using (StandIn server = new StandIn("update_server.py", "--port " + port + " --app \"DEP2GMA Converter\" 9.9.9.9 https://downloads.example/dep2gma"))
            {
                Start(run =>
                {
                    run.WaitFor(() => run.StartBoxes.Concat(run.Boxes).Any(b => b.StartsWith("A new version is available: 9.9.9.9")));
                    Assert.Contains("Download the new version?", run.StartBoxes.Concat(run.Boxes).Last());
                }, run => WebRequest.RegisterPrefix("https://api.updates.example/", new ToStandIn { Port = run.Args[0] }), port);
                // This is asserted after the run, against what the server printed, and the
                // licenseId value is not checked.
                Assert.Contains("update check: appName=DEP2GMA Converter appVersion=1.0.0.0 licenseId=", server.Output);
            }
        }
    }
}
