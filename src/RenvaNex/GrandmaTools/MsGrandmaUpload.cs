/*
 * Gets a console address and transfer mode from the user, writes files onto the console and drives
 * it remotely. ConsoleInputDialog returns the address and a mode index. UploadFileToConsole places
 * a file under the console's data tree over FTP (mode 0) or SFTP (mode 1). SendCommandToConsole
 * logs in over a plain TCP text session and types lines with fixed pauses. ExecuteRemoteMacro ties
 * these together: it builds a macro XML from the commands, uploads it and then sends the lines
 * that import and start it, so the upload has to finish before the import line is sent.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Net;
using Renci.SshNet;
using System.Net.Sockets;
using System.Threading;
using System.Net.NetworkInformation;
using System.Web.Script.Serialization;
using System.IO.Compression;
using static RenvaNex.Tools;

namespace RenvaNex.GrandmaTools
{
    public class MsGrandmaUpload
    {
        /// <summary>
        /// Shows the address field with a two-entry mode list, and the chosen index comes back in
        /// mode, so 0 selects FTP and 1 selects SFTP in UploadFileToConsole. The address is checked
        /// after the dialog closes whatever its result, so a cancelled dialog holding unparsable
        /// text still throws.
        /// </summary>
        public static DialogResult ConsoleInputDialog(ref String input, ref Int32 mode, String title = "Console IP? (OnPC not supported!)")
        {
            DialogResult result = Tools.ShowTextInputAndSelectDialog(title, new string[] {"grandMA2 console", "grandMA3 console Mode2" }, ref input, ref mode);
            IPAddress a;
            if (!IPAddress.TryParse(input, out a))
            {
                throw new Exception("Invalid console address: " + input);
            }
            // local onpc check 
            foreach (NetworkInterface item in NetworkInterface.GetAllNetworkInterfaces())
            {
                // Only interfaces that are up are inspected, and only their IPv4 addresses,
                // compared as strings against the typed text, so a match needs the text to equal
                // the address's standard dotted form.
                if (item.OperationalStatus != OperationalStatus.Up)
                {
                    continue;
                }
                foreach (UnicastIPAddressInformation unicastAddress in item.GetIPProperties().UnicastAddresses)
                {
                    if (unicastAddress.Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        if (input == unicastAddress.Address.ToString())
                        {
                            throw new Exception("OnPC not supported. Don't use local IP adresses.");
                        }
                    }
                }
            }
            return result;
        }

        // folderName = 'macros' fileName = 'test.xml' OR folderName = 'show' fileName = '.show/test/shows/test.show/test.shows' OR ...
        public static void UploadFileToConsole(String consoleIp, String folderName, String fileName, String data, Int32 mode = 0)
        {
            // Example: folderName "macros" and fileName "a.xml" give /actual/gma2/macros/a.xml,
            // which is appended to the host for FTP and used directly as the SFTP path.
            String path = String.Format(@"/{0}/gma2/{1}/{2}", "actual", folderName, fileName);
            // A mode other than 0 or 1 matches no case, so nothing is sent and no error is raised.
            switch (mode)
            {
                case 0:
                    using (WebClient client = new WebClient())
                    {
                        client.Credentials = new NetworkCredential("data", "data");
                        // The data is ASCII-encoded, so any character outside ASCII arrives as a
                        // question mark.
                        client.UploadData(String.Format(@"ftp://{0}{1}", consoleIp, path), WebRequestMethods.Ftp.UploadFile, System.Text.Encoding.ASCII.GetBytes(data));
                        client.Dispose();
                    }
                    break;
                case 1: 
                    using (var client = new SftpClient(new ConnectionInfo(consoleIp, "data", new PasswordAuthenticationMethod("data", "data"))))
                    {
                        // Connect throws on network or login failure, and the using block still
                        // disposes the client.
                        client.Connect();
                        client.WriteAllText(path, data);
                        client.Disconnect();
                        client.Dispose();
                    }
                    break;
            }
        }

        public static void SendCommandToConsole(String consoleIp, String[] commands)
        {
            // Telnet example:
            // Login administrator admin
            // Store Macro "test99" ; SelectDrive 1
            // Import "test96" At Macro "test99" /nc /o
            using (var client = new System.Net.Sockets.TcpClient())
            {
                // Port 30000 carries the console's text command session. Nothing is ever read
                // back, so a rejected login or command goes unnoticed by this method.
                client.Connect(consoleIp, 30000);
                var stream = client.GetStream();
                // Fixed 500 ms pauses follow the connect, the login and every command, so three
                // commands take at least 2.5 seconds.
                Thread.Sleep(500);
                var login = @"Login administrator admin";
                stream.Write(System.Text.Encoding.ASCII.GetBytes(login + Environment.NewLine), 0, System.Text.Encoding.ASCII.GetBytes(login + Environment.NewLine).Length);
                Thread.Sleep(500);
                foreach(String cmd0 in commands) {
                    // A null entry is sent as an empty line rather than skipped.
                    String cmd = cmd0 ?? "";
                    stream.Write(System.Text.Encoding.ASCII.GetBytes(cmd + Environment.NewLine), 0, System.Text.Encoding.ASCII.GetBytes(cmd + Environment.NewLine).Length);
                    Thread.Sleep(500);
                }
                stream.Close();
                client.Close();
            }
        }

        public static void ExecuteRemoteMacro(String consoleIp, String[] commands, Int32 consoleMode = 0)
        {
            Int32 cnt = 0;
            // Example: a product named "My Tool" gives "mytool-remotecommands", which names the
            // XML file, the stored macro and the self-delete line.
            var macroName = Application.ProductName.ToLower().Replace(" ", "") + "-remotecommands";
            // create macro file
            String macroXml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>";
            macroXml += "<MA xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns=\"http://schemas.malighting.de/grandma2/xml/MA\" xsi:schemaLocation=\"http://schemas.malighting.de/grandma2/xml/MA http://schemas.malighting.de/grandma2/xml/3.1.0/MA.xsd\" major_vers=\"3\" minor_vers=\"1\" stream_vers=\"0\">";
            cnt = 0;
            macroXml += String.Format("<Macro index=\"0\" name=\"{0}\">", macroName);
            macroXml += String.Format("<InfoItems><Info>Created with {0} - (c) Jane Example - www.lighttools.example</Info></InfoItems>", Application.ProductName);
            // Each command becomes one macro line, indexed from 0 with a 0.01 second delay, and
            // its text is placed into the XML as given.
            foreach (var cmd in commands)
            {
                macroXml += String.Format(@"<Macroline index=""{0}"" delay=""0.01""><text>{1}</text></Macroline>", cnt, cmd);
                cnt += 1;
            }
            macroXml += String.Format("<Macroline index=\"{0}\" delay=\"0.01\"><text>Delete Macro \"{1}\" /noconfirm</text></Macroline>", cnt, macroName);
            cnt += 1;
            macroXml += "</Macro>";
            // Once the XML is closed it is uploaded to the macros folder, then a macro slot is
            // stored, the file is imported over it with overwrite, and RemoteCommand addressed to
            // the console's own IP starts it.
            macroXml += "</MA>";
            // upload command macro
            UploadFileToConsole(consoleIp, "macros", macroName + ".xml", macroXml, consoleMode);
            // import + execute remote macro
            SendCommandToConsole(consoleIp, new String[] {
                "Store Macro \"" + macroName + "\" ; SelectDrive 1",
                "Import \"" + macroName + ".xml\" At Macro \"" + macroName + "\" /nc /o",
                "RemoteCommand " + consoleIp + " \"Macro " + macroName + "\"" 
            });

        }
    }
}
