/*
 * Loads a fixture CSV, lists its fixture types in an editable Settings grid, and turns the chosen
 * rows into console XML: one layer file per layer name, plus one file holding four macros (import
 * layers, patch, move, create groups). LoadData creates a fresh CsvDataMap and then calls
 * getDataFromCSV, which checks the required columns, normalizes values and adds the "patch" and
 * "sort_f" columns; LoadData then groups the rows by type into Settings. Both export paths number
 * the layers 1..n with getXmlLayer and then pass n to getXmlMacro, so the file names and the
 * macro's import lines agree. Every XML builder joins the "CSV" and "Settings" tables of dsMain on
 * the fixture type text. Preferences live in application settings, which are upgraded and reloaded
 * on start and saved on close and before a console upload.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GenericParsing;
using System.Diagnostics;
using System.Reflection;
using System.Text.RegularExpressions;
using RenvaNex;
using RenvaNex.GrandmaTools;
using System.Xml.Linq;
using Microsoft.AppCenter.Analytics;
using System.Globalization;
using System.Security;

namespace DEP2GMA_Converter
{
    public partial class frmMain : Form
    {
        #region License Information

        private static string licenseInfo = "HEY! YOU DISASSEMBLED MY SOFTWARE! It took a lot of time to program everything. So don't be a jerk and copy my intellectual property without permission. Feel free to send me a message at contact@toolmaker.example ... I would love to hear from you!";

        #endregion

        #region Internal variables

        /// <summary>
        /// Path of the last CSV picked in the open dialog; it stays null until a file is chosen,
        /// and btnSettings_Click checks that before reloading.
        /// </summary>
        private string fileCSV;
        /// <summary>
        /// Both child windows are created once here and created again by their button handlers if
        /// they have been disposed.
        /// </summary>
        private frmSettings winSettings;
        private frmHelp winHelpTutorial;
        /// <summary>
        /// Replaced at the start of every LoadData; getDataFromCSV and all XML builders take the
        /// CSV column names from it, so it must be set before any of them runs.
        /// </summary>
        private CsvDataMap csvMapping;

        #endregion

        #region Window Handling

        public frmMain()
        {
            InitializeComponent();
            winSettings = new frmSettings();
            winHelpTutorial = new frmHelp();
        }

        /// <summary>
        /// Shows the running version in the status bar, brings stored settings up to date, and
        /// shows the disclaimer once for each new version.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            toolStripStatusLabelVersion.Text = "Version " + Application.ProductVersion;
            // Runs before the version check; after Upgrade the stored appVersion is still the
            // previous one, so the disclaimer below still appears on a version's first start.
            settingsLoad();
            if (Properties.Settings.Default.appVersion != Application.ProductVersion)
            {
                MessageBox.Show("THE SOFTWARE IS PROVIDED \"AS IS\" AND THE AUTHOR DISCLAIMS ALL WARRANTIES WITH REGARD TO THIS SOFTWARE INCLUDING ALL IMPLIED WARRANTIES OF MERCHANTABILITY AND FITNESS. IN NO EVENT SHALL THE AUTHOR BE LIABLE FOR ANY SPECIAL, DIRECT, INDIRECT, OR CONSEQUENTIAL DAMAGES OR ANY DAMAGES WHATSOEVER RESULTING FROM LOSS OF USE, DATA OR PROFITS, WHETHER IN AN ACTION OF CONTRACT, NEGLIGENCE OR OTHER TORTIOUS ACTION, ARISING OUT OF OR IN CONNECTION WITH THE USE OR PERFORMANCE OF THIS SOFTWARE. BY USING THIS SOFTWARE YOU ALSO AGREE TO THE PRIVACY POLICY.",
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Stamping the version and saving right away keeps the disclaimer from showing
                // again for this version.
                Properties.Settings.Default.appVersion = Application.ProductVersion;
                Properties.Settings.Default.Save();
            }
        }

        #endregion

        #region Internal Data Handling

        /// <summary>
        /// When the stored version differs, values are first carried over from the previous
        /// version's settings; Reload then rereads the persisted values either way.
        /// </summary>
        private void settingsLoad()
        {
            if (Properties.Settings.Default.appVersion != Application.ProductVersion)
            {
                // upgrade from older version - keep all settings
                Properties.Settings.Default.Upgrade();
            }
            Properties.Settings.Default.Reload();
        }

        /// <summary>
        /// Stamps the current version before saving, so the following settingsLoad finds a match
        /// and skips Upgrade.
        /// </summary>
        private void settingsSave()
        {
            Properties.Settings.Default.appVersion = Application.ProductVersion;
            Properties.Settings.Default.Save();
            settingsLoad();
        }

        #endregion

        #region UI events

        /// <summary>
        /// Loads the data only when a file was confirmed; cancelling keeps the earlier file and
        /// table.
        /// </summary>
        private void btnLoadCSV_Click(object sender, EventArgs e)
        {
            OpenFileDialog o = new OpenFileDialog();
            o.Filter = "CSV file (*.csv)|*.csv";
            o.FilterIndex = 1;
            o.RestoreDirectory = true;

            if (o.ShowDialog() == DialogResult.OK)
            {
                fileCSV = o.FileName;
                // The analytics event records the sorting and default fixture type settings that
                // were active for this load.
                LoadData();
                Analytics.TrackEvent("LoadData", new Dictionary<string, string> { { "Sorting", Properties.Settings.Default.defaultSorting.ToString() }, { "FixtureType", Properties.Settings.Default.defaultFixtureType.ToString() } });
            }
        }

        /// <summary>
        /// Rebuilds both tables from fileCSV: the "CSV" table is swapped for a freshly read one,
        /// and Settings is cleared and refilled with one row for each non-empty fixture type.
        /// </summary>
        public void LoadData()
        {
            try
            {
                csvMapping = new CsvDataMap();
                // The old table is removed first so that the new one can be added under the same
                // name.
                if (dsMain.Tables.Contains("CSV"))
                    dsMain.Tables.Remove("CSV");
                dsMain.Tables.Add(getDataFromCSV(fileCSV));
                dsMain.Tables["Settings"].Clear();
                // getDataFromCSV returns an unnamed empty table on error, so this check fails and
                // the user sees the "No data found" warning instead of an empty grid.
                if (dsMain.Tables.Contains("CSV") && dsMain.Tables["CSV"].Rows.Count > 0)
                {
                    // Rows with an empty type get no Settings row, so the inner joins used on
                    // export drop them. IDs that are not whole numbers count as 0, like empty ones.
                    var result = from csv in dsMain.Tables["CSV"].AsEnumerable()
                                 where (csv.Field<string>(csvMapping.FixtureType)) != ""
                                 group csv by csv.Field<string>(csvMapping.FixtureType) into g
                                 select new
                                 {
                                     // The "0" prefix turns an empty ID into "0". For example, IDs
                                     // "101", "103" and "" give smin 0 and smax 103, which shows
                                     // as "0..103".
                                     fixture = g.Key,
                                     count = g.Count(),
                                     smin = g.Min(x => int.TryParse("0" + x.Field<string>(csvMapping.FixtureID), out int id) ? id : 0),
                                     smax = g.Max(x => int.TryParse("0" + x.Field<string>(csvMapping.FixtureID), out int id) ? id : 0)
                                 };
                    // Values follow the Settings column order: Fixture, Count, FixIDs, DoPatch,
                    // DoImport, FixtureType, DoGroups, DoMove, _LayerName. So every type starts
                    // fully enabled, with the default type number and a layer named after itself.
                    foreach (var item in result)
                        dsMain.Tables["Settings"].LoadDataRow(
                        new Object[] { 
                        item.fixture,
                        item.count,
                        (item.smin+item.smax>0)?(item.smin.ToString()+".."+item.smax.ToString()):"-",
                        true, 
                        true, 
                        Properties.Settings.Default.defaultFixtureType,
                        true,
                        true,
                        item.fixture },
                        true);
                }
                else
                {
                    MessageBox.Show("No data found. Check Fixture ID and settings.",
                        "Error - LoadData", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                // Any failure while rebuilding (for example a duplicate Fixture value against the
                // unique constraint) is shown, and the tables stay as far as they got.
                MessageBox.Show(ex.Message, "Error - LoadData", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reads the file into a table named "CSV", throws for the first missing required column,
        /// normalizes each row, then applies the sorting and ID filter from settings. On any outer
        /// error it returns an empty, unnamed table.
        /// </summary>
        public DataTable getDataFromCSV(String file)
        {
            DataTable dtData = new DataTable();
            try
            {
                GenericParserAdapter gpa = new GenericParserAdapter();
                // Encoding.Default reads the file with the system's ANSI code page.
                gpa.SetDataSource(file, Encoding.Default);
                gpa.FirstRowHasHeader = true;
                gpa.ColumnDelimiter = ',';
                gpa.TrimResults = true;
                // The whole file is read once only to sniff the header: a semicolon anywhere in
                // the first line switches the delimiter from comma to semicolon.
                if (File.ReadAllLines(file, Encoding.Default).First().Contains(';'))
                    gpa.ColumnDelimiter = ';';
                dtData = gpa.GetDataTable();
                dtData.TableName = "CSV";
                // The two helper columns are filled in the row loop below: "patch" holds the
                // address used by the patch macro, and "sort_f" holds the sort and filter key.
                dtData.Columns.Add("patch", typeof(string));
                dtData.Columns.Add("sort_f", typeof(int));
                // The column checks run in this order, so only the first missing field is
                // reported.
                if (!dtData.Columns.Contains(csvMapping.FixtureID))
                    throw new DataException("Missing CSV field: " + csvMapping.FixtureID);
                if (!dtData.Columns.Contains(csvMapping.FixtureType))
                    throw new DataException("Missing CSV field: " + csvMapping.FixtureType);
                if (!dtData.Columns.Contains(csvMapping.PatchLine))
                    throw new DataException("Missing CSV field: " + csvMapping.PatchLine);
                if (!dtData.Columns.Contains(csvMapping.PatchAddr))
                    throw new DataException("Missing CSV field: " + csvMapping.PatchAddr);
                if (!dtData.Columns.Contains(csvMapping.PosX))
                    throw new DataException("Missing CSV field: " + csvMapping.PosX);
                if (!dtData.Columns.Contains(csvMapping.PosY))
                    throw new DataException("Missing CSV field: " + csvMapping.PosY);
                if (!dtData.Columns.Contains(csvMapping.PosZ))
                    throw new DataException("Missing CSV field: " + csvMapping.PosZ);
                if (!dtData.Columns.Contains(csvMapping.RotX))
                    throw new DataException("Missing CSV field: " + csvMapping.RotX);
                if (!dtData.Columns.Contains(csvMapping.RotY))
                    throw new DataException("Missing CSV field: " + csvMapping.RotY);
                if (!dtData.Columns.Contains(csvMapping.RotZ))
                    throw new DataException("Missing CSV field: " + csvMapping.RotZ);

                int eCount = 0;

                // A failing row (for example a null field) is counted and stays in the table with an
                // empty type, so it gets no Settings row and the export joins leave it out.
                foreach (DataRow row in dtData.Rows)
                {
                    try
                    {
                        // Any value written with a negative exponent, such as "3.4E-07", is
                        // replaced by "0", because such values are tiny.
                        if (row.Field<String>(csvMapping.PosX).Contains(@"E-")) row.SetField<String>(csvMapping.PosX, "0");
                        if (row.Field<String>(csvMapping.PosY).Contains(@"E-")) row.SetField<String>(csvMapping.PosY, "0");
                        if (row.Field<String>(csvMapping.PosZ).Contains(@"E-")) row.SetField<String>(csvMapping.PosZ, "0");
                        // Trimming makes the type text match the Settings keys that LoadData
                        // groups on and that the export joins compare against.
                        row[csvMapping.FixtureType] = row.Field<String>(csvMapping.FixtureType).Trim();
                        int tmpSortField = 0;
                        // If the ID does not parse, tmpSortField is 0. IDs of 0 or less get
                        // int.MaxValue, so they sort last and match the filter below.
                        int.TryParse(row.Field<string>(csvMapping.FixtureID), out tmpSortField);
                        row.SetField<int>("sort_f", (tmpSortField > 0) ? tmpSortField : int.MaxValue);
                        // An address that already contains a dot, such as "2.17", is used as-is.
                        // Otherwise the line and address are joined, so line "2" and address "17"
                        // also give "2.17".
                        if (row.Field<String>(csvMapping.PatchAddr).Contains("."))
                        {
                            row.SetField<String>("patch", row.Field<String>(csvMapping.PatchAddr));
                        }
                        else
                        {
                            row.SetField<String>("patch", row.Field<String>(csvMapping.PatchLine) + "." + row.Field<String>(csvMapping.PatchAddr));
                        }
                    }
                    catch (Exception e2)
                    {
                        // Blanking the type keeps the row in the table but out of every Settings
                        // group, so it takes no part in any export.
                        eCount++;
                        row.SetField<String>(csvMapping.FixtureType, "");
                    }
                }

                if (eCount > 0)
                    MessageBox.Show(eCount.ToString() + " lines clould not be imported." + Environment.NewLine + "Check your CSV file.",
                        "Warning - getDataFromCSV", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Error - getDataFromCSV", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return new DataTable();
            }
            // Sorting by setting value 2 orders the rows by numeric ID. Other values keep the file
            // order.
            if (Properties.Settings.Default.defaultSorting == 2)
            {
                // Sort by FixtureID
                dtData.DefaultView.Sort = "sort_f ASC";
            }
            // With this filter, rows whose ID was missing, 0 or not a number (sort_f =
            // int.MaxValue) are dropped.
            if (Properties.Settings.Default.ignoreWithoutID)
            {
                // ignore entries without FixtureID
                dtData.DefaultView.RowFilter = "sort_f < " + int.MaxValue.ToString();
            }
            // ToTable copies only the rows and order the view shows, so the sort and filter become
            // part of the stored data.
            return dtData.DefaultView.ToTable();
        }

        /// <summary>
        /// Writes the layer files and the macro file under a gma2 folder at the chosen root. It
        /// needs a loaded, non-empty CSV table.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            if (dsMain.Tables.Contains("CSV") && dsMain.Tables["CSV"].Rows.Count > 0)
            {
                // One entry for each distinct _LayerName among the types marked for import.
                // Several types that share a name go into one layer.
                var result = from settings in dsMain.Tables["Settings"].AsEnumerable()
                             where settings.Field<Boolean>("DoImport")
                             group settings by settings.Field<string>("_LayerName") into sgroup
                             select new
                             {
                                 layername = sgroup.Key,
                             };
                FolderBrowserDialog o = new FolderBrowserDialog();
                o.Description = "Select ROOT of your grandMA2 device (USB memory device) where the 'gma2' folder is located.";
                // The dialog result is not checked; if nothing is picked, SelectedPath stays empty
                // and nothing is written.
                o.ShowDialog();
                // Export!
                if (o.SelectedPath != "")
                {
                    // CreateDirectory does nothing if a folder already exists, so existing gma2
                    // folders are merged into, and same-named files are overwritten.
                    System.IO.Directory.CreateDirectory(o.SelectedPath + @"\gma2\");
                    System.IO.Directory.CreateDirectory(o.SelectedPath + @"\gma2\macros\");
                    System.IO.Directory.CreateDirectory(o.SelectedPath + @"\gma2\fixture_layers\");
                    int layerCount = 0;
                    // layerCount gives the files consecutive numbers from 1; getXmlMacro writes
                    // its import lines for exactly these names.
                    foreach (var layer in result)
                    {
                        layerCount++;
                        String layerXML = getXmlLayer(layer.layername);
                        System.IO.File.WriteAllText(o.SelectedPath + @"\gma2\fixture_layers\DEP2GMA-LAYER-" + layerCount.ToString() + ".xml", layerXML);
                    }
                    String macroXML = getXmlMacro(layerCount);
                    System.IO.File.WriteAllText(o.SelectedPath + @"\gma2\macros\DEP2GMA.xml", macroXML);
                    MessageBox.Show("Export finished!" + Environment.NewLine + "Copy/Merge the exported 'gma2' folder into your USB memory device. Make sure that every used FixtureType ID exists. Then import the 'DEP2GMA.xml' macros into your console.",
                        "Export finished", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Analytics.TrackEvent("Export", new Dictionary<string, string> { { "Destination", "Folder" }, { "IgnorePatchCollisions", chkIgnorePatchCollisions.Checked.ToString() } });
                }

            }
            else
            {
                MessageBox.Show("Load CSV data first!",
                    "Error - No data", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // A closed modeless form is disposed, so a new one is needed before it can be shown
            // again.
            if (winHelpTutorial.IsDisposed)
            {
                winHelpTutorial = new frmHelp();
            }
            Analytics.TrackEvent("OpenHelp");
            winHelpTutorial.Show();
            winHelpTutorial.BringToFront();
        }

        /// <summary>
        /// Opens settings as a modal dialog, then re-reads the current CSV if the user confirmed.
        /// This applies changed settings such as sorting or the ID filter, and it resets the grid
        /// edits.
        /// </summary>
        private void btnSettings_Click(object sender, EventArgs e)
        {
            if (winSettings.IsDisposed)
            {
                winSettings = new frmSettings();
            }
            Analytics.TrackEvent("OpenSettings");
            winSettings.ShowDialog();
            winSettings.BringToFront();
            // fileCSV is null until a file has been loaded, so there is nothing to re-read before
            // that.
            if (winSettings.DialogResult == DialogResult.OK && fileCSV != null)
            {
                LoadData();
            }
        }

        /// <summary>
        /// Shows an information message, then opens the donation page in the default browser and
        /// records the click.
        /// </summary>
        private void toolStripStatusLabelDonate_Click(object sender, EventArgs e)
        {
            String donateInfo = "I’ve received a lot of amazing feedback regarding the DEP2GMA Converter tool. Most people writing me also suggested that I charge for this piece of software. The simple answer is:"
                + "\n\nNO - I WILL NOT SELL DEP2GMA CONVERTER.\nIT'S FREE - AND WILL REMAIN SO IN THE FUTURE!\n\n"
                + "However, it took a lot of time to develop and still takes time to maintain. So, if the software saves you time, you can use the PayPal link below and send me a donation if you want. You can choose the amount: buy me a beer, a meal, a candle-light dinner for me and my girl :-) - whatever you want to spend.\n\n"
                + "Thanks! Enjoy using the DEP2GMA Converter tool.\nJordan";
            MessageBox.Show(donateInfo, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            Process.Start(@"http://www.toolmaker.example/tools/buy-me-a-beer/?utm_source=wyg2gma-converter&utm_medium=in-app&utm_campaign=footer");
            Analytics.TrackEvent("LinkClick", new Dictionary<string, string> { { "Button", "Donate" } });
        }

        /// <summary>
        /// Opens the tool's home page in the default browser and records the click.
        /// </summary>
        private void toolStripStatusLabelMS_Click(object sender, EventArgs e)
        {
            Process.Start(@"http://www.toolmaker.example/?utm_source=dep2gma-converter&utm_medium=in-app&utm_campaign=footer");
            Analytics.TrackEvent("LinkClick", new Dictionary<string, string> { { "Button", "toolmaker.example" } });
        }

        /// <summary>
        /// Opens the privacy page in the default browser and records the click.
        /// </summary>
        private void toolStripStatusLabelPP_Click(object sender, EventArgs e)
        {
            Process.Start(@"http://www.toolmaker.example/legal/app-privacy/?utm_source=dep2gma-converter&utm_medium=in-app&utm_campaign=footer");
            Analytics.TrackEvent("LinkClick", new Dictionary<string, string> { { "Button", "privacy" } });
        }

        #endregion

        #region XML Methods

        #region getXmlMacro
        /// <summary>
        /// Builds one MA XML document holding macros 0 to 3. Each macro numbers its lines from 0,
        /// and each is wrapped in Menu On/Off "CommandlineResponse". driveSelection adds an extra
        /// SelectDrive prompt; the console upload path leaves it out.
        /// </summary>
        private String getXmlMacro(int layerCount, bool driveSelection = true)
        {
            int line = 0;

            String s = "<?xml version=\"1.0\" encoding=\"utf-8\"?>";
            s += "<MA xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" " +
                                  "xmlns=\"http://schemas.malighting.de/grandma2/xml/MA\" " +
                                  "xsi:schemaLocation=\"http://schemas.malighting.de/grandma2/xml/MA " +
                                  "http://schemas.malighting.de/grandma2/xml/3.1.0/MA.xsd\" " +
                                  "major_vers=\"3\" " +
                                  "minor_vers=\"1\" " +
                                  "stream_vers=\"0\">";

            line = 0;
            s += "<Macro index=\"0\" name=\"DEP2GMA import layers\">";
            s += "<Macroline index=\"" + line + "\" delay=\"0.01\"><text>Menu On " + '\u0022' + "CommandlineResponse" + '\u0022' + "</text></Macroline>";
            line++;
            s += "<Macroline index=\"" + line + "\" delay=\"0.01\"><text>SelectDrive</text></Macroline>";
            line++;

            if (driveSelection)
            {
                s += "<Macroline index=\"" + line + "\" delay=\"0.01\"><text>SelectDrive (Import from drive? Int=1, USB=4)</text></Macroline>";
                line++;
            }

            s += "<Macroline index=\"" + line + "\" delay=\"0.01\"><text>ChangeDest " + '\u0022' + "EditSetup" + '\u0022' + "</text></Macroline>";
            line++;
            s += "<Macroline index=\"" + line + "\" delay=\"0.01\"><text>ChangeDest " + '\u0022' + "Layers" + '\u0022' + "</text></Macroline>";
            line++;

            // Counts down, so the last-numbered layer is imported first; each one is imported "At
            // 1".
            for (int i = layerCount; i > 0; i--)
            {
                s += "<Macroline index=\"" + line + "\" delay=\"0.01\"><text>Import " + '\u0022' + "DEP2GMA-LAYER-" + i + '\u0022' + " At 1</text></Macroline>";
                line++;
            }
            s += "<Macroline index=\"" + line + "\" delay=\"0.01\"><text>Menu Off " + '\u0022' + "CommandlineResponse" + '\u0022' + "</text></Macroline>";
            line++;
            s += "<Macroline index=\"" + line + "\" delay=\"0.01\"><text>ChangeDest /</text></Macroline>";
            line++;
            s += "<Macroline index=\"" + line + "\" delay=\"0.01\"><text>Menu " + '\u0022' + "FixtureSchedule" + '\u0022' + "</text></Macroline>";
            line++;
            s += "</Macro>";

            #region Macro PATCH

            // Rows need a non-empty patch and a type with DoPatch set.
            var macroPatchWhere =
                from csv in dsMain.Tables["CSV"].AsEnumerable()
                join settings in dsMain.Tables["Settings"].AsEnumerable()
                    on csv.Field<string>(csvMapping.FixtureType) equals settings.Field<String>("Fixture")
                where (csv.Field<String>("patch") != null && csv.Field<String>("patch") != "" && settings.Field<Boolean>("DoPatch"))
                select new
                {
                    fid = csv.Field<String>(csvMapping.FixtureID),
                    patch = csv.Field<String>("patch")
                };

            // Macro 1 assigns DMX addresses. The layer files carry address 0, so patching comes
            // only from these lines.
            line = 0;
            s += "<Macro index=\"1\" name=\"DEP2GMA patch fixtures\">";
            s += "<Macroline index=\"" + line + "\" delay=\"0.01\"><text>Menu On " + '\u0022' + "CommandlineResponse" + '\u0022' + "</text></Macroline>";
            line++;
            foreach (var macroPatch in macroPatchWhere)
            {
                int fid = 0;
                int.TryParse(macroPatch.fid, out fid);
                String pat = macroPatch.patch;
                // When the option is checked, each line ends with " /noconfirm". Example: fid 12
                // and patch "2.17" give "Assign Fixture 12 At Dmx 2.17  /noconfirm".
                String overrideText = (chkIgnorePatchCollisions.Checked) ? " /noconfirm" : "";

                // Rows whose ID does not parse to a positive number are skipped, and they don't
                // use up a line index.
                if (fid > 0 && pat != "")
                {
                    s += "<Macroline index=\"" + line + "\" delay=\"0.01\"><text>Assign Fixture " + fid + " At Dmx " + pat + " " + overrideText + "</text></Macroline>";
                    line++;
                }
            }
            s += "<Macroline index=\"" + line + "\" delay=\"0.01\"><text>Menu Off " + '\u0022' + "CommandlineResponse" + '\u0022' + "</text></Macroline>";
            line++;
            s += "</Macro>";

            #endregion

            #region Macro MOVE
            
            // Only types with DoMove set are included.
            var macroMoveWhere =
                from csv in dsMain.Tables["CSV"].AsEnumerable()
                join settings in dsMain.Tables["Settings"].AsEnumerable()
                    on csv.Field<string>(csvMapping.FixtureType) equals settings.Field<String>("Fixture")
                where (settings.Field<Boolean>("DoMove"))
                select new
                {
                    fid = csv.Field<String>(csvMapping.FixtureID),
                    posx = csv.Field<String>(csvMapping.PosX),
                    posy = csv.Field<String>(csvMapping.PosY),
                    posz = csv.Field<String>(csvMapping.PosZ),
                    rotx = csv.Field<String>(csvMapping.RotX),
                    roty = csv.Field<String>(csvMapping.RotY),
                    rotz = csv.Field<String>(csvMapping.RotZ),
                    type = settings.Field<Int16>("FixtureType"),
                };

            // Macro 2 starts and ends with ClearAll. Each fixture line selects the fixture, moves
            // it, rotates it and clears again, so each line starts from an empty selection.
            line = 0;
            s += "<Macro index=\"2\" name=\"DEP2GMA move fixtures\">";
            s += "<Macroline index=\"" + line + "\" delay=\"0.01\"><text>ClearAll</text></Macroline>";
            line++;
            s += "<Macroline index=\"" + line + "\" delay=\"0.01\"><text>Menu On " + '\u0022' + "CommandlineResponse" + '\u0022' + "</text></Macroline>";
            line++;
            foreach (var macroMove in macroMoveWhere)
            {
                int fid = 0;
                int.TryParse(macroMove.fid, out fid);
                // Decimal commas in the CSV are changed to dots first; the convert helpers then
                // parse with German rules and print the result with a dot.
                String x = convertPosition(macroMove.posx.Replace(',', '.'));
                String y = convertPosition(macroMove.posy.Replace(',', '.'));
                String z = convertPosition(macroMove.posz.Replace(',', '.'));
                String rx = convertRotation(macroMove.rotx.Replace(',', '.'));
                // Y rotation alone is shifted by 180 degrees. Example: 90 becomes 270 and then
                // -90.
                String ry = convertRotation(macroMove.roty.Replace(',', '.'), 180);
                String rz = convertRotation(macroMove.rotz.Replace(',', '.'));

                if (fid > 0)
                {
                    s += "<Macroline index=\"" + line + "\" delay=\"0.01\"><text>Fixture " + fid +
                        " ; Move3D At " + x + " " + y + " " + z +
                        " ; Rotate3D At " + rx + " " + ry + " " + rz +
                        " ; ClearAll" +
                        "</text></Macroline>";
                    line++;
                }
            }
            s += "<Macroline index=\"" + line + "\" delay=\"0.01\"><text>Menu Off " + '\u0022' + "CommandlineResponse" + '\u0022' + "</text></Macroline>";
            line++;
            s += "<Macroline index=\"" + line + "\" delay=\"0.01\"><text>ClearAll</text></Macroline>";
            line++;
            s += "</Macro>";

            #endregion

            #region Macro createGroups

            // Macro 3 always contains its frame lines; the group lines come only from
            // getXMLMacroGroups, and only while the Types box is checked.
            line = 0;
            s += "<Macro index=\"3\" name=\"DEP2GMA create groups\">";
            s += "<Macroline index=\"" + line + "\" delay=\"0.01\"><text>Menu On " + '\u0022' + "CommandlineResponse" + '\u0022' + "</text></Macroline>";
            line++;
            s += "<Macroline index=\"" + line + "\" delay=\"0.01\"><text>ClearAll</text></Macroline>";
            line++;
            
            if (chkTypes.Checked)
            {
                // Passed by ref, so the helper appends to this same string and the line numbers
                // carry on from where the frame left them.
                getXMLMacroGroups(ref s, ref line, csvMapping.GroupType, "");
            }
            s += "<Macroline index=\"" + line + "\" delay=\"0.01\"><text>Menu Off " + '\u0022' + "CommandlineResponse" + '\u0022' + "</text></Macroline>";
            line++;
            s += "<Macroline index=\"" + line + "\" delay=\"0.01\"><text>ClearAll</text></Macroline>";
            line++;
            s += "</Macro>";

            #endregion

            s += "</MA>";

            return s;
        }
        #endregion

        #region getXmlLayer

        /// <summary>
        /// Builds one MA layer document holding every imported row whose type has this _LayerName.
        /// Fixture indexes run from 0, and each display name gets a running number from 1.
        /// </summary>
        private String getXmlLayer(String layerName)
        {
            int line = 0;

            String s = "<?xml version=\"1.0\" encoding=\"utf-8\"?>";
            s += "<MA xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" " +
                                  "xmlns=\"http://schemas.malighting.de/grandma2/xml/MA\" " +
                                  "xsi:schemaLocation=\"http://schemas.malighting.de/grandma2/xml/MA " +
                                  "http://schemas.malighting.de/grandma2/xml/3.1.0/MA.xsd\" " +
                                  "major_vers=\"3\" " +
                                  "minor_vers=\"1\" " +
                                  "stream_vers=\"0\">";

            line = 0;
            // Names from the CSV are escaped, so quotes, ampersands and angle brackets stay text.
            s += "<Layer index=\"0\" name=\"" + SecurityElement.Escape(layerName) + "\">";


            // The join drops CSV rows whose type has no Settings row, such as rows blanked on a
            // read error.
            var resultWhere =
                from csv in dsMain.Tables["CSV"].AsEnumerable()
                join settings in dsMain.Tables["Settings"].AsEnumerable()
                    on csv.Field<string>(csvMapping.FixtureType) equals settings.Field<String>("Fixture")
                where ((settings.Field<String>("_LayerName") == layerName) &&
                    (csv.Field<String>(csvMapping.FixtureID) != "" ||
                     csv.Field<String>(csvMapping.FixtureID) != "0") &&
                    (settings.Field<Boolean>("DoImport")))
                select new
                {
                    name = csv.Field<String>(csvMapping.FixtureType),
                    fid = csv.Field<String>(csvMapping.FixtureID),
                    posx = csv.Field<String>(csvMapping.PosX),
                    posy = csv.Field<String>(csvMapping.PosY),
                    posz = csv.Field<String>(csvMapping.PosZ),
                    rotx = csv.Field<String>(csvMapping.RotX),
                    roty = csv.Field<String>(csvMapping.RotY),
                    rotz = csv.Field<String>(csvMapping.RotZ),
                    type = settings.Field<Int16>("FixtureType"),
                };

            foreach (var result in resultWhere)
            {
                int ch = 0;
                int fid = 0;
                int.TryParse(result.fid, out fid);
                String name = result.name;
                String type = result.type.ToString();
                String x = convertPosition(result.posx.Replace(',', '.'));
                String y = convertPosition(result.posy.Replace(',', '.'));
                String z = convertPosition(result.posz.Replace(',', '.'));
                String rx = convertRotation(result.rotx.Replace(',', '.'));
                String ry = convertRotation(result.roty.Replace(',', '.'), 180);
                String rz = convertRotation(result.rotz.Replace(',', '.'));

                // Example: the third "LED PAR" row, with ID 7, gives index 2, name "LED PAR 3",
                // channel_id 0 and fixture_id 7.
                s += "<Fixture index=\"" + line + "\" " +
                    "name=\"" + SecurityElement.Escape(name) + " " + (line + 1) + "\" " +
                    "channel_id=\"" + ch + "\" " +
                    "fixture_id=\"" + fid + "\">";
                // The numeric type from the Settings grid is used both as the type name and as its
                // number.
                s += "<FixtureType " +
                    "name=\"" + type + "\">" +
                    "<No>" + type + "</No></FixtureType>";
                s += "<SubFixture " +
                    "index=\"0\" " +
                    "react_to_grandmaster=\"true\" " +
                    "color=\"ffffff\">";
                // Every layer fixture carries address 0; the actual DMX patch is set by the patch
                // macro.
                s += "<Patch><Address>0</Address></Patch>";
                s += "<AbsolutePosition>" +
                    "<Location " + "x=\"" + x + "\" " +
                    "y=\"" + y + "\" " +
                    "z=\"" + z + "\" />" +
                    "<Rotation " + "x=\"" + rx + "\" " +
                    "y=\"" + ry + "\" " +
                    "z=\"" + rz + "\" />" +
                    "<Scaling x=\"1\" y=\"1\" z=\"1\" /></AbsolutePosition>";
                s += "</SubFixture>";
                s += "</Fixture>";

                line++;
            }

            // end
            s += "</Layer>";
            s += "</MA>";

            return s;
        }
        #endregion

        /// <summary>
        /// Parses with German number rules after turning dots into commas, divides by 100 and
        /// prints three decimals with a dot. Example: "150" gives "1.500" and "1234.5" gives
        /// "12.345"; text that fails to parse gives "0.000".
        /// </summary>
        private String convertPosition(String input)
        {
            float value = 0;
            float.TryParse(input.Replace('.', ','), NumberStyles.Any, CultureInfo.CreateSpecificCulture("de-DE"), out value);
            value /= 100;
            return value.ToString("0.000").Replace(',', '.');
        }
        /// <summary>
        /// Rounds the angle to whole degrees, adds offset, and moves any result above 180 down by
        /// 360. Example: "170.4" with offset 180 gives 170, then 350, then "-10".
        /// </summary>
        private String convertRotation(String input, int offset = 0)
        {
            float value = 0;
            float.TryParse(input.Replace('.', ','), NumberStyles.Any, CultureInfo.CreateSpecificCulture("de-DE"), out value);
            // Math.Round rounds halves to the even number here, so 90.5 gives 90 and 91.5 gives
            // 92.
            int fValue = (int)Math.Round(value, 0);
            fValue += offset;
            if (fValue > 180) fValue -= 360;
            return fValue.ToString("0").Replace(',', '.');
        }

        /// <summary>
        /// Appends one "Store Group ... /merge" line per fixture to macroXML, naming the group from
        /// the groupby column plus prefix. It advances the caller's line counter, so the caller
        /// must close the macro afterwards.
        /// </summary>
        private void getXMLMacroGroups(ref String macroXML, ref int line, string groupby, string prefix)
        {
            var macroCreateGroups =
                from csv in dsMain.Tables["CSV"].AsEnumerable()
                join settings in dsMain.Tables["Settings"].AsEnumerable()
                       on csv.Field<string>(csvMapping.FixtureType) equals settings.Field<String>("Fixture")
                where (settings.Field<Boolean>("DoGroups") && (csv.Field<String>(csvMapping.FixtureID) != "" ||
                     csv.Field<String>(csvMapping.FixtureID) != "0") && csv.Field<String>(groupby) != "")
                select new
                {
                    fid = csv.Field<String>(csvMapping.FixtureID),
                    groupname = csv.Field<String>(groupby)
                };



            foreach (var entry in macroCreateGroups)
            {
                int fid = 0;
                int.TryParse(entry.fid, out fid);
                // Double quotes become single quotes because the name is placed inside double
                // quotes in the command. The rest is escaped for the XML text.
                String groupname = SecurityElement.Escape(prefix + entry.groupname.Replace('"','\''));

                // Only IDs that parse to a positive number produce a line. Each line stores one
                // fixture with /merge, so rows that share a name all end up in that group.
                if (fid > 0)
                {
                    macroXML += "<Macroline index=\"" + line + "\" delay=\"0.01\"><text>Fixture " + fid + " ; Store Group " + '\u0022' + groupname + '\u0022' + " /merge</text></Macroline>";
                    line++;
                }
                
            }

        }


        #endregion

        /// <summary>
        /// Checks only the Fixture Type column. Text that does not parse as a number is refused and
        /// keeps the edit open; a number other than the default is accepted after a hint.
        /// </summary>
        private void dgvSettings_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex == FixtureType.Index)
            {
                decimal r;
                if (decimal.TryParse(e.FormattedValue.ToString(), out r))
                {
                    // The check compares text, so for example "01" counts as different from a
                    // default of 1 and shows the hint.
                    if (e.FormattedValue.ToString() != Properties.Settings.Default.defaultFixtureType.ToString())
                    {
                        MessageBox.Show("It is recommended to use " + '\u0022' + "Dimmer" + '\u0022' + " as default FixtureType for import." + Environment.NewLine + "Assign correct FixtureTypes in grandMA2 after importing the layers.",
                            Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show("Only numbers allowed in field 'Fixture Type'.",
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Uploads the same layer and macro files straight to a console, then runs remote commands
        /// that import the macro file at the chosen macro number. A cancel at either prompt stops
        /// before anything is sent.
        /// </summary>
        private void btnToConsole_Click(object sender, EventArgs e)
        {
            if (dsMain.Tables.Contains("CSV") && dsMain.Tables["CSV"].Rows.Count > 0)
            {
                var result = from settings in dsMain.Tables["Settings"].AsEnumerable()
                             where settings.Field<Boolean>("DoImport")
                             group settings by settings.Field<string>("_LayerName") into sgroup
                             select new
                             {
                                 layername = sgroup.Key,
                             };

                String consoleIP = Properties.Settings.Default.mainConsoleIp;
                int mode = Properties.Settings.Default.mainConsoleMode;
                if (MsGrandmaUpload.ConsoleInputDialog(ref consoleIP, ref mode, "Console IP? (OnPC not supported!)") == DialogResult.Cancel)
                    return;
                else
                {
                    // The IP and mode are stored as soon as the dialog returns OK, before the
                    // macro number is checked; they are saved only if settingsSave below runs.
                    Properties.Settings.Default.mainConsoleIp = consoleIP;
                    Properties.Settings.Default.mainConsoleMode = mode;
                }
                String consoleMacro = Properties.Settings.Default.mainConsoleMacro;
                if (Tools.ShowTextInputDialog("Macro start number?", ref consoleMacro) == DialogResult.Cancel)
                {
                    return;
                }
                else
                    Properties.Settings.Default.mainConsoleMacro = consoleMacro;

                int macroNumber;
                // The entered text is stored even if it is not a number, but nothing is sent
                // unless it parses as an int.
                if (!int.TryParse(consoleMacro, out macroNumber))
                {
                    MessageBox.Show("Only numbers allowed for the macro start number.",
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Persists the IP, mode and macro text before the upload begins.
                settingsSave();

                int layerCount = 0;
                // Numbering is the same as in the folder export, so the macro's import lines match
                // the uploaded file names.
                foreach (var layer in result)
                {
                    layerCount++;
                    String layerXML = getXmlLayer(layer.layername);
                    MsGrandmaUpload.UploadFileToConsole(consoleIP, "fixture_layers", "DEP2GMA-LAYER-" + layerCount.ToString() + ".xml", layerXML, mode);
                }
                // false leaves out the interactive drive prompt, because the remote commands below
                // choose drive 1 themselves.
                string macroXML = getXmlMacro(layerCount, false);
                MsGrandmaUpload.UploadFileToConsole(consoleIP, "macros", "DEP2GMA.xml", macroXML, mode);
                // These commands run after the uploads because they import the DEP2GMA.xml file
                // sent just before.
                MsGrandmaUpload.ExecuteRemoteMacro(consoleIP, new string[] { "Menu On " + '\u0022' + "commandlineresponse" + '\u0022' + " ; SelectDrive 1", "SelectDrive 1", "Import " + '\u0022' + "DEP2GMA.xml" + '\u0022' + " At Macro " + macroNumber }, mode);
                MessageBox.Show("Export finished!",
                    "Export finished", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Analytics.TrackEvent("Export", new Dictionary<string, string> { { "Destination", "Console" }, { "IgnorePatchCollisions", chkIgnorePatchCollisions.Checked.ToString() } });
            }
            else
            {
                MessageBox.Show("Load CSV data first!",
                    "Error - No data", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Saves settings on every close, stamping the current version.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            settingsSave();
        }
    }
}
