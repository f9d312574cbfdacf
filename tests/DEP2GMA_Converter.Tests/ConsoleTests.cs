/*
 * Tests Send To Console against a Python script that acts as the console and writes what it
 * receives into a temporary folder. Each test drives the program through ProgramRun.Start. Dialog
 * answers are queued in the order the dialogs open, and the test then reads the uploaded files
 * under actual/gma2 and the command lines in commands.log. The fixture starts the script once for
 * all tests in the class. The constructor empties both places before each test, so one test's
 * uploads never count in another's assertions.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using RenvaNex.GrandmaTools;
using Xunit;
using static DEP2GMA_Converter.Tests.ProgramRun;

namespace DEP2GMA_Converter.Tests
{
    /// <summary>Send To Console against the console stand-in (stubs/console_standin.py).</summary>
    public class ConsoleTests : IClassFixture<ConsoleTests.Console>
    {
        /// <summary>
        /// xUnit creates this fixture once per test class, so the script keeps running across all
        /// three tests and is killed by StandIn.Dispose at the end.
        /// </summary>
        public class Console : StandIn
        {
            /// <summary>
            /// Static so the fixture constructor and every test see the same folder, which is
            /// passed to the script as its argument.
            /// </summary>
            public static readonly string Disk = JobTests.TempFolder();
            public Console() : base("console_standin.py", Disk) { }
        }

        /// <summary>
        /// xUnit builds a new test class instance for every test, so this cleanup runs before each
        /// one and the later Empty and Length checks see only that test's output.
        /// </summary>
        public ConsoleTests()
        {
            foreach (string file in Directory.GetFiles(Console.Disk + "/actual", "*", SearchOption.AllDirectories))
                File.Delete(file);
            File.WriteAllText(Console.Disk + "/commands.log", "");
        }

        [Fact]
        public void SendToConsole_UploadsTheFilesAndImportsTheMacros()
        {
            Start(run =>
            {
                run.Load(JobTests.Csv);
                // The first queued answer fills the address dialog with mode 0, and the second
                // fills the macro start number dialog with 5.
                run.Answers.Enqueue(Fill("127.0.0.1", 0));
                run.Answers.Enqueue(Fill("5"));
                run.Click("btnToConsole_Click");
                Assert.Equal("Export finished!", Assert.Single(run.Boxes));
                string disk = run.Args[0] + "/actual/gma2/", log = run.Args[0] + "/commands.log";
                Assert.Contains("name=\"Spot\"", File.ReadAllText(disk + "fixture_layers/DEP2GMA-LAYER-1.xml"));
                Assert.Contains("name=\"Wash\"", File.ReadAllText(disk + "fixture_layers/DEP2GMA-LAYER-2.xml"));
                string macros = File.ReadAllText(disk + "macros/DEP2GMA.xml");
                Assert.Contains("<text>Import \"DEP2GMA-LAYER-2\" At 1</text>", macros);
                Assert.DoesNotContain("Import from drive?", macros);
                Assert.Contains("<text>Import \"DEP2GMA.xml\" At Macro 5</text>", File.ReadAllText(disk + "macros/dep2gmaconverter-remotecommands.xml"));
                // The commands reach the log from another process, so the test waits until all
                // four lines are there: login, storing the helper macro, importing it, and the
                // remote call that runs it.
                run.WaitFor(() => File.ReadAllLines(log).Length == 4);
                Assert.Equal(new[] {
                    "Login administrator admin",
                    "Store Macro \"dep2gmaconverter-remotecommands\" ; SelectDrive 1",
                    "Import \"dep2gmaconverter-remotecommands.xml\" At Macro \"dep2gmaconverter-remotecommands\" /nc /o",
                    "RemoteCommand 127.0.0.1 \"Macro dep2gmaconverter-remotecommands\"" }, File.ReadAllLines(log));
                // Reload reads what the run saved, so this proves the address, mode and macro
                // number were stored after a successful send.
                Settings.Reload();
                Assert.Equal("127.0.0.1 0 5", Settings["mainConsoleIp"] + " " + Settings["mainConsoleMode"] + " " + Settings["mainConsoleMacro"]);
            }, null, Console.Disk);
        }

        [Fact]
        public void GrandMA3Mode_UploadsOverSftp()
        {
            // Calls the upload directly with a last argument of 1, and expects the file to land in
            // the same actual/gma2 tree as the other uploads.
            MsGrandmaUpload.UploadFileToConsole("127.0.0.1", "fixture_layers", "sftp.xml", "<MA />", 1);
            Assert.Equal("<MA />", File.ReadAllText(Console.Disk + "/actual/gma2/fixture_layers/sftp.xml"));
        }

        [Fact]
        public void SendToConsole_RefusesBadAddressesAndMacroNumbers()
        {
            Start(run =>
            {
                // Finds an IPv4 address of this machine on an interface that is up, which the
                // dialog has to refuse as a local address.
                string address = NetworkInterface.GetAllNetworkInterfaces().Where(n => n.OperationalStatus == OperationalStatus.Up)
                    .SelectMany(n => n.GetIPProperties().UnicastAddresses).First(a => a.Address.AddressFamily == AddressFamily.InterNetwork).Address.ToString();
                int mode = 0;
                // Both a host name and the local address must make the dialog throw, each with its
                // own message. Nothing is sent while that happens.
                foreach (string refused in new[] { "console.local", address })
                {
                    string input = "";
                    run.Answers.Enqueue(Fill(refused, 0));
                    Exception e = Assert.Throws<Exception>(() => MsGrandmaUpload.ConsoleInputDialog(ref input, ref mode));
                    Assert.Equal(refused == address ? "OnPC not supported. Don't use local IP adresses." : "Invalid console address: console.local", e.Message);
                }
                // This click comes before any CSV is loaded, so it gives the first box. The later
                // answer "five" gives the second box.
                run.Click("btnToConsole_Click");
                run.Load(JobTests.Csv);
                run.Answers.Enqueue(Fill("127.0.0.1", 0));
                run.Answers.Enqueue(Fill("five"));
                run.Click("btnToConsole_Click");
                Assert.Equal(new[] { "Load CSV data first!", "Only numbers allowed for the macro start number." }, run.Boxes);
                // Neither refusal leaves an uploaded file or a logged command behind.
                Assert.Empty(Directory.GetFiles(run.Args[0] + "/actual", "*", SearchOption.AllDirectories));
                Assert.Empty(File.ReadAllText(run.Args[0] + "/commands.log"));
            }, null, Console.Disk);
        }
    }
}
