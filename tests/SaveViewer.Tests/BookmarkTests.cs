/*
 * Drives the viewer through its bookmark menu, its bookmark manager and its debug window. It
 * checks the menu entries, the selected tree node, the status text and the bookmark lines of
 * SaveViewer.ini. Each test opens a save from writeSave. Bookmarks are "bookmark.name = path"
 * lines, where the path is the node's index chain from the root joined by dashes, so 0-1-0 is the
 * first child of the root's second child.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

using Viewer = SaveViewer.SaveViewer;

namespace SaveViewer.Tests
{
    public class BookmarkTests : ViewerTest
    {
        /// <summary>
        /// Lines are appended after whatever the settings file already holds, so tests call this
        /// before open for start to read them.
        /// </summary>
        private void addIniLines(params string[] lines)
        {
            File.AppendAllLines("SaveViewer.ini", lines);
        }

        private static string[] bookmarkItems(Viewer viewer)
        {
            // The first two drop-down items are left out; the rest are the bookmark entries the
            // tests compare.
            return get<ToolStripMenuItem>(viewer, "mi_Bookmark").DropDownItems.Cast<ToolStripItem>().Skip(2).Select(i => i.Text).ToArray();
        }

        private static void clickBookmark(Viewer viewer, string path)
        {
            get<ToolStripMenuItem>(viewer, "mi_Bookmark").DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == path).PerformClick();
        }

        [Fact]
        public void start_puts_the_ini_bookmarks_into_the_menu()
        {
            addIniLines("bookmark.0-1-0 = 0-1-0", "bookmark.0-0 = 0-0");

            // The menu keeps the ini order rather than sorting, so 0-1-0 comes before 0-0.
            Assert.Equal(new[] { "0-1-0", "0-0" }, bookmarkItems(open(writeSave())));
        }

        [Fact]
        public void an_added_bookmark_selects_the_same_node_after_a_reload()
        {
            Viewer viewer = open(writeSave());
            select(viewer, 1, 0);
            click(viewer, "tsmi_AddBookmark");
            // Adding the same node a second time must not give a second entry.
            click(viewer, "tsmi_AddBookmark");
            Assert.Equal(new[] { "0-1-0" }, bookmarkItems(viewer));

            // The reload rebuilds the tree, so the bookmark has to find the node again by its
            // index path.
            click(viewer, "tsmi_Reload");
            clickBookmark(viewer, "0-1-0");

            Assert.Equal("ROOT|FACTIONS|FACTIONS - 0", get<TreeView>(viewer, "tv_Nodes").SelectedNode.FullPath);
        }

        [Fact]
        public void a_bookmark_that_does_not_fit_the_save_says_so()
        {
            addIniLines("bookmark.0-5 = 0-5");
            Viewer viewer = open(writeSave());

            clickBookmark(viewer, "0-5");

            Assert.Equal("Bookmark not valid for this save.", get<Label>(viewer, "l_Status_Text").Text);
        }

        [Fact]
        public void bookmarks_deleted_in_the_manager_leave_the_menu_and_the_ini()
        {
            addIniLines("bookmark.0-0 = 0-0", "bookmark.0-1 = 0-1");
            Viewer viewer = open(writeSave());
            whenShown(f => f is Window_Bookmarks, manager =>
            {
                // Checking column 2 of the first row (bookmark 0-0) and saving is expected to drop
                // that bookmark.
                get<DataGridView>(manager, "dgv_Bookmarks").Rows[0].Cells[2].Value = true;
                get<Button>(manager, "b_Save").PerformClick();
            });

            click(viewer, "tsmi_ManageBookmarks");

            Assert.Equal(new[] { "0-1" }, bookmarkItems(viewer));
            // Only bookmark lines are compared, so other settings lines in the file do not matter
            // here.
            Assert.Equal(new[] { "bookmark.0-1 = 0-1" }, File.ReadAllLines("SaveViewer.ini").Where(l => l.StartsWith("bookmark.")));
        }

        [Fact]
        public void a_name_kept_twice_in_the_manager_is_refused_and_can_be_mended()
        {
            addIniLines("bookmark.0-0 = 0-0", "bookmark.0-1 = 0-1");
            Viewer viewer = open(writeSave());
            string message = null;
            whenShown(f => f.Text == "Invalid Bookmark", box =>
            {
                message = get<string>(box, "msgbox_text");
                box.Close();
            });
            // On its first run message is still null, so this saves a duplicate name. After the
            // refusal has set message, the next run renames the row to army, which the final
            // assertion needs.
            whenShown(f => f is Window_Bookmarks, manager =>
            {
                get<DataGridView>(manager, "dgv_Bookmarks").Rows[1].Cells[0].Value = message == null ? "0-0" : "army";
                get<Button>(manager, "b_Save").PerformClick();
            });

            click(viewer, "tsmi_ManageBookmarks");

            Assert.Equal("Bookmark name '0-0' is used twice.", message);
            Assert.Equal(new[] { "0-0", "army" }, bookmarkItems(viewer));
        }

        [Fact]
        public void closing_writes_the_bookmarks_into_the_ini_and_keeps_the_other_lines()
        {
            // The file is read before the viewer opens; closing must keep these lines unchanged
            // and append only the new bookmark.
            string[] settings = File.ReadAllLines("SaveViewer.ini");
            Viewer viewer = open(writeSave());
            select(viewer, 1);
            click(viewer, "tsmi_AddBookmark");

            viewer.Close();

            Assert.Equal(settings.Concat(new[] { "bookmark.0-1 = 0-1" }), File.ReadAllLines("SaveViewer.ini"));
        }

        [Fact]
        public void the_debug_window_logs_each_selected_node_until_it_is_closed()
        {
            Viewer viewer = open(writeSave());
            click(viewer, "tsmi_WindowDebug");
            Window_Debug debug = Application.OpenForms.OfType<Window_Debug>().Single();

            select(viewer, 1);

            Assert.Equal("SaveViewer debug window", debug.Text);
            Assert.Contains("INFO: Name: 2 / Index: 1 / Tag: 0|1 / ToolTip: 0-1", get<TextBox>(debug, "tb_Debug").Text);
            debug.Close();
            // The viewer still logs to the closed debug window here, so this checks that selecting
            // goes on working once that window is disposed.
            select(viewer, 0);
            Assert.Equal("ROOT|SETTINGS", get<TreeView>(viewer, "tv_Nodes").SelectedNode.FullPath);
        }
    }
}
