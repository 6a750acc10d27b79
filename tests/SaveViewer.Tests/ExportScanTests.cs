/*
 * Checks exporting the tree to text and scanning it for text. Export writes one line per node,
 * each being its path joined with | and each value as "CODE: value", to a file in the test folder
 * named after the save. The scan helper opens Window_Scanner from a menu item, fills in the
 * search, starts it and pumps until the Scan button is enabled again, then reads the result list.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

using Viewer = SaveViewer.SaveViewer;

namespace SaveViewer.Tests
{
    public class ExportScanTests : ViewerTest
    {
        /// <summary>
        /// Expected export of the small save in depth-first order: a record line comes before its
        /// values and child records.
        /// </summary>
        private static readonly string[] wholeSave =
        {
            "ROOT", "ROOT|ASCII: campaign", "ROOT|INT32: 7", "ROOT|SETTINGS", "ROOT|SETTINGS|ASCII: hard",
            "ROOT|FACTIONS",
            "ROOT|FACTIONS|FACTIONS - 0", "ROOT|FACTIONS|FACTIONS - 0|ASCII: britain", "ROOT|FACTIONS|FACTIONS - 0|INT32: 1200",
            "ROOT|FACTIONS|FACTIONS - 0|ARMY", "ROOT|FACTIONS|FACTIONS - 0|ARMY|ASCII: gold 12",
            "ROOT|FACTIONS|FACTIONS - 1", "ROOT|FACTIONS|FACTIONS - 1|ASCII: france", "ROOT|FACTIONS|FACTIONS - 1|INT32: 900",
            "ROOT|FACTIONS|FACTIONS - 1|ARMY", "ROOT|FACTIONS|FACTIONS - 1|ARMY|ASCII: golden",
        };

        [Fact]
        public void export_savegame_writes_every_node_into_the_export_folder()
        {
            Viewer viewer = open(writeSave());

            click(viewer, "tsmi_ExportSavegame");

            // The file takes the save's name without extension and lands in the current folder,
            // which is the test folder.
            Assert.Equal(wholeSave, File.ReadAllLines(Path.Combine(dir, "small.txt")));
            Assert.Equal("Current savegame exported to:.\\small.txt", get<Label>(viewer, "l_Status_Text").Text);
        }

        [Fact]
        public void export_and_scan_do_nothing_before_a_save_is_loaded()
        {
            // No save is loaded, so both menu items must do nothing.
            Viewer viewer = new Viewer(new string[0]);
            viewer.Show();

            click(viewer, "tsmi_ExportSavegame");
            click(viewer, "tsmi_Scan");

            // Only the ini copied in by ViewerTest is present, and the windowScanner field stays
            // null.
            Assert.Equal(new[] { "SaveViewer.ini" }, Directory.GetFiles(dir).Select(Path.GetFileName));
            Assert.Null(get<Window_Scanner>(viewer, "windowScanner"));
        }

        [Fact]
        public void export_from_here_writes_only_the_selected_branch()
        {
            Viewer viewer = open(writeSave());
            select(viewer, 1, 1);

            click(viewer, "tsmi_ExportHere");

            // Paths start at the selected node, and the file name gets a _SelectedNode suffix.
            Assert.Equal(new[] { "FACTIONS - 1", "FACTIONS - 1|ASCII: france", "FACTIONS - 1|INT32: 900", "FACTIONS - 1|ARMY", "FACTIONS - 1|ARMY|ASCII: golden" },
                File.ReadAllLines(Path.Combine(dir, "small_SelectedNode.txt")));
        }

        [Fact]
        public void skip_node_export_entries_leave_those_records_out()
        {
            // The relative path resolves to the test folder's ini copy; a skipped name drops that
            // record and everything below it.
            File.AppendAllLines("SaveViewer.ini", new[] { "skipNodeExport.1 = ARMY", "skipNodeExport.2 = SETTINGS" });
            Viewer viewer = open(writeSave());

            click(viewer, "tsmi_ExportSavegame");

            // Filtering the full expected list by name gives the lines left after both records are
            // dropped.
            Assert.Equal(wholeSave.Where(l => !l.Contains("ARMY") && !l.Contains("SETTINGS")), File.ReadAllLines(Path.Combine(dir, "small.txt")));
        }

        private Window_Scanner scan(Viewer viewer, string menuItem, string text, bool wholeWord)
        {
            click(viewer, menuItem);
            Window_Scanner scanner = get<Window_Scanner>(viewer, "windowScanner");
            get<TextBox>(scanner, "tb_SearchText").Text = text;
            get<CheckBox>(scanner, "cbx_WholeWord").Checked = wholeWord;
            get<Button>(scanner, "b_Scan").PerformClick();
            // The Scan button being enabled again marks the end of the scan; pump gives up after
            // 10 seconds.
            pump(() => get<Button>(scanner, "b_Scan").Enabled);
            return scanner;
        }

        private static string[] results(Window_Scanner scanner)
        {
            return get<ListBox>(scanner, "lb_Result").Items.Cast<string>().ToArray();
        }

        [Fact]
        public void scan_lists_the_records_holding_the_text()
        {
            Viewer viewer = open(writeSave());

            Window_Scanner scanner = scan(viewer, "tsmi_Scan", "gold", false);

            // A match is reported as the record holding the value: "gold 12" and "golden" both
            // contain "gold".
            Assert.Equal(new[] { "ROOT|FACTIONS|FACTIONS - 0|ARMY", "ROOT|FACTIONS|FACTIONS - 1|ARMY" }, results(scanner));
            Assert.Equal("Scanned. Entries found: 2", get<Label>(scanner, "l_Status_Text").Text);
        }

        [Fact]
        public void whole_word_scan_skips_the_text_inside_a_longer_word()
        {
            Viewer viewer = open(writeSave());

            // With whole word on, "golden" no longer matches, so only entry 0's ARMY is left.
            Assert.Equal(new[] { "ROOT|FACTIONS|FACTIONS - 0|ARMY" }, results(scan(viewer, "tsmi_Scan", "gold", true)));
        }

        [Fact]
        public void scan_value_in_here_finds_only_under_the_selected_node()
        {
            Viewer viewer = open(writeSave());
            select(viewer, 1, 1);

            // Only the branch under FACTIONS - 1 is searched.
            Assert.Equal(new[] { "ROOT|FACTIONS|FACTIONS - 1|ARMY" }, results(scan(viewer, "tsmi_ScanHere", "gold", false)));
        }

        [Fact]
        public void double_clicking_a_result_selects_its_record_and_remove_drops_the_selected_results()
        {
            Viewer viewer = open(writeSave());
            Window_Scanner scanner = scan(viewer, "tsmi_Scan", "gold", false);
            ListBox list = get<ListBox>(scanner, "lb_Result");

            // Index 1 is entry 1's ARMY; the double-click handler selects that path in the
            // viewer's tree.
            list.SelectedIndex = 1;
            call(scanner, "lb_Result_DoubleClick");
            Assert.Equal("ROOT|FACTIONS|FACTIONS - 1|ARMY", get<TreeView>(viewer, "tv_Nodes").SelectedNode.FullPath);

            // Adds index 0 to the selection, so both results are selected and Remove empties the
            // list.
            list.SetSelected(0, true);
            click(scanner, "tsmi_cmsResult_Remove");
            Assert.Empty(results(scanner));
        }
    }
}
