/*
 * Drives the main viewer window through its private controls to check browsing: opening a
 * generated save, selecting tree nodes and reading back the inspector table. Each test writes a
 * save with the ViewerTest helpers and opens it. It selects nodes by child index, then compares
 * the table rows as strings, row colours, menu state or window titles. The tests only see child
 * nodes and table rows after a select call, so every table check comes after one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

using Viewer = SaveViewer.SaveViewer;

namespace SaveViewer.Tests
{
    public class BrowseTests : ViewerTest
    {
        [Fact]
        public void selecting_a_record_adds_its_child_records_and_fills_the_table()
        {
            // open passes the path as a "-f:" argument and pumps messages, so the tree is built
            // before the first assertion.
            Viewer viewer = open(writeSave());
            TreeView tree = get<TreeView>(viewer, "tv_Nodes");
            // Before any selection, ROOT is the only node at the top level.
            Assert.Equal(new[] { "ROOT" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));

            // With no indexes, select picks just the root node.
            TreeNode root = select(viewer);

            // Only records become tree nodes; the ASCII and INT32 values at table indexes 0 and 1
            // appear only in the table.
            Assert.Equal(new[] { "SETTINGS", "FACTIONS" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
            DataGridView table = get<DataGridView>(viewer, "dgv_InspectorResult");
            Assert.Equal(new[] { "Index", "Value", "Type", "Code", "VI/HT" }, table.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
            // Each child gets one row in file order. The Type column holds the CLR type name as
            // Type.ToString writes it, so generic value nodes show the backtick form. Value rows
            // show a number in the last column and records show [PN].
            Assert.Equal(new[]
            {
                new[] { "0", "campaign", "EsfValueNode`1[System.String]", "ASCII", "0" },
                new[] { "1", "7", "EsfValueNode`1[System.Int32]", "INT32", "1" },
                new[] { "2", "SETTINGS", "RecordNode", "RECORD", "[PN]" },
                new[] { "3", "FACTIONS", "RecordArrayNode", "RECORD_BLOCK", "[PN]" },
            }, rows(table));
            // Value rows stay white, while record rows are coloured PaleGreen.
            Assert.Equal(Color.White, table.Rows[1].DefaultCellStyle.BackColor);
            Assert.Equal(Color.PaleGreen, table.Rows[2].DefaultCellStyle.BackColor);
        }

        [Fact]
        public void every_value_type_shows_its_value_and_code()
        {
            // One value of each code from 0x01 to 0x10, plus 0x44, so each must be read with its
            // exact width. For 0x0E the UTF-16 length is a char count of 5. For 0x44 the first
            // uint is an absolute end offset: the position after the code byte, plus 4 for the
            // offset itself, plus 12 for three ints.
            string save = new EsfWriter().record("ROOT", r => r
                .value(0x01, w => w.Write(true)).value(0x02, w => w.Write((sbyte)-5)).value(0x03, w => w.Write((short)-300))
                .i32(-70000).value(0x05, w => w.Write(-5000000000L)).value(0x06, w => w.Write((byte)200))
                .value(0x07, w => w.Write((ushort)60000)).value(0x08, w => w.Write(4000000000u)).value(0x09, w => w.Write(9000000000UL))
                .value(0x0A, w => w.Write(1.5f)).value(0x0B, w => w.Write(2.25)).value(0x0C, w => { w.Write(1f); w.Write(2f); })
                .value(0x0D, w => { w.Write(1f); w.Write(2f); w.Write(3f); })
                .value(0x0E, w => { w.Write((ushort)5); w.Write(Encoding.Unicode.GetBytes("héllo")); })
                .ascii("abc").value(0x10, w => w.Write((ushort)90))
                .value(0x44, w => { w.Write((uint)(w.BaseStream.Position + 4 + 12)); w.Write(1); w.Write(2); w.Write(3); }))
                .save(Path.Combine(dir, "types.save"));
            Viewer viewer = open(save);

            select(viewer);

            // Value and code columns are joined by a space; multi-part values such as COORD3D or
            // INT32_ARRAY show their parts space-separated.
            Assert.Equal(new[]
            {
                "True BOOL", "-5 INT8", "-300 INT16", "-70000 INT32", "-5000000000 INT64", "200 UINT8", "60000 UINT16",
                "4000000000 UINT32", "9000000000 UINT64", "1.5 SINGLE", "2.25 DOUBLE", "1 2 COORD2D", "1 2 3 COORD3D",
                "héllo UTF16", "abc ASCII", "90 ANGLE", "1 2 3 INT32_ARRAY"
            }, rows(get<DataGridView>(viewer, "dgv_InspectorResult")).Select(r => r[1] + " " + r[3]));
        }

        [Fact]
        public void unticking_display_records_leaves_only_value_rows()
        {
            Viewer viewer = open(writeSave());
            select(viewer);

            // Unticking refreshes the table without a new selection, leaving the two value rows of
            // ROOT.
            get<CheckBox>(viewer, "cb_DisplayRecords").Checked = false;

            Assert.Equal(new[] { "campaign", "7" }, rows(get<DataGridView>(viewer, "dgv_InspectorResult")).Select(r => r[1]));
        }

        [Fact]
        public void before_a_node_is_selected_display_records_shows_nothing_and_the_tree_menu_stays_shut()
        {
            Viewer viewer = open(writeSave());
            TreeView tree = get<TreeView>(viewer, "tv_Nodes");

            // Toggling with nothing selected must not fill the table.
            get<CheckBox>(viewer, "cb_DisplayRecords").Checked = false;
            // Invokes the handler directly with a right click at (5, 5); call passes the viewer
            // itself as sender.
            call(viewer, "tv_Nodes_MouseUp", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));

            Assert.Null(tree.SelectedNode);
            Assert.Empty(rows(get<DataGridView>(viewer, "dgv_InspectorResult")));
            Assert.False(get<ContextMenuStrip>(viewer, "cms_Tree").Visible);
        }

        [Fact]
        public void a_record_block_lists_its_entries_by_number()
        {
            Viewer viewer = open(writeSave());

            // Index 1 is FACTIONS, the second record child of ROOT.
            TreeNode factions = select(viewer, 1);

            // Entries are named after the block with " - " and a zero-based number.
            Assert.Equal(new[] { "FACTIONS - 0", "FACTIONS - 1" }, factions.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(new[] { "0", "FACTIONS - 0", "RecordEntryNode", "RECORD_BLOCK_ENTRY", "[PN]" },
                rows(get<DataGridView>(viewer, "dgv_InspectorResult"))[0]);
        }

        [Fact]
        public void reload_reads_the_changed_file_again()
        {
            string save = writeSave();
            Viewer viewer = open(save);
            select(viewer, 1, 0);
            // Rewrites the same small.save on disk while the viewer still holds the old tree.
            writeSave(britainGold: 1500);

            click(viewer, "tsmi_Reload");
            // Reload rebuilds the tree, so the path is selected again; row 1, column 1 is
            // britain's INT32 value.
            select(viewer, 1, 0);

            Assert.Equal("1500", rows(get<DataGridView>(viewer, "dgv_InspectorResult"))[1][1]);

            // A file without a valid header makes the reload fail, which shows up in the title.
            File.WriteAllText(save, "not a save");
            click(viewer, "tsmi_Reload");
            Assert.Equal("SaveViewer (ERROR:" + save + ")", viewer.Text);
        }

        [Fact]
        public void open_savegame_loads_the_file_picked_in_the_dialog()
        {
            string save = writeSave("picked.save");
            // No "-f:" argument, so nothing is loaded until the dialog picks a file.
            Viewer viewer = new Viewer(new string[0]);
            viewer.Show();
            // Registered before the click because the click blocks in the dialog's own message
            // loop, where the timer still ticks.
            whenShown(f => f.Text == "Open", dialog =>
            {
                // The file name box is the visible editable combo box; the full path is typed into
                // it.
                descendants(dialog).OfType<ComboBox>().First(c => c.Visible && c.DropDownStyle == ComboBoxStyle.DropDown).Text = save;
                descendants(dialog).OfType<Button>().First(b => b.Text == "Open").PerformClick();
            });
            // Mono's dialog starts in the desktop folder and stops with a message where it is missing.
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            // Remembers whether the folder existed so only a folder made here is removed again.
            bool made = !Directory.Exists(desktop);
            Directory.CreateDirectory(desktop);
            try
            {
                click(viewer, "tsmi_OpenFile");
            }
            finally
            {
                if (made)
                {
                    Directory.Delete(desktop);
                }
            }

            // The title shows only the file name, not the path.
            Assert.Equal("SaveViewer (picked.save)", viewer.Text);
        }

        private static IEnumerable<Control> descendants(Control control)
        {
            // Recursive and depth-first, with each control listed before its children.
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(descendants(c)));
        }

        [Fact]
        public void column_mode_switches_the_table_between_all_cells_and_fill()
        {
            Viewer viewer = open(writeSave());
            DataGridView table = get<DataGridView>(viewer, "dgv_InspectorResult");

            // The two column mode items act as a pair: checking one unchecks the other.
            click(viewer, "tsmi_ColumnMode_Fill");
            Assert.Equal(DataGridViewAutoSizeColumnsMode.Fill, table.AutoSizeColumnsMode);
            Assert.False(get<ToolStripMenuItem>(viewer, "tsmi_ColumnMode_AllCells").Checked);

            click(viewer, "tsmi_ColumnMode_AllCells");
            Assert.Equal(DataGridViewAutoSizeColumnsMode.AllCells, table.AutoSizeColumnsMode);
            Assert.False(get<ToolStripMenuItem>(viewer, "tsmi_ColumnMode_Fill").Checked);
        }

        [Fact]
        public void display_node_content_opens_the_table_in_its_own_window()
        {
            Viewer viewer = open(writeSave());
            select(viewer, 1, 0);

            // Opens the selected node's table in a Window_Result titled with the node's tree path.
            click(viewer, "tsmi_OpenNode");

            // Single fails if no window, or more than one, was opened.
            Window_Result window = Application.OpenForms.OfType<Window_Result>().Single();
            Assert.Equal("ROOT|FACTIONS|FACTIONS - 0", window.Text);
            Assert.Equal(rows(get<DataGridView>(viewer, "dgv_InspectorResult")), rows(window.getDataGridView()));
        }
    }
}
