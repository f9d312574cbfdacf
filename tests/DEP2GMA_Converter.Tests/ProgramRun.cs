using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DEP2GMA_Converter.Tests
{
    /// <summary>
    /// Starts Program.Main in an AppDomain of its own, as a user's start does: the program is the
    /// entry assembly with its own config, product name and version. The body runs on frmMain
    /// once the window shows; settings start from their defaults. Dialogs the program opens are
    /// answered from Answers in order, message boxes are recorded in Boxes (StartBoxes for those
    /// of the start) and closed.
    /// </summary>
    public class ProgramRun : MarshalByRefObject
    {
        public const BindingFlags AnyInstance = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        public static readonly string Exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DEP2GMA_Converter.exe");
        // The settings of the test runs go to a folder of their own.
        public static readonly string SettingsHome = Path.Combine(Path.GetTempPath(), "dep2gma-tests-settings");

        public List<string> Boxes = new List<string>(), StartBoxes;
        public readonly Queue<Action<Form>> Answers = new Queue<Action<Form>>();
        public string[] Args;
        public frmMain Main;
        private readonly Dictionary<Form, int> seen = new Dictionary<Form, int>();

        public static void Start(Action<ProgramRun> body, Action<ProgramRun> beforeMain = null, params string[] args)
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", SettingsHome);
            AppDomain domain = AppDomain.CreateDomain("DEP2GMA_Converter", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = Exe + ".config" });
            ProgramRun run = (ProgramRun)domain.CreateInstanceAndUnwrap(typeof(ProgramRun).Assembly.FullName, typeof(ProgramRun).FullName);
            string failure = run.Execute(body, beforeMain, args);
            Assert.True(failure == null, failure);
        }

        private string Execute(Action<ProgramRun> body, Action<ProgramRun> beforeMain, string[] args)
        {
            string failure = "frmMain did not show";
            Args = args;
            beforeMain?.Invoke(this);
            // Mono fires no timer while its own Tick runs, so the dialogs get a timer of their own.
            System.Windows.Forms.Timer answering = new System.Windows.Forms.Timer { Interval = 100 }, starting = new System.Windows.Forms.Timer { Interval = 100 };
            answering.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form is frmMain || form is frmHelp || !form.Visible)
                        continue;
                    int ticks;
                    seen.TryGetValue(form, out ticks);
                    seen[form] = ++ticks;
                    // Mono loads a dialog when its window shows, a tick after it became visible.
                    if (ticks != 2)
                        continue;
                    // frmSettings is shown again as the same form.
                    form.VisibleChanged += (s2, e2) => { if (!form.Visible) seen.Remove(form); };
                    try { Answer(form); }
                    catch (Exception ex) { Boxes.Add("answer failed: " + ex); }
                }
            };
            starting.Tick += (s, e) =>
            {
                // The body starts once Load has ended, with no box open any more.
                Main = Application.OpenForms.OfType<frmMain>().FirstOrDefault();
                if (Main == null || Application.OpenForms.Cast<Form>().Any(f => f != Main && f.Visible))
                    return;
                starting.Stop();
                StartBoxes = Boxes;
                Boxes = new List<string>();
                try
                {
                    ApplicationSettingsBase settings = Settings;
                    foreach (SettingsProperty p in settings.Properties)
                        if (p.Name != "appVersion")
                            settings[p.Name] = TypeDescriptor.GetConverter(p.PropertyType).ConvertFromInvariantString((string)p.DefaultValue);
                    body(this);
                    failure = null;
                }
                catch (Exception ex) { failure = ex.ToString(); }
                Main.Close();
            };
            answering.Start();
            starting.Start();
            try { AppDomain.CurrentDomain.ExecuteAssembly(Exe); }
            catch (Exception ex) { failure = ex.ToString(); }
            answering.Stop();
            return failure;
        }

        private void Answer(Form form)
        {
            if (form.GetType().Name == "MessageBoxForm")
            {
                Boxes.Add((string)form.GetType().GetField("msgbox_text", AnyInstance).GetValue(form));
                // The update check shows its box from a thread of its own.
                form.BeginInvoke((Action)form.Close);
            }
            else if (Answers.Count > 0)
                Answers.Dequeue()(form);
            else
            {
                Boxes.Add("unexpected dialog: " + form.Text);
                form.Close();
            }
        }

        #region Helpers for the bodies

        public static ApplicationSettingsBase Settings
        {
            get { return (ApplicationSettingsBase)typeof(frmMain).Assembly.GetType("DEP2GMA_Converter.Properties.Settings").GetProperty("Default").GetValue(null); }
        }

        public static object Get(object target, string field)
        {
            return target.GetType().GetField(field, AnyInstance).GetValue(target);
        }

        public object Call(string method, params object[] args)
        {
            try { return typeof(frmMain).GetMethod(method, AnyInstance).Invoke(Main, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        public void Click(string handler)
        {
            Call(handler, Main, EventArgs.Empty);
        }

        public void WaitFor(Func<bool> condition)
        {
            for (DateTime end = DateTime.Now.AddSeconds(15); !condition(); Thread.Sleep(20))
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
            }
        }

        /// <summary>Writes the lines to a new CSV file and loads it as "Load Depence2/R3 CSV" does.</summary>
        public string Load(params string[] lines)
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            File.WriteAllLines(file, lines);
            Answers.Enqueue(Choose(file));
            Click("btnLoadCSV_Click");
            return file;
        }

        /// <summary>Picks a file in an open file dialog or a folder in a folder dialog.</summary>
        public static Action<Form> Choose(string path)
        {
            return form =>
            {
                object dialog = Get(form, "owner");
                if (dialog is FolderBrowserDialog)
                {
                    ((FolderBrowserDialog)dialog).SelectedPath = path;
                    form.DialogResult = DialogResult.OK;
                }
                else
                {
                    ((Control)typeof(FileDialog).GetField("fileNameComboBox", AnyInstance).GetValue(dialog)).Text = path;
                    Press(form, "Open");
                }
            };
        }

        /// <summary>Fills the text box (and the list) of an input dialog and presses OK.</summary>
        public static Action<Form> Fill(string text, int selection = -1)
        {
            return form =>
            {
                form.Controls.OfType<TextBox>().Single().Text = text;
                foreach (ComboBox list in form.Controls.OfType<ComboBox>())
                    list.SelectedIndex = selection;
                Press(form, "&OK");
            };
        }

        public static void Press(Control form, string text)
        {
            form.Controls.OfType<Button>().First(b => b.Text == text || b.Name == text).PerformClick();
        }

        #endregion
    }
}
