/*
 * Starts a Python script from the stubs folder, found by walking up from the test binaries, and
 * collects each line it prints. The constructor returns only once the first line has arrived, so a
 * test never talks to a script that is not ready yet. Dispose kills the process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace DEP2GMA_Converter.Tests
{
    /// <summary>Runs a stand-in of stubs/ with Debian's python3 until the test class is done.</summary>
    public class StandIn : IDisposable
    {
        /// <summary>
        /// The output handler runs on another thread, so every access to this list takes a lock on
        /// it.
        /// </summary>
        public readonly List<string> Output = new List<string>();
        private readonly Process process;

        public StandIn(string script, string arguments)
        {
            string stubs = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(stubs, "stubs")))
                stubs = Path.GetDirectoryName(stubs);
            // -u turns off Python's output buffering, so the ready line arrives right away and is
            // not held in a buffer.
            process = new Process { StartInfo = new ProcessStartInfo("/usr/bin/python3", "-u " + Path.Combine(stubs, "stubs", script) + " " + arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true } };
            process.OutputDataReceived += (s, e) => { lock (Output) Output.Add(e.Data); };
            // Its log goes to standard error, which is read so that it never blocks.
            process.ErrorDataReceived += (s, e) => { };
            process.Start();
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            // Polls every 50 ms and fails if 20 seconds pass or the script exits before it prints
            // its first line.
            for (DateTime end = DateTime.Now.AddSeconds(20); Output.FirstOrDefault() == null; System.Threading.Thread.Sleep(50))
                if (DateTime.Now > end || process.HasExited)
                    throw new Exception(script + " did not start");
        }

        public void Dispose()
        {
            process.Kill();
        }
    }
}
