/*
 * Checks in the background whether a newer release of the application exists and tells the user.
 * UpdateCheck wraps the license id in a parameter object and starts a thread on DoUpdateCheck.
 * That thread posts the product name, version and license id, parses the reply and shows a message
 * box. Both methods swallow every exception, so the check never reports an error to its caller.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace RenvaNex
{
    public class MsUpdateCheckApi
    {
        /// <summary>
        /// Carries the license id across the thread start, since ParameterizedThreadStart passes a
        /// single object.
        /// </summary>
        private class PingParameter
        {
            public String licenseId;
        }

        public static void UpdateCheck(String licenseId = "")
        {
            try
            {
                PingParameter p = new PingParameter();
                p.licenseId = licenseId;
                // The thread is not marked as background, so it keeps the process alive until the
                // request and any message box have finished.
                Thread thread = new Thread(new ParameterizedThreadStart(DoUpdateCheck));
                thread.Start(p);
            }
            catch (Exception) { }

        }

        private static void DoUpdateCheck(Object parameter)
        {
            try {
                PingParameter p = (PingParameter)parameter;
                HttpWebRequest WebRequestObject = (HttpWebRequest)WebRequest.Create("https://api.updates.example/updatecheck/");
                WebRequestObject.ContentType = "application/octet-stream";
                WebRequestObject.Method = "POST";
                using (var streamWriter = new StreamWriter(WebRequestObject.GetRequestStream()))
                {
                    String jsonData = (new JavaScriptSerializer()).Serialize(new
                    {
                        appName = Application.ProductName,
                        appVersion = Application.ProductVersion,
                        licenseId = p.licenseId
                    });
                    // The JSON is deflate-compressed and then Base64-encoded, so the body written
                    // to the request is ASCII text.
                    var memoryStream = new MemoryStream();
                    var deflateStream = new DeflateStream(memoryStream, CompressionMode.Compress);
                    var streamWriter2 = new StreamWriter(deflateStream, Encoding.UTF8);
                    streamWriter2.Write(jsonData);
                    streamWriter2.Close();
                    // The deflate stream must be closed before ToArray so that its final block is
                    // flushed into the memory stream, and ToArray still works after the memory
                    // stream is closed.
                    deflateStream.Close();
                    var base64 = Convert.ToBase64String(memoryStream.ToArray());

                    streamWriter.Write(base64);
                }

                using (var streamReader = new StreamReader(WebRequestObject.GetResponse().GetResponseStream()))
                {
                    var result = streamReader.ReadToEnd();
                    // The reply is a version, optionally followed by a space and a download
                    // address. With a space, the text before the first space is the version and
                    // the rest is the address. Without one, the whole reply is the version and the
                    // address stays empty.
                    var versionString = result; 
                    var urlString = "";
                    if (result.Contains(' ')) { 
                        versionString = result.Substring(0, result.IndexOf(' ')); 
                        urlString = result.Substring(result.IndexOf(' ') + 1); 
                    } 
                    Version newVersion = new Version(versionString);
                    Version thisVersion = new Version(Application.ProductVersion);
                    if (newVersion > thisVersion)
                    {
                        Uri uri;
                        // A download is offered only for an absolute http or https address; for
                        // anything else, including an empty one, the user is only told that a new
                        // version exists.
                        if (Uri.TryCreate(urlString, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeHttp))
                        {
                            if (MessageBox.Show("A new version is available: " + newVersion + Environment.NewLine + "Installed: " + thisVersion + Environment.NewLine + Environment.NewLine + "Download the new version?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                            {
                                System.Diagnostics.Process.Start(uri.AbsoluteUri);
                            }
                        }
                        else
                        {
                            MessageBox.Show("A new version is available: " + newVersion + Environment.NewLine + "Installed: " + thisVersion, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            } catch (Exception) { }
        }
    }
}
