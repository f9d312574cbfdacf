/*
 * Runs each job a user can start, through the real Program.Main: startup with the disclaimer and
 * saved settings, loading a CSV into the grid, editing the grid, the settings dialog, exporting
 * files, the help window and the status bar links. Queued Answers reply to dialogs as they open,
 * and Boxes collects the message boxes shown. Private controls and handlers are reached by name
 * with Get, Call and Click. Csv, Table and TempFolder are shared with the other test classes.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;
using static DEP2GMA_Converter.Tests.ProgramRun;

namespace DEP2GMA_Converter.Tests
{
    /// <summary>One test for each job of the program, run through Program.Main.</summary>
    public class JobTests
    {
        /// <summary>
        /// Gives two fixture types with IDs in the order 3, 1, 2 and one Wash row with an empty ID.
        /// It also holds an exponent value and a decimal DMX address, so sorting, the ID filter and
        /// number parsing are all exercised.
        /// </summary>
        public static readonly string[] Csv = {
            "Fixture ID;Name;DMX Line;DMX Address;X Pos;Y Pos;Z Pos;X Rotation;Y Rotation;Z Rotation",
            "3;Spot;1;1;250.5;100;0;0;90;0",
            "1;Spot;1;17;-100;2.5E-05;300;0;0;0",
            "2;Wash;2;1.5;0;0;0;10;0;0",
            ";Wash;2;20;0;0;0;0;0;0" };

        /// <summary>
        /// Reads a table out of the main form's private DataSet: "CSV" holds the parsed rows and
        /// "Settings" holds one row per fixture type.
        /// </summary>
        public static DataTable Table(ProgramRun run, string name)
        {
            return ((DataSet)Get(run.Main, "dsMain")).Tables[name];
        }

        /// <summary>
        /// A GUID name gives every caller a fresh empty folder. The returned full path is used both
        /// as an export target and as the folder the console script writes into.
        /// </summary>
        public static string TempFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        }

        [Fact]
        public void Start_OpensTheWindowShowsTheDisclaimerOnceAndKeepsSettings()
        {
            // Removing the saved settings makes this a first start, which is when the disclaimer
            // appears.
            if (Directory.Exists(SettingsHome))
                Directory.Delete(SettingsHome, true);
            Start(run =>
            {
                Assert.Equal("DEP2GMA Converter", run.Main.Text);
                Assert.Equal("Version 1.0.0.0", ((StatusStrip)Get(run.Main, "sstMain")).Items["toolStripStatusLabelVersion"].Text);
                Assert.Equal(16, run.Main.Icon.Width);
                // StartBoxes holds the boxes shown during startup, and here there must be exactly
                // one, the disclaimer.
                Assert.StartsWith("THE SOFTWARE IS PROVIDED \"AS IS\"", Assert.Single(run.StartBoxes));
                // Stored with the version: the defaults stay as they are.
                Settings.Reload();
                Assert.Equal("1", Settings["mainConsoleMacro"]);
                // Not saved here: closing the window saves it.
                Settings["mainConsoleIp"] = "192.0.2.10";
            });
            // A second start on the same saved settings shows no disclaimer, and the address set
            // before closing is read back.
            Start(run =>
            {
                Assert.Empty(run.StartBoxes);
                // Each run starts from the defaults in memory; Reload reads what was saved.
                Settings.Reload();
                Assert.Equal("192.0.2.10", Settings["mainConsoleIp"]);
            });
        }

        [Fact]
        public void LoadCsv_FillsOneGridRowPerFixtureType()
        {
            Start(run =>
            {
                run.Load(Csv);
                DataGridView grid = (DataGridView)Get(run.Main, "dgvSettings");
                Assert.Equal(2, grid.Rows.Count);
                // The columns run name, count, ID range, four flags, fixture type and group name.
                // Spot has IDs 3 and 1, so its range is "1..3". Wash's empty ID counts as 0, so
                // its range is "0..2".
                Assert.Equal(new object[] { "Spot", (short)2, "1..3", true, true, (short)1, true, true, "Spot" }, Table(run, "Settings").Rows[0].ItemArray);
                Assert.Equal(new object[] { "Wash", (short)2, "0..2", true, true, (short)1, true, true, "Wash" }, Table(run, "Settings").Rows[1].ItemArray);
                // An ID that is not a whole number counts as 0, as an empty one does.
                run.Load(Csv.Append("2.5;Wash;3;1;0;0;0;0;0;0").ToArray());
                // The extra Wash row raises the count to 3, but its ID 2.5 counts as 0, so the
                // range stays "0..2".
                Assert.Equal(new object[] { "Wash", (short)3, "0..2" }, Table(run, "Settings").Rows[1].ItemArray.Take(3));
                Assert.Empty(run.Boxes);
            });
        }

        [Fact]
        public void EditGrid_ChecksAndFixtureTypeRules()
        {
            Start(run =>
            {
                run.Load(Csv);
                DataGridView grid = (DataGridView)Get(run.Main, "dgvSettings");
                // Moving CurrentCell first makes the checkbox cell the one being changed.
                grid.CurrentCell = grid.Rows[0].Cells["DoGroups"];
                grid.CurrentCell.Value = false;
                grid.CurrentCell = grid.Rows[0].Cells["FixtureType"];
                grid.BeginEdit(true);
                // Any type other than 1 brings up the recommendation box, yet EndEdit still
                // succeeds and the value is kept.
                grid.EditingControl.Text = "7";
                Assert.True(grid.EndEdit());
                Assert.StartsWith("It is recommended to use \"Dimmer\"", Assert.Single(run.Boxes));
                // Leaving the row commits the edits to the Settings table, which the next two
                // checks read.
                grid.CurrentCell = grid.Rows[1].Cells[0];
                Assert.Equal(false, Table(run, "Settings").Rows[0]["DoGroups"]);
                Assert.Equal((short)7, Table(run, "Settings").Rows[0]["FixtureType"]);
                // Mono's grid turns letters down before CellValidating, so the handler is called
                // as the grid calls it.
                var e = (DataGridViewCellValidatingEventArgs)Activator.CreateInstance(typeof(DataGridViewCellValidatingEventArgs), AnyInstance, null, new object[] { grid.Columns["FixtureType"].Index, 0, "Dimmer" }, null);
                // Validating a text value must set Cancel, which keeps the cell in edit, and add a
                // second box with the numbers-only message.
                run.Call("dgvSettings_CellValidating", grid, e);
                Assert.True(e.Cancel);
                Assert.Equal("Only numbers allowed in field 'Fixture Type'.", run.Boxes.Last());
                Assert.Equal(2, run.Boxes.Count);
            });
        }

        [Fact]
        public void Settings_OkSavesAndReloadsCancelChangesNothing()
        {
            Start(run =>
            {
                run.Load(Csv);
                // Answers the settings dialog by choosing the first sorting entry, type 7 and
                // ignoring entries without ID, and then presses OK.
                run.Answers.Enqueue(form =>
                {
                    ((ComboBox)Get(form, "cmbSorting")).SelectedIndex = 0;
                    ((NumericUpDown)Get(form, "numFixtureType")).Value = 7;
                    ((CheckBox)Get(form, "chkIgnoreWithoutID")).Checked = true;
                    Press(form, "btnOK");
                });
                run.Click("btnSettings_Click");
                // Index 0 in the combo is stored as 1. The CSV table then keeps file order 3, 1, 2
                // with the empty-ID row dropped, and the new default type reaches the grid on
                // reload.
                Assert.Equal(new object[] { 1, 7, true }, new[] { Settings["defaultSorting"], Settings["defaultFixtureType"], Settings["ignoreWithoutID"] });
                Assert.Equal(new[] { "3", "1", "2" }, Table(run, "CSV").AsEnumerable().Select(r => r["Fixture ID"]));
                Assert.Equal((short)7, Table(run, "Settings").Rows[0]["FixtureType"]);

                string shown = null;
                run.Answers.Enqueue(form =>
                {
                    // Records what the dialog shows when it opens again, before the sorting choice
                    // is changed and the dialog is cancelled.
                    shown = ((ComboBox)Get(form, "cmbSorting")).Text + " " + ((NumericUpDown)Get(form, "numFixtureType")).Value + " " + ((CheckBox)Get(form, "chkIgnoreWithoutID")).Checked;
                    ((ComboBox)Get(form, "cmbSorting")).SelectedIndex = 1;
                    Press(form, "btnCancel");
                });
                run.Click("btnSettings_Click");
                Assert.Equal("CSV file order 7 True", shown);
                // Cancel leaves the setting unchanged both in memory and in what was saved.
                Assert.Equal(1, Settings["defaultSorting"]);
                Settings.Reload();
                Assert.Equal(1, Settings["defaultSorting"]);
            });
        }

        [Fact]
        public void ExportFiles_WritesLayersAndMacros()
        {
            Start(run =>
            {
                // A third fixture type whose name contains an ampersand gives a LAYER-3 file and
                // checks that names are escaped in the XML.
                run.Load(Csv.Append("5;Par & Fog;3;1;0;0;0;0;0;0").ToArray());
                string folder = TempFolder();
                // Choose answers the folder dialog with the fresh folder, under which the gma2
                // subfolders are written.
                run.Answers.Enqueue(Choose(folder));
                run.Click("btnExport_Click");
                // XDocument.Load only succeeds if the ampersand was escaped, and reading the
                // attribute back gives the plain name.
                XDocument layer = XDocument.Load(folder + "/gma2/fixture_layers/DEP2GMA-LAYER-3.xml");
                Assert.Equal("Par & Fog", layer.Root.Elements().First().Attribute("name").Value);
                Assert.Equal("Par & Fog 1", layer.Descendants().First(x => x.Name.LocalName == "Fixture").Attribute("name").Value);
                Assert.Contains("<Layer index=\"0\" name=\"Spot\">", File.ReadAllText(folder + "/gma2/fixture_layers/DEP2GMA-LAYER-1.xml"));
                Assert.Contains("<Layer index=\"0\" name=\"Wash\">", File.ReadAllText(folder + "/gma2/fixture_layers/DEP2GMA-LAYER-2.xml"));
                string macros = File.ReadAllText(folder + "/gma2/macros/DEP2GMA.xml");
                Assert.Contains("<text>Import \"DEP2GMA-LAYER-2\" At 1</text>", macros);
                Assert.Contains("<text>Assign Fixture 1 At Dmx 1.17  /noconfirm</text>", macros);
                // X 250.5 and Y 100 divided by 100 give 2.505 and 1.000, and Y rotation 90 becomes
                // -90.
                Assert.Contains("<text>Fixture 3 ; Move3D At 2.505 1.000 0.000 ; Rotate3D At 0 -90 0 ; ClearAll</text>", macros);
                Assert.Contains("<text>Fixture 2 ; Store Group \"Wash\" /merge</text>", macros);
                // Root.Value returns the unescaped text, so the group command with the ampersand
                // shows up here as the plain name.
                Assert.Contains("Fixture 5 ; Store Group \"Par & Fog\" /merge", XDocument.Parse(macros).Root.Value);
                Assert.StartsWith("Export finished!", Assert.Single(run.Boxes));
            });
        }

        [Fact]
        public void Help_OpensModelessAndAgainAfterClosing()
        {
            Start(run =>
            {
                run.Click("btnHelp_Click");
                // The window is visible right after the click returns, which shows it was opened
                // without blocking; the form keeps it in winHelpTutorial.
                frmHelp help = (frmHelp)Get(run.Main, "winHelpTutorial");
                Assert.True(help.Visible);
                Assert.Contains("Depence2/R3", ((TextBox)Get(help, "txtHelp")).Text);
                help.Close();
                // A closed form is disposed, so clicking again must create and show a new
                // instance.
                run.Click("btnHelp_Click");
                Assert.NotSame(help, Get(run.Main, "winHelpTutorial"));
                Assert.True(((Form)Get(run.Main, "winHelpTutorial")).Visible);
            });
        }

        [Fact]
        public void StatusBarLinks_OpenTheirPages()
        {
            Start(run =>
            {
                string[] urls = {
                    "http://www.toolmaker.example/?utm_source=dep2gma-converter&utm_medium=in-app&utm_campaign=footer",
                    "http://www.toolmaker.example/legal/app-privacy/?utm_source=dep2gma-converter&utm_medium=in-app&utm_campaign=footer",
                    "http://www.toolmaker.example/tools/buy-me-a-beer/?utm_source=wyg2gma-converter&utm_medium=in-app&utm_campaign=footer" };
                // Mono 6.8 here does not hand an address to xdg-open: Process.Start runs a program
                // of that name from the current folder, so a script there records the address.
                string folder = TempFolder(), log = folder + "/opened";
                foreach (string url in urls)
                {
                    // Each address contains slashes, so writing it below the folder makes nested
                    // folders, and one shell script sits at the address's own path.
                    Directory.CreateDirectory(Path.GetDirectoryName(folder + "/" + url));
                    File.WriteAllText(folder + "/" + url, "#!/bin/sh\necho \"$0\" >> " + log + "\n");
                    // The scripts must be executable to run. Each one appends its own path to the
                    // log.
                    Process.Start("chmod", "+x \"" + folder + "/" + url + "\"").WaitForExit();
                }
                // Relative program names are looked up from the current folder, which is where the
                // scripts are.
                Environment.CurrentDirectory = folder;
                run.Click("toolStripStatusLabelMS_Click");
                run.Click("toolStripStatusLabelPP_Click");
                run.Click("toolStripStatusLabelDonate_Click");
                // The scripts run in separate processes, so the test waits until all three lines
                // have been written.
                run.WaitFor(() => File.Exists(log) && File.ReadAllLines(log).Length == 3);
                // Cutting off the folder and the following slash turns each logged script path
                // back into the address it was started for.
                Assert.Equal(urls, File.ReadAllLines(log).Select(l => l.Substring(folder.Length + 1)));
                // Of the three clicks, exactly one shows a message box.
                Assert.StartsWith("I’ve received a lot of amazing feedback", Assert.Single(run.Boxes));
            });
        }
    }
}
