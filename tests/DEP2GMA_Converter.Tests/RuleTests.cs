/*
 * Checks the rules the jobs rest on by loading small CSV texts and calling private methods by
 * name. These cover delimiter choice, quoting, exponent handling and patch building, sorting and
 * filtering by Fixture ID, the error messages, position and rotation conversion, and the XML built
 * for layers and macros. Each test reads the parsed rows back through Column and the "Settings"
 * table.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static DEP2GMA_Converter.Tests.JobTests;
using static DEP2GMA_Converter.Tests.ProgramRun;

namespace DEP2GMA_Converter.Tests
{
    /// <summary>The rules the jobs rest on: reading the CSV, converting, building the XML.</summary>
    public class RuleTests
    {
        /// <summary>
        /// The semicolon form of the header. Tests swap the separator or drop a field to reach the
        /// other parse paths.
        /// </summary>
        const string Header = "Fixture ID;Name;DMX Line;DMX Address;X Pos;Y Pos;Z Pos;X Rotation;Y Rotation;Z Rotation";

        /// <summary>
        /// Returns one field of every parsed CSV row, in table order.
        /// </summary>
        static object[] Column(ProgramRun run, string name)
        {
            return Table(run, "CSV").AsEnumerable().Select(r => r[name]).ToArray();
        }

        [Fact]
        public void Csv_DelimiterFromHeaderNegativeExponentsAndPatch()
        {
            Start(run =>
            {
                // The quoted name holds a semicolon and doubled quotes, and the comma header makes
                // the comma the separator.
                run.Load(Header.Replace(';', ','), "1,\"Spot; \"\"big\"\"\",1,17,1.5E-05,2E+02,-3E-1,0,0,0", "2,Wash,2,3.5,0,0,0,0,0,0");
                Assert.Equal(new object[] { "Spot; \"big\"", "Wash" }, Column(run, "Name"));
                // The values with negative exponents, 1.5E-05 and -3E-1, come out as "0", while
                // 2E+02 stays as written.
                Assert.Equal(new object[] { "0", "2E+02", "0" }, new[] { "X Pos", "Y Pos", "Z Pos" }.Select(c => Column(run, c)[0]));
                Assert.Equal(new object[] { "1.17", "3.5" }, Column(run, "patch"));
                // One semicolon in the header makes the whole file semicolon separated.
                run.Load(Header, "1; Spot,big ;1;17;0;0;0;0;0;0");
                // The comma stays inside the name, and the spaces around it are trimmed.
                Assert.Equal(new object[] { "Spot,big" }, Column(run, "Name"));
                Assert.Empty(run.Boxes);
            });
        }

        [Fact]
        public void Csv_SortsByFixtureIdForSetting2AndFiltersRowsWithoutId()
        {
            Start(run =>
            {
                // Without sorting setting 1 the rows are ordered by ID, so 1, 2, 3 come first.
                // Wash has only an empty ID and 0, and its range shows as "-".
                run.Load(Header, "3;Spot;1;1;0;0;0;0;0;0", ";Wash;1;2;0;0;0;0;0;0", "1;Spot;1;3;0;0;0;0;0;0", "0;Wash;1;4;0;0;0;0;0;0", "2;Spot;1;5;0;0;0;0;0;0");
                Assert.Equal(new object[] { "1", "2", "3" }, Column(run, "Fixture ID").Take(3));
                Assert.Equal("-", Table(run, "Settings").Rows[1]["FixIDs"]);
                // Sorting setting 1 keeps file order once LoadData reads the file again.
                Settings["defaultSorting"] = 1;
                run.Main.LoadData();
                Assert.Equal(new object[] { "3", "", "1", "0", "2" }, Column(run, "Fixture ID"));
                // Ignoring entries without ID drops both the empty ID and 0, which removes Wash
                // from the grid entirely.
                Settings["ignoreWithoutID"] = true;
                run.Main.LoadData();
                Assert.Equal(new object[] { "3", "1", "2" }, Column(run, "Fixture ID"));
                Assert.Single(Table(run, "Settings").Rows);
            });
        }

        [Fact]
        public void Csv_ErrorPaths()
        {
            Start(run =>
            {
                // The header lacks DMX Line, so there is one box naming the field, then the
                // no-data box, and the grid stays empty.
                run.Load(Header.Replace("DMX Line;", ""), "1;Spot;1;0;0;0;0;0;0");
                Assert.Equal(new[] { "Missing CSV field: DMX Line", "No data found. Check Fixture ID and settings." }, run.Boxes);
                Assert.Empty(Table(run, "Settings").Rows);
                run.Boxes.Clear();
                // With no lines at all, the no-data message is the second box shown.
                run.Load();
                Assert.Equal("No data found. Check Fixture ID and settings.", run.Boxes[1]);
                run.Boxes.Clear();
                run.Load(Header);
                Assert.Equal(new[] { "No data found. Check Fixture ID and settings." }, run.Boxes);
                run.Boxes.Clear();
                // "2;Spot;1;2" and "3;Wash" have too few fields and are counted. The empty line is
                // not counted, so the message says 2.
                run.Load(Header, "1;Spot;1;1;0;0;0;0;0;0", "2;Spot;1;2", "", "3;Wash");
                // The message is compared with its carriage returns removed.
                Assert.Equal(new[] { "2 lines clould not be imported.\nCheck your CSV file." }, run.Boxes.Select(b => b.Replace("\r", "")));
                // Those lines stay out of the grid and the files.
                Assert.Equal(new object[] { "Spot", (short)1, "1..1" }, ((DataRow)Assert.Single(Table(run, "Settings").Rows)).ItemArray.Take(3));
                Assert.Contains("fixture_id=\"1\"", (string)run.Call("getXmlLayer", "Spot"));
            });
        }

        [Fact]
        public void Conversion_PositionsToMetresAndRotationsWrapped()
        {
            Start(run =>
            {
                // Positions are divided by 100 and shown with three decimals, for example 250.5
                // becomes 2.505; text that is not a number gives 0.000.
                Assert.Equal(new object[] { "2.505", "-1.000", "0.015", "0.000" }, new[] { "250.5", "-100", "1.5", "abc" }.Select(v => run.Call("convertPosition", v)));
                // The second value is added and the result wrapped into -179..180: 90+180 gives
                // -90, -170+180 gives 10, and 181 gives -179. Halves round to the even number, so
                // 2.5 gives 2 and 3.5 gives 4.
                Assert.Equal(new object[] { "-90", "10", "180", "2", "4", "-179" }, new[] { new object[] { "90", 180 }, new object[] { "-170", 180 }, new object[] { "0", 180 },
                    new object[] { "2.5", 0 }, new object[] { "3.5", 0 }, new object[] { "181", 0 } }.Select(a => run.Call("convertRotation", a)));
            });
        }

        [Fact]
        public void Xml_LayerAndMacrosFollowTheChecks()
        {
            Start(run =>
            {
                run.Load(Csv);
                // The Spot layer lists fixture 1 first, as "Spot 1". Its position -100, 2.5E-05,
                // 300 becomes -1.000, 0.000, 3.000, and its Y rotation 0 becomes 180.
                string layer = (string)run.Call("getXmlLayer", "Spot");
                Assert.Contains("<Fixture index=\"0\" name=\"Spot 1\" channel_id=\"0\" fixture_id=\"1\"><FixtureType name=\"1\"><No>1</No></FixtureType>", layer);
                Assert.Contains("<Location x=\"-1.000\" y=\"0.000\" z=\"3.000\" /><Rotation x=\"0\" y=\"180\" z=\"0\" />", layer);
                Assert.Contains("name=\"Spot 2\" channel_id=\"0\" fixture_id=\"3\"", layer);
                Assert.DoesNotContain("Wash", layer);
                // With true the macro gets the drive selection line and /noconfirm on every patch.
                // The Wash row without ID is never patched.
                string usb = (string)run.Call("getXmlMacro", 2, true);
                Assert.Contains("<text>SelectDrive (Import from drive? Int=1, USB=4)</text>", usb);
                Assert.Contains("<text>Assign Fixture 2 At Dmx 1.5  /noconfirm</text>", usb);
                Assert.DoesNotContain("At Dmx 2.20", usb);
                Assert.Contains("<text>Fixture 1 ; Store Group \"Spot\" /merge</text>", usb);
                ((CheckBox)Get(run.Main, "chkIgnorePatchCollisions")).Checked = false;
                ((CheckBox)Get(run.Main, "chkTypes")).Checked = false;
                // With the two checkboxes cleared and false passed, there is no drive selection,
                // no /noconfirm and no group macro.
                string network = (string)run.Call("getXmlMacro", 2, false);
                Assert.DoesNotContain("SelectDrive (Import", network);
                Assert.Contains("<text>Assign Fixture 1 At Dmx 1.17 </text>", network);
                Assert.DoesNotContain("/noconfirm", network);
                Assert.DoesNotContain("Store Group", network);
            });
        }

        [Fact]
        public void Export_NeedsDataAndWritesNothingOnCancel()
        {
            Start(run =>
            {
                // The first click, before loading, gives the only box. Cancelling the folder
                // dialog after loading shows nothing and writes nothing.
                run.Click("btnExport_Click");
                run.Load(Csv);
                run.Answers.Enqueue(form => Press(form, "Cancel"));
                run.Click("btnExport_Click");
                Assert.Equal(new[] { "Load CSV data first!" }, run.Boxes);
            });
        }
    }
}
