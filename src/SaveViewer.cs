/*
 * Loads a game savegame into an in-memory node tree and lets the user browse it through a tree
 * view that fills in lazily, with a grid that shows the selected node's values. A file opened from
 * the command line, the open dialog or the reload item goes through openSaveFile, which calls
 * resetTree to seed the view with the root only. Each selection runs updateTree, which adds that
 * node's children, and then inspect, which fills the grid. Each tree node's Name is an integer key
 * into dicTreeNodeKey2ParentNode, and its Tag holds the '|'-joined child positions from the root.
 * Bookmarks are '-'-joined position paths kept in tooltips and stored in SaveViewer.ini, which
 * also supplies the export folder and the export skip list.
 */
using EsfLibrary;
using TelroLixLibrary;
using SaveParserLibrary;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using static TelroLixLibrary.Utils;

namespace SaveViewer
{
    /// <summary>
    /// Main window. It implements InterfaceViewerScanner and passes itself to Window_Scanner;
    /// goToTreeNode and showError are its public members.
    /// </summary>
    public class SaveViewer : Form, InterfaceViewerScanner
    {
        /// <summary>
        /// The loaded savegame. It stays null until the first load succeeds, and the whole-save
        /// scan and export check it before use.
        /// </summary>
        private EsfFile esfFile;
        private String esfFileName = null;       // savegame filename
        private String esfFileNameFull = null;   // savegame filename with full path
        /// <summary>
        /// Running counter for tree node keys. It starts at 0 and is incremented before each use,
        /// so the first child key is 1 and never clashes with the root key 0. resetTree does not
        /// reset it, so keys keep growing across reloads; the map is rebuilt on each reload, so
        /// they stay unique within it.
        /// </summary>
        private int treeNodeKey = 0;             // key of the tree node based on count instead of on hashcode

        private ParentNode rootNode = null;
        /// <summary>
        /// Holds the hash codes of library nodes that already have a tree node, plus 0 for the
        /// root. updateTree checks it so that selecting a node a second time does not add its
        /// children again.
        /// </summary>
        private List<int> listDisplayedNodes = null;    // Treenode keys currently displayed
        /// <summary>
        /// Lookup from a tree node's Name key to its library node. Inspect, export-here and
        /// scan-here all find the selected node this way.
        /// </summary>
        private Dictionary<int, ParentNode> dicTreeNodeKey2ParentNode = null; // dictionary of treenode key => reference to associated ParentNode
        /// <summary>
        /// Menu text maps to a '-'-joined position path. Entries loaded from the ini use the text
        /// after "bookmark." as the key, while entries added from the tree use the path as both key
        /// and value.
        /// </summary>
        private Dictionary<string, string> bookmarks = new Dictionary<string, string>();
        /// <summary>
        /// Key/value pairs from SaveViewer.ini. "exportPath" is read with the indexer, so it must
        /// be present before an export or a compare, or the lookup throws.
        /// </summary>
        private Dictionary<string, string> properties;

        /// <summary>
        /// Holds the value of every ini key that starts with "skipNodeExport". It is handed to the
        /// node parser, or null is passed when the list is empty.
        /// </summary>
        private List<string> skipNodesExport = new List<string>();
        /// <summary>
        /// Each tool window is kept so that only one is open at a time. A new one is created when
        /// the field is null or the old window has been disposed.
        /// </summary>
        private Window_Debug windowDebug = null; // debug window
        private Window_Scanner windowScanner = null; // scanner window
        private Window_Comparer windowComparer = null; // comparer window
        private Boolean debugging = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.OpenFileDialog openFileDialog_Savegame;
        private System.Windows.Forms.Panel p_Status;
        private System.Windows.Forms.Label l_Status_Text;
        private System.Windows.Forms.Label l_Status_Label;
        private System.Windows.Forms.MenuStrip ms_Main;
        private System.Windows.Forms.ToolStripMenuItem mi_File;
        private System.Windows.Forms.ToolStripMenuItem tsmi_OpenFile;
        private System.Windows.Forms.SplitContainer sp_Main;
        private System.Windows.Forms.SplitContainer sp_Controller;
        private System.Windows.Forms.Panel p_InspectorControl;
        /// <summary>
        /// Its PathSeparator is "|", so FullPath values are '|'-joined node texts; goToTreeNode and
        /// goParentNodeByPath split on that character.
        /// </summary>
        private System.Windows.Forms.TreeView tv_Nodes;
        private System.Windows.Forms.DataGridView dgv_InspectorResult;
        private System.Windows.Forms.ToolStripMenuItem mi_Info;
        private System.Windows.Forms.ToolStripMenuItem tsmi_Version;
        private System.Windows.Forms.GroupBox gb_Inspect;
        private System.Windows.Forms.Panel p_ViewerControl;
        private System.Windows.Forms.Panel p_Viewer;
        /// <summary>
        /// It starts disabled and is enabled by openSaveFile, so the filter can only be toggled
        /// once a save has been loaded.
        /// </summary>
        private System.Windows.Forms.CheckBox cb_DisplayRecords;
        /// <summary>
        /// Its first two dropdown items, the manage item and a separator, are fixed;
        /// refreshMenuBookmarks rebuilds everything after them.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mi_Bookmark;
        private System.Windows.Forms.ContextMenuStrip cms_Tree;
        private System.Windows.Forms.ToolStripMenuItem tsmi_AddBookmark;
        private System.Windows.Forms.Panel p_InspectorResultTable;
        private System.Windows.Forms.Panel p_InspectorResultOptions;
        private System.Windows.Forms.GroupBox gb_InspectorResult;
        private System.Windows.Forms.Panel p_InspectorResult;
        private System.Windows.Forms.GroupBox gb_Tree;
        private System.Windows.Forms.Panel p_TreeControl;
        private System.Windows.Forms.TextBox tb_NodesPath;
        private System.Windows.Forms.ToolStripMenuItem mi_Tools;
        private System.Windows.Forms.ToolStripMenuItem tsmi_Scan;
        private System.Windows.Forms.ToolStripMenuItem tsmi_OpenNode;
        private System.Windows.Forms.ToolStripMenuItem tsmi_ManageBookmarks;
        private System.Windows.Forms.ToolStripSeparator tsmi_Separator;
        private System.Windows.Forms.ToolStripMenuItem tsmi_Options;
        private System.Windows.Forms.ToolStripMenuItem tsmi_ColumnMode;
        private System.Windows.Forms.ToolStripMenuItem tsmi_ColumnMode_AllCells;
        private System.Windows.Forms.ToolStripMenuItem tsmi_ColumnMode_Fill;
        private System.Windows.Forms.ToolStripMenuItem tsmi_ExportHere;
        private System.Windows.Forms.ToolStripMenuItem tsmi_SavegameTools;
        private System.Windows.Forms.ToolStripMenuItem tsmi_ExportSavegame;
        private System.Windows.Forms.ToolStripMenuItem tsmi_CompareSavegame;
        private System.Windows.Forms.ToolStripMenuItem tsmi_WindowDebug;
        private System.Windows.Forms.ToolStripMenuItem tsmi_Reload;
        private System.Windows.Forms.ToolStripMenuItem tsmi_ScanHere;
        private System.Windows.Forms.ToolStripSeparator tss_Separator;
        private System.Windows.Forms.ToolStripMenuItem tsmi_Instance;


        /// <summary>
        /// Order matters here: controls are built first, then any "-f:" files are loaded, then the
        /// version label is set, and finally the ini is read and the bookmark menu is built from
        /// it.
        /// </summary>
        public SaveViewer(string[] args)
        {
            InitializeComponent();

            // Nothing is added to the lower panel of sp_Main, so collapsing it leaves the
            // inspector filling the window.
            sp_Main.Panel2Collapsed = true;

            // Set initial config
            foreach (String s in args)
            {
                // Example: "-f:C:\saves\a.save" gives the path "C:\saves\a.save" after
                // Substring(3). Several "-f:" arguments load one after another, so the last one
                // that succeeds is what stays on screen.
                if (s.StartsWith("-f:"))
                {
                    String f = s.Substring(3);
                    try
                    {
                        openSaveFile(f);
                    }
                    catch (Exception)
                    {
                        // A failed load leaves the earlier state in place, because openSaveFile
                        // throws before it changes the file name or the tree.
                        this.Text = "SaveViewer (ERROR:" + f + ")";
                        l_Status_Text.Text = "Error at loading save file '" + f + "'.";
                        // The form is not shown yet, so Refresh forces the label to repaint now.
                        l_Status_Text.Refresh();
                    }
                }
            }

            // get version from assembly informations
            var loc = System.Reflection.Assembly.GetExecutingAssembly().Location;
            // Reads ProductVersion from the file info of the running executable.
            var v = System.Diagnostics.FileVersionInfo.GetVersionInfo(loc).ProductVersion;
            this.tsmi_Version.Text = "Version " + v;

            // Read configuration
            properties = parseINIFile("SaveViewer.ini");
            // "bookmark." is 9 characters long, so the key "bookmark.Army" becomes the bookmark
            // name "Army".
            foreach (KeyValuePair<string, string> entry in properties)
            {
                if (entry.Key.StartsWith("bookmark."))
                {
                    String b = entry.Key.Substring(9);
                    bookmarks.Add(b, entry.Value);
                }
                // This is a prefix match, so keys such as skipNodeExport1 and skipNodeExport2 each
                // add their value.
                if (entry.Key.StartsWith("skipNodeExport"))
                {
                    skipNodesExport.Add(entry.Value);
                }
            }
            // Builds the bookmark menu items from the bookmarks just loaded.
            refreshMenuBookmarks();
        }


        private void SaveViewer_Shown(object sender, EventArgs e)
        {
            // Sets the check mark so the menu matches the grid's default AllCells column mode.
            tsmi_ColumnMode_AllCells.Checked = true;
        }


        private void SaveViewer_Closed(object sender, FormClosedEventArgs e)
        {
            // Writes the current bookmarks back into SaveViewer.ini when the window closes.
            saveBookmarks();
        }

        #region Menu events

        /// <summary>
        /// opens a savegame
        /// </summary>
        private void tsmi_OpenFile_Click(object sender, EventArgs e)
        {
            // The dialog starts in a subfolder of the user's roaming application-data folder.
            String savegameFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\The Creative Assembly\\";

            openFileDialog_Savegame.InitialDirectory = savegameFolder;
            if (openFileDialog_Savegame.ShowDialog() == DialogResult.OK)  // Test result.
            {
                try
                {
                    openSaveFile(openFileDialog_Savegame.FileName);
                }
                catch (Exception)
                {
                    this.Text = "SaveViewer (ERROR:" + openFileDialog_Savegame.FileName + ")";
                    l_Status_Text.Text = "Error at loading save file '" + openFileDialog_Savegame.FileName + "'.";
                }
            }
        }


        private void tsmi_Scan_Click(object sender, EventArgs e)
        {
            // Scanning needs a loaded save.
            if (esfFile != null && (windowScanner == null || windowScanner.IsDisposed))
            {
                // A null sender marks a call from tsmi_ScanHere_Click; a call from the Tools menu
                // has a real sender and scans from the root.
                if (sender != null) // if launching from Tools menu, scan the whole savegame
                {
                    windowScanner = new Window_Scanner(esfFile.RootNode as ParentNode, this);
                }
                else  // if launching from context menu in the tree, then scan only selected node
                {
                    TreeNode treeNode = tv_Nodes.SelectedNode;
                    // Finds the selected node through its Name key, which is the key updateTree or
                    // resetTree stored in the map.
                    ParentNode pn = dicTreeNodeKey2ParentNode[Convert.ToInt32(treeNode.Name)];

                    windowScanner = new Window_Scanner(pn, this);
                }
                windowScanner.Show();
            }
        }

        private void tsmi_ScanHere_Click(object sender, EventArgs e)
        {
            // Passes a null sender so that tsmi_Scan_Click scans only the selected node.
            tsmi_Scan_Click(null, e);
        }

        private void tsmi_Reload_Click(object sender, EventArgs e)
        {
            // Reopens the last file from its full path, which rebuilds the tree collapsed to its
            // root.
            if (esfFileNameFull != null)
            {
                try
                {
                    openSaveFile(esfFileNameFull);
                }
                catch (Exception)
                {
                    this.Text = "SaveViewer (ERROR:" + esfFileNameFull + ")";
                    l_Status_Text.Text = "Error at loading save file '" + esfFileNameFull + "'.";
                }
            }
        }

        private void tsmi_BookmarkItem_Click(object sender, EventArgs e)
        {
            // The sender's text is the bookmark key. The stored path, such as "0-3-1", splits into
            // ["0","3","1"], and the leading root entry is skipped.
            String k = sender.ToString();
            String[] path = bookmarks[k].Split('-');
            try
            {
                TreeNode t = tv_Nodes.Nodes[0];
                tv_Nodes.SelectedNode = t;

                // Example "0-3-1": select the root, then its child at position 3, then that node's
                // child at position 1. Each selection raises AfterSelect, whose updateTree call
                // adds the children that the next step indexes into.
                for (var i = 1; i < path.Length; i++)
                {
                    t = tv_Nodes.SelectedNode;
                    int selKey = Convert.ToInt32(path[i]);
                    try
                    {
                        TreeNode treeNode = t.Nodes[selKey];
                        tv_Nodes.SelectedNode = treeNode;
                    }
                    catch (Exception)
                    {
                        // A position past the end of the current node's children throws. The walk
                        // stops there, and the nodes reached so far stay selected.
                        l_Status_Text.Text = "Bookmark not valid for this save.";
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void tsmi_OpenNode_Click(object sender, EventArgs e)
        {
            // Opens a separate window titled with the node's full path, using the main grid's
            // column mode, and then fills that window's grid with the selected node's content.
            Window_Result w = new Window_Result(tv_Nodes.SelectedNode.FullPath, dgv_InspectorResult.AutoSizeColumnsMode);
            w.Show();
            inspect(w.getDataGridView());
        }


        private void tsmi_OutputPanelDisplay_Click(object sender, EventArgs e)
        {
            sp_Main.Panel2Collapsed = !sp_Main.Panel2Collapsed;
        }

        private void tsmi_ColumnModes_Click(object sender, EventArgs e)
        {
            // The sender's text is "AllCells" or "Fill". The two check marks are set opposite to
            // each other so that only one shows.
            if (sender.ToString() == "AllCells")
            {
                dgv_InspectorResult.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                tsmi_ColumnMode_Fill.Checked = false;
                tsmi_ColumnMode_AllCells.Checked = true;
            }
            else
            {
                dgv_InspectorResult.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                tsmi_ColumnMode_Fill.Checked = true;
                tsmi_ColumnMode_AllCells.Checked = false;
            }
        }

        /// <summary>
        /// Export the whole savegame to a text file
        /// </summary>
        private void tsmi_ExportSavegame_Click(object sender, EventArgs e)
        {
            // With no save loaded there is nothing to export.
            if (esfFile == null)
            {
                return;
            }
            l_Status_Text.Text = "Exporting savegame...";

            // The file is named after the save, so "campaign.save" becomes "campaign.txt" inside
            // the exportPath folder.
            String exportFile = Path.GetFileNameWithoutExtension(esfFileName) + ".txt";
            List<String> parseNodesContent = new List<String>();
            // Parses from the root with an empty starting list and an empty prefix, and gets back
            // the lines to write.
            parseNodesContent = SaveParserLibrary.Nodes.parseNodes(esfFile.RootNode as ParentNode, parseNodesContent, "", (skipNodesExport.Count == 0 ? null : skipNodesExport));

            export(exportFile, parseNodesContent);
            l_Status_Text.Text = "Current savegame exported to:" + properties["exportPath"] + "\\" + exportFile;

            // Forces a collection so the large list of lines, now unreferenced, is reclaimed right
            // away.
            GC.Collect();
        }


        /// <summary>
        ///  Export the selected node and its descendants to a text file 
        ///  "parserscript format"
        /// </summary>
        private void tsmi_ExportHere_Click(object sender, EventArgs e)
        {
            l_Status_Text.Text = "Exporting from selected node...";

            TreeNode treeNode = tv_Nodes.SelectedNode;
            // Exports the subtree of the selected node, found through its Name key in the map.
            ParentNode pn = dicTreeNodeKey2ParentNode[Convert.ToInt32(treeNode.Name)];

            List<String> parseNodesContent = new List<String>();
            parseNodesContent = SaveParserLibrary.Nodes.parseNodes(pn, parseNodesContent, "", (skipNodesExport.Count == 0 ? null : this.skipNodesExport));

            // The name is fixed for a given save, so each export-here replaces the previous file.
            String exportFile = Path.GetFileNameWithoutExtension(esfFileName) + "_SelectedNode.txt";
            export(exportFile, parseNodesContent);
            l_Status_Text.Text = "Selected node exported to:" + properties["exportPath"] + "\\" + exportFile;

            GC.Collect();
        }

        private void tsmi_CompareSavegame_Click(object sender, EventArgs e)
        {
            // Open Window_Comparer
            if (windowComparer == null || windowComparer.IsDisposed)
            {
                // The comparer gets the export folder, where exported saves are written.
                windowComparer = new Window_Comparer(properties["exportPath"]);
                windowComparer.Show();
            }
        }

        private void tsmi_WindowDebug_Click(object sender, EventArgs e)
        {
            if (windowDebug == null || windowDebug.IsDisposed)
            {
                windowDebug = new Window_Debug("SaveViewer debug window");
                windowDebug.Show();
                // Once the debug window exists, output() starts forwarding messages to it.
                debugging = true;
            }
        }

        private void tsmi_Instance_Click(object sender, EventArgs e)
        {
            ProcessStartInfo info = new ProcessStartInfo();
            // Starts a separate process from the file name "SaveViewer.exe". Any failure to start
            // is ignored.
            info.FileName = "SaveViewer.exe";

            try
            {
                Process.Start(info);
            }
            catch (Exception)
            {
            }
        }

        #endregion

        private void export(String fileName, List<String> content)
        {
            // Writes one line per entry to exportPath\fileName. The StreamWriter replaces an
            // existing file of the same name.
            TextWriter tw = new StreamWriter(Path.Combine(this.properties["exportPath"], fileName));
            foreach (String s in content)
            {
                tw.WriteLine(s);
            }
            tw.Flush();
            tw.Close();
        }

        /// <summary>
        /// Loads the file and then updates the names, the title, the checkbox and the tree, in that
        /// order. If the load throws, none of these fields change and the caller reports the error.
        /// </summary>
        private void openSaveFile(String filePath)
        {
            Cursor.Current = Cursors.WaitCursor;

            this.l_Status_Text.Text = "Reading save file '" + filePath + "'... ";
            // The load blocks the UI thread, so the label is repainted before the load starts;
            // otherwise the message would never show.
            this.l_Status_Text.Refresh();
            esfFile = EsfLibrary.EsfCodecUtil.LoadEsfFile(filePath);
            this.l_Status_Text.Text = "savegame file loaded.";

            Cursor.Current = Cursors.Default;

            // The short name is used to build export file names, and the full path is used by
            // reload.
            this.esfFileName = Path.GetFileName(filePath);
            this.Text = "SaveViewer (" + this.esfFileName + ")";

            cb_DisplayRecords.Enabled = true;
            this.esfFileNameFull = filePath;
            this.resetTree();
        }

        /// <summary>
        /// Rebuilds the view from scratch with only the root, whose Name key, tooltip and tag are
        /// all "0". The maps restart with that single entry, and children are added later by
        /// updateTree.
        /// </summary>
        private void resetTree()
        {
            rootNode = esfFile.RootNode as ParentNode;

            this.tv_Nodes.Nodes.Clear();
            this.tv_Nodes.Nodes.Add("0", rootNode.ToString());

            TreeNode treeNode = tv_Nodes.Nodes[0];
            treeNode.ToolTipText = "0";
            treeNode.Tag = "0";

            this.listDisplayedNodes = new List<int>();
            this.listDisplayedNodes.Add(0);

            this.dicTreeNodeKey2ParentNode = new Dictionary<int, ParentNode>();
            this.dicTreeNodeKey2ParentNode.Add(0, rootNode);

            this.tv_Nodes.CollapseAll();
        }

        private ParentNode goParentNodeByPath(TreeNode selectedNode)
        {
            // Walks the tree by text: FullPath segments after the root are looked up with the
            // node's string indexer. Any failed lookup returns null.
            String[] indexesNode = selectedNode.FullPath.Split('|');
            ParentNode pn = rootNode;
            Boolean skipFirst = true;

            foreach (string s in indexesNode)
            {
                if (skipFirst)
                {
                    skipFirst = false;
                    continue;
                }
                try
                {
                    pn = pn[s];
                }
                catch (Exception)
                {
                    return null;
                }
            }
            return pn;
        }

        /// <summary>
        /// Returns the parent node matching the index path stored in the tree node tag
        /// </summary>
        /// <PARAM name="selectedNode"></PARAM>
        private ParentNode goParentNode(TreeNode selectedNode)
        {
            // Example: the Tag "0|2|5" becomes [0,2,5]. The root entry is skipped, giving
            // rootNode.Children[2].Children[5]. A position out of range returns null.
            int[] indexesNode = Array.ConvertAll(((String)selectedNode.Tag).Split('|'), int.Parse);
            ParentNode pn = rootNode;
            Boolean skipFirst = true;

            foreach (int i in indexesNode)
            {
                if (skipFirst)
                {
                    skipFirst = false;
                    continue;
                }
                try
                {
                    pn = pn.Children[i];
                }
                catch (Exception)
                {
                    return null;
                }
            }
            return pn;
        }

        private Boolean updateTree(TreeNode selectedNode)
        {
            // update bookmark path (e.g: 0-1 is Root node, second element)
            if (selectedNode.Parent != null)
            {
                // Builds the bookmark path from the parent's tooltip. Example: parent "0-3" and
                // index 1 give "0-3-1". The root keeps "0", which resetTree set.
                selectedNode.ToolTipText = selectedNode.Parent.ToolTipText + "-" + selectedNode.Index;
            }


            // Init variables
            ParentNode pn = goParentNode(selectedNode);
            // The path box is updated before the null check, so it shows the path even when the
            // node cannot be resolved. A false return tells AfterSelect to skip inspect.
            tb_NodesPath.Text = selectedNode.FullPath;  // update label with node path
            if (pn == null) return false;

            output("Name: " + selectedNode.Name +
                    " / Index: " + selectedNode.Index +
                    " / Tag: " + selectedNode.Tag +
                    " / ToolTip: " + selectedNode.ToolTipText
                    + " / HashCode: " + selectedNode.GetHashCode());
            // Iterate amongst children nodes
            IEnumerator childNodeList = pn.Children.GetEnumerator();
            // Counts positions in Children, so the index written into the Tag is the one
            // goParentNode later uses with Children[i].
            int i = 0;
            while (childNodeList.MoveNext())
            {
                ParentNode childNode = (ParentNode)childNodeList.Current;

                //update tree
                try
                {
                    // Children are added only the first time the node is selected. Example: the
                    // root's first child gets the Name "1" and the Tag "0|0".
                    if (!listDisplayedNodes.Contains(childNode.GetHashCode()))
                    {
                        treeNodeKey++;
                        selectedNode.Nodes.Add(treeNodeKey.ToString(), childNode.Name);
                        selectedNode.LastNode.Tag = selectedNode.Tag + "|" + i;

                        listDisplayedNodes.Add(childNode.GetHashCode());
                        dicTreeNodeKey2ParentNode.Add(treeNodeKey, childNode);
                    }
                }
                catch (Exception)
                {
                    // A failure while adding a child is logged to the debug window, and the loop
                    // moves on to the next child.
                    output("Error: parsing node: " + childNode + " (" + childNode.TypeCode + ")", LogLevelType.ERROR);
                }
                ++i;
            }
            tv_Nodes.Refresh();

            return true;
        }

        private void inspect(DataGridView dataGridView)
        {
            // Builds one five-column row per entry of the node's Value list: position, text, type
            // name, type code, and either "[PN]" for a parent node or a running value index.
            Boolean displayRecords = cb_DisplayRecords.Checked;
            TreeNode treeNode = tv_Nodes.SelectedNode;
            ParentNode pn = dicTreeNodeKey2ParentNode[Convert.ToInt32(treeNode.Name)];

            int recordIndex = 0;
            ArrayList table = new ArrayList();
            int nonRecordIndex = 0;
            // The node's value is its list of child entries.
            foreach (EsfNode e in pn.Value)
            {
                // build rows
                ArrayList row = new ArrayList();
                // recordIndex advances for every entry, even hidden ones, so the Index column
                // keeps each entry's real position. Example: [value, parent, value] with records
                // hidden gives rows with Index 0 and VI 0, then Index 2 and VI 1.
                row.Add(recordIndex);  // index

                // value
                String nodeValue = null;
                try
                {
                    nodeValue = e.ToString();
                }
                catch (Exception)
                {
                    // An entry whose ToString throws is shown with a placeholder instead, so one
                    // bad entry does not stop the table.
                    nodeValue = "<NULL_REFERENCE>";
                }
                // Removes these type prefixes from the displayed value text.
                nodeValue = nodeValue.Replace("RECORD_BLOCK_ENTRY ", "");
                nodeValue = nodeValue.Replace("RECORD_BLOCK ", "");
                row.Add(nodeValue);

                // type
                String Type = e.GetType().ToString();
                // Drops the library namespace so that only the short class name appears in the
                // Type column.
                Type = Type.Replace("EsfLibrary.", "");
                row.Add(Type);

                // code
                String Code = e.TypeCode.ToString();
                row.Add(Code);

                Boolean isParentNode;
                if (e is ParentNode)
                {
                    row.Add("[PN]");
                    isParentNode = true;
                }
                else
                {
                    row.Add(nonRecordIndex);
                    ++nonRecordIndex;
                    isParentNode = false;
                }

                // This amounts to displayRecords || !isParentNode: values are always shown, and
                // parent entries only when records are displayed.
                if (displayRecords || (!displayRecords && !isParentNode))
                {
                    table.Add(row);
                }
                ++recordIndex;
            }

            setTableData(dataGridView, new string[] { "Index", "Value", "Type", "Code", "VI/HT" }, table);
        }

        private void setTableData(DataGridView dataGridView, string[] headers, ArrayList lists)
        {
            // Rows are cleared first, and the column count is set to match the headers. Each row
            // list must not have more items than there are headers.
            dataGridView.Rows.Clear();
            // Add columns
            dataGridView.ColumnCount = headers.Length;

            int t = 0;
            foreach (string s in headers)
            {
                dataGridView.Columns[t].HeaderText = s;
                t++;
            }

            // Add rows
            foreach (ArrayList lst in lists)
            {
                DataGridViewRow r = new DataGridViewRow();
                r.CreateCells(dataGridView);
                int j = 0;
                foreach (object o in lst)
                {
                    r.Cells[j].Value = o;
                    j++;
                }

                dataGridView.Rows.Add(r);

                //Highlight records
                Color backgroundColor = Color.White;
                // Cell 2 is the Type column from inspect. Rows whose type name contains "Record"
                // are highlighted.
                if (r.Cells[2].Value.ToString().IndexOf("Record") > -1)
                {
                    backgroundColor = Color.PaleGreen;
                }
                r.DefaultCellStyle.BackColor = backgroundColor;
            }
            dataGridView.Refresh();
        }

        private void cb_DisplayRecords_CheckedChanged(object sender, EventArgs e)
        {
            // Redraws the grid with the new filter, but only when a node is selected to inspect.
            if (tv_Nodes.SelectedNode != null)
            {
                inspect(this.dgv_InspectorResult);
            }
        }

        /// <summary>
        /// A node has been selected
        /// </summary>
        private void tv_Nodes_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode selectedNode = tv_Nodes.SelectedNode;
            // updateTree adds the children and reports whether the node resolved. Inspect runs
            // only when it did, since it needs a valid node.
            if (selectedNode != null && this.updateTree(selectedNode))
            {
                this.inspect(this.dgv_InspectorResult);
            }
        }

        /// <summary>
        /// Right click on a node
        /// </summary>
        private void tv_Nodes_MouseUp(object sender, MouseEventArgs e)
        {
            // The menu's items all act on the selected node.
            if (e.Button == MouseButtons.Right && tv_Nodes.SelectedNode != null)
            {
                // The menu opens only when a node is selected, because every item in it acts on
                // the selected node.
                cms_Tree.Show(Cursor.Position);
            }
        }

        private void tsmi_AddBookmark_Click(object sender, EventArgs e)
        {
            // The tooltip path, such as "0-3-1", is both the menu text and the stored value. A
            // path that is already bookmarked is ignored. The ini file is written on close or
            // after the manage dialog.
            String bookmarkPath = tv_Nodes.SelectedNode.ToolTipText;
            if (bookmarks.ContainsKey(bookmarkPath))
            {
                return;
            }
            ToolStripMenuItem mi = new ToolStripMenuItem();
            mi.Text = bookmarkPath;

            mi_Bookmark.DropDownItems.Add(mi);
            mi.Click += new System.EventHandler(tsmi_BookmarkItem_Click);

            bookmarks.Add(bookmarkPath, bookmarkPath);
        }

        private void tsmi_ManageBookmarks_Click(object sender, EventArgs e)
        {
            // The dialog gets the current bookmarks. Only an OK result replaces them, rebuilds the
            // menu and writes the ini file at once.
            Window_Bookmarks windowBookmarks = new Window_Bookmarks(this.bookmarks);
            windowBookmarks.ShowDialog();

            if (windowBookmarks.DialogResult == DialogResult.OK)
            {
                this.bookmarks = windowBookmarks.bookmarks;
                refreshMenuBookmarks();
                saveBookmarks();
            }
        }


        private void refreshMenuBookmarks()
        {
            // Removes items from the end down to index 2, keeping the manage item and the
            // separator. Going backwards means each removal does not shift items not yet removed.
            for (int i = mi_Bookmark.DropDownItems.Count - 1; i > 1; i--)
            {
                mi_Bookmark.DropDownItems.RemoveAt(i);
            }

            foreach (KeyValuePair<string, string> entry in bookmarks)
            {
                ToolStripMenuItem mi = new ToolStripMenuItem();
                mi.Text = entry.Key;

                mi_Bookmark.DropDownItems.Add(mi);
                mi.Click += new System.EventHandler(tsmi_BookmarkItem_Click);
            }
        }
        /// <summary>
        /// Removes all saved bookmarks and saves current ones
        /// </summary>
        private void saveBookmarks()
        {
            // Read SaveViewer.ini
            String[] linesFile = System.IO.File.ReadAllLines("SaveViewer.ini");
            // Keeps every ini line that does not start with "bookmark." after trimming, then
            // appends one "bookmark.<key> = <value>" line per bookmark. SaveViewer.ini must
            // already exist in the working folder.
            List<String> newLines = new List<String>();

            foreach (String l in linesFile)
            {
                if (!l.Trim().StartsWith("bookmark."))
                {
                    newLines.Add(l);
                }
            }

            foreach (KeyValuePair<string, string> entry in bookmarks)
            {
                newLines.Add("bookmark." + entry.Key + " = " + entry.Value);
            }

            System.IO.File.WriteAllLines("SaveViewer.ini", newLines.ToArray());
        }

        #region Utils

        /// <summary>
        /// Depth-first, pre-order search. It returns the first node whose text starts with strText,
        /// or null if none does.
        /// </summary>
        private TreeNode findTreeNode(TreeNodeCollection tncoll, string strText)
        {
            foreach (TreeNode n in tncoll)
            {
                if (n.Text.StartsWith(strText))
                {
                    return n;
                }
                else
                {
                    TreeNode treeNode = findTreeNode(n.Nodes, strText);
                    if (treeNode != null)
                    {
                        return treeNode;
                    }
                }
            }
            return null;
        }

        public void showError(String message, String title, Boolean exit)
        {
            // When exit is true, the process ends with exit code 1 after the message box is
            // closed.
            MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            if (exit)
                System.Environment.Exit(1);
        }

        private void output(String s, params LogLevelType[] logLevelType)
        {
            // Does nothing until the debug window has been opened. When log levels are given, only
            // the first one is used.
            if (windowDebug != null)
            {
                if (logLevelType.Length != 0)
                {
                    windowDebug.debug(s, logLevelType[0], false);
                }
                else
                {
                    windowDebug.debug(s, false);
                }
            }
        }
        #endregion

        /// <summary>
        /// Select specified treenode
        /// </summary>
        /// <PARAM name="treeNodePath"></PARAM>
        public void goToTreeNode(string treeNodePath)
        {
            // The path is a '|'-joined list of node texts whose first element stands for the root,
            // whatever its text. Example: "root|armies|army_3" selects the root, then the child
            // whose text is exactly "armies", then "army_3".
            String[] path = treeNodePath.Split('|');
            TreeNode t = tv_Nodes.Nodes[0];
            tv_Nodes.SelectedNode = t;
            // Calling updateTree here makes sure the children exist before they are searched.
            // updateTree adds children only once, so it adds nothing twice alongside the
            // AfterSelect handler.
            updateTree(t);

            for (var i = 1; i < path.Length; i++)
            {
                t = tv_Nodes.SelectedNode;
                try
                {
                    // If no child of the current node has this name, treeNode stays null. The
                    // calls below then throw, and the catch reports the bookmark as invalid.
                    TreeNode treeNode = null;
                    for (int j = 0; j < t.Nodes.Count; j++)
                    {
                        if (t.Nodes[j].Text == path[i])
                        {
                            treeNode = t.Nodes[j];
                            break;
                        }
                    }
                    tv_Nodes.SelectedNode = treeNode;
                    updateTree(treeNode);
                    // Expands each node reached so the selected path stays visible in the tree.
                    treeNode.Expand();
                }
                catch (Exception)
                {
                    l_Status_Text.Text = "Bookmark not valid for this save.";
                    break;
                }
            }
        }

        #region Windows generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <PARAM name="disposing">true if managed resources should be disposed; otherwise, false.</PARAM>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, which owns the tree's context menu.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveViewer));
            this.openFileDialog_Savegame = new System.Windows.Forms.OpenFileDialog();
            this.p_Status = new System.Windows.Forms.Panel();
            this.l_Status_Text = new System.Windows.Forms.Label();
            this.l_Status_Label = new System.Windows.Forms.Label();
            this.ms_Main = new System.Windows.Forms.MenuStrip();
            this.mi_File = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_OpenFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_Reload = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_Instance = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_Tools = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_Scan = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_SavegameTools = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_ExportSavegame = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_CompareSavegame = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_WindowDebug = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_Bookmark = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_ManageBookmarks = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_Separator = new System.Windows.Forms.ToolStripSeparator();
            this.tsmi_Options = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_ColumnMode = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_ColumnMode_AllCells = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_ColumnMode_Fill = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_Info = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_Version = new System.Windows.Forms.ToolStripMenuItem();
            this.sp_Main = new System.Windows.Forms.SplitContainer();
            this.gb_Inspect = new System.Windows.Forms.GroupBox();
            this.p_Viewer = new System.Windows.Forms.Panel();
            this.sp_Controller = new System.Windows.Forms.SplitContainer();
            this.gb_Tree = new System.Windows.Forms.GroupBox();
            this.p_InspectorControl = new System.Windows.Forms.Panel();
            this.tv_Nodes = new System.Windows.Forms.TreeView();
            this.p_TreeControl = new System.Windows.Forms.Panel();
            this.tb_NodesPath = new System.Windows.Forms.TextBox();
            this.gb_InspectorResult = new System.Windows.Forms.GroupBox();
            this.p_InspectorResultTable = new System.Windows.Forms.Panel();
            this.dgv_InspectorResult = new System.Windows.Forms.DataGridView();
            this.p_InspectorResult = new System.Windows.Forms.Panel();
            this.p_InspectorResultOptions = new System.Windows.Forms.Panel();
            this.cb_DisplayRecords = new System.Windows.Forms.CheckBox();
            this.p_ViewerControl = new System.Windows.Forms.Panel();
            this.cms_Tree = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmi_AddBookmark = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_OpenNode = new System.Windows.Forms.ToolStripMenuItem();
            this.tss_Separator = new System.Windows.Forms.ToolStripSeparator();
            this.tsmi_ExportHere = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_ScanHere = new System.Windows.Forms.ToolStripMenuItem();
            this.p_Status.SuspendLayout();
            this.ms_Main.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sp_Main)).BeginInit();
            this.sp_Main.Panel1.SuspendLayout();
            this.sp_Main.SuspendLayout();
            this.gb_Inspect.SuspendLayout();
            this.p_Viewer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sp_Controller)).BeginInit();
            this.sp_Controller.Panel1.SuspendLayout();
            this.sp_Controller.Panel2.SuspendLayout();
            this.sp_Controller.SuspendLayout();
            this.gb_Tree.SuspendLayout();
            this.p_InspectorControl.SuspendLayout();
            this.p_TreeControl.SuspendLayout();
            this.gb_InspectorResult.SuspendLayout();
            this.p_InspectorResultTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_InspectorResult)).BeginInit();
            this.p_InspectorResult.SuspendLayout();
            this.p_InspectorResultOptions.SuspendLayout();
            this.cms_Tree.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog_Savegame
            // 
            this.openFileDialog_Savegame.FileName = "*.save";
            // 
            // p_Status
            // 
            this.p_Status.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.p_Status.Controls.Add(this.l_Status_Text);
            this.p_Status.Controls.Add(this.l_Status_Label);
            this.p_Status.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.p_Status.Location = new System.Drawing.Point(0, 608);
            this.p_Status.Name = "p_Status";
            this.p_Status.Size = new System.Drawing.Size(553, 20);
            this.p_Status.TabIndex = 8;
            // 
            // l_Status_Text
            // 
            this.l_Status_Text.AutoSize = true;
            this.l_Status_Text.Dock = System.Windows.Forms.DockStyle.Fill;
            this.l_Status_Text.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.l_Status_Text.Location = new System.Drawing.Point(40, 0);
            this.l_Status_Text.Name = "l_Status_Text";
            this.l_Status_Text.Size = new System.Drawing.Size(80, 13);
            this.l_Status_Text.TabIndex = 3;
            this.l_Status_Text.Text = "status message";
            // 
            // l_Status_Label
            // 
            this.l_Status_Label.Dock = System.Windows.Forms.DockStyle.Left;
            this.l_Status_Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.l_Status_Label.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.l_Status_Label.Location = new System.Drawing.Point(0, 0);
            this.l_Status_Label.Name = "l_Status_Label";
            this.l_Status_Label.Size = new System.Drawing.Size(40, 16);
            this.l_Status_Label.TabIndex = 0;
            this.l_Status_Label.Text = "Status:";
            // 
            // ms_Main
            // 
            this.ms_Main.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.ms_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mi_File,
            this.mi_Tools,
            this.mi_Bookmark,
            this.tsmi_Options,
            this.mi_Info});
            this.ms_Main.Location = new System.Drawing.Point(0, 0);
            this.ms_Main.Name = "ms_Main";
            this.ms_Main.Size = new System.Drawing.Size(553, 24);
            this.ms_Main.TabIndex = 9;
            this.ms_Main.Text = "menuStrip1";
            // 
            // mi_File
            // 
            this.mi_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_OpenFile,
            this.tsmi_Reload,
            this.tsmi_Instance});
            this.mi_File.Name = "mi_File";
            this.mi_File.ShortcutKeyDisplayString = "";
            this.mi_File.Size = new System.Drawing.Size(37, 20);
            this.mi_File.Text = "File";
            // 
            // tsmi_OpenFile
            // 
            this.tsmi_OpenFile.Image = ((System.Drawing.Image)(resources.GetObject("tsmi_OpenFile.Image")));
            this.tsmi_OpenFile.Name = "tsmi_OpenFile";
            this.tsmi_OpenFile.ShortcutKeyDisplayString = "";
            this.tsmi_OpenFile.Size = new System.Drawing.Size(196, 26);
            this.tsmi_OpenFile.Text = "open savegame";
            this.tsmi_OpenFile.Click += new System.EventHandler(this.tsmi_OpenFile_Click);
            // 
            // tsmi_Reload
            // 
            this.tsmi_Reload.Name = "tsmi_Reload";
            this.tsmi_Reload.Size = new System.Drawing.Size(196, 26);
            this.tsmi_Reload.Text = "reload";
            this.tsmi_Reload.Click += new System.EventHandler(this.tsmi_Reload_Click);
            // 
            // tsmi_Instance
            // 
            this.tsmi_Instance.Name = "tsmi_Instance";
            this.tsmi_Instance.Size = new System.Drawing.Size(196, 26);
            this.tsmi_Instance.Text = "open another instance";
            this.tsmi_Instance.Click += new System.EventHandler(this.tsmi_Instance_Click);
            // 
            // mi_Tools
            // 
            this.mi_Tools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_Scan,
            this.tsmi_SavegameTools,
            this.tsmi_WindowDebug});
            this.mi_Tools.Name = "mi_Tools";
            this.mi_Tools.Size = new System.Drawing.Size(47, 20);
            this.mi_Tools.Text = "Tools";
            // 
            // tsmi_Scan
            // 
            this.tsmi_Scan.Name = "tsmi_Scan";
            this.tsmi_Scan.Size = new System.Drawing.Size(156, 22);
            this.tsmi_Scan.Text = "scan for values";
            this.tsmi_Scan.Click += new System.EventHandler(this.tsmi_Scan_Click);
            // 
            // tsmi_SavegameTools
            // 
            this.tsmi_SavegameTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_ExportSavegame,
            this.tsmi_CompareSavegame});
            this.tsmi_SavegameTools.Name = "tsmi_SavegameTools";
            this.tsmi_SavegameTools.Size = new System.Drawing.Size(156, 22);
            this.tsmi_SavegameTools.Text = "savegame tools";
            // 
            // tsmi_ExportSavegame
            // 
            this.tsmi_ExportSavegame.Name = "tsmi_ExportSavegame";
            this.tsmi_ExportSavegame.Size = new System.Drawing.Size(182, 22);
            this.tsmi_ExportSavegame.Text = "export savegame";
            this.tsmi_ExportSavegame.ToolTipText = "exports savegame to a text file";
            this.tsmi_ExportSavegame.Click += new System.EventHandler(this.tsmi_ExportSavegame_Click);
            // 
            // tsmi_CompareSavegame
            // 
            this.tsmi_CompareSavegame.Name = "tsmi_CompareSavegame";
            this.tsmi_CompareSavegame.Size = new System.Drawing.Size(182, 22);
            this.tsmi_CompareSavegame.Text = "compare savegames";
            this.tsmi_CompareSavegame.ToolTipText = "compares two exported savegames";
            this.tsmi_CompareSavegame.Click += new System.EventHandler(this.tsmi_CompareSavegame_Click);
            // 
            // tsmi_WindowDebug
            // 
            this.tsmi_WindowDebug.Name = "tsmi_WindowDebug";
            this.tsmi_WindowDebug.Size = new System.Drawing.Size(156, 22);
            this.tsmi_WindowDebug.Text = "debug window";
            this.tsmi_WindowDebug.Click += new System.EventHandler(this.tsmi_WindowDebug_Click);
            // 
            // mi_Bookmark
            // 
            this.mi_Bookmark.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_ManageBookmarks,
            this.tsmi_Separator});
            this.mi_Bookmark.Name = "mi_Bookmark";
            this.mi_Bookmark.Size = new System.Drawing.Size(73, 20);
            this.mi_Bookmark.Text = "Bookmark";
            // 
            // tsmi_ManageBookmarks
            // 
            this.tsmi_ManageBookmarks.Name = "tsmi_ManageBookmarks";
            this.tsmi_ManageBookmarks.Size = new System.Drawing.Size(179, 22);
            this.tsmi_ManageBookmarks.Text = "manage bookmarks";
            this.tsmi_ManageBookmarks.Click += new System.EventHandler(this.tsmi_ManageBookmarks_Click);
            // 
            // tsmi_Separator
            // 
            this.tsmi_Separator.Name = "tsmi_Separator";
            this.tsmi_Separator.Size = new System.Drawing.Size(176, 6);
            // 
            // tsmi_Options
            // 
            this.tsmi_Options.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_ColumnMode});
            this.tsmi_Options.Name = "tsmi_Options";
            this.tsmi_Options.Size = new System.Drawing.Size(61, 20);
            this.tsmi_Options.Text = "Options";
            // 
            // tsmi_ColumnMode
            // 
            this.tsmi_ColumnMode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_ColumnMode_AllCells,
            this.tsmi_ColumnMode_Fill});
            this.tsmi_ColumnMode.Name = "tsmi_ColumnMode";
            this.tsmi_ColumnMode.Size = new System.Drawing.Size(152, 22);
            this.tsmi_ColumnMode.Text = "column mode";
            // 
            // tsmi_ColumnMode_AllCells
            // 
            this.tsmi_ColumnMode_AllCells.Checked = true;
            this.tsmi_ColumnMode_AllCells.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmi_ColumnMode_AllCells.Name = "tsmi_ColumnMode_AllCells";
            this.tsmi_ColumnMode_AllCells.Size = new System.Drawing.Size(113, 22);
            this.tsmi_ColumnMode_AllCells.Text = "AllCells";
            this.tsmi_ColumnMode_AllCells.Click += new System.EventHandler(this.tsmi_ColumnModes_Click);
            // 
            // tsmi_ColumnMode_Fill
            // 
            this.tsmi_ColumnMode_Fill.Name = "tsmi_ColumnMode_Fill";
            this.tsmi_ColumnMode_Fill.Size = new System.Drawing.Size(113, 22);
            this.tsmi_ColumnMode_Fill.Text = "Fill";
            this.tsmi_ColumnMode_Fill.Click += new System.EventHandler(this.tsmi_ColumnModes_Click);
            // 
            // mi_Info
            // 
            this.mi_Info.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_Version});
            this.mi_Info.Name = "mi_Info";
            this.mi_Info.Size = new System.Drawing.Size(40, 20);
            this.mi_Info.Text = "Info";
            // 
            // tsmi_Version
            // 
            this.tsmi_Version.Image = ((System.Drawing.Image)(resources.GetObject("tsmi_Version.Image")));
            this.tsmi_Version.Name = "tsmi_Version";
            this.tsmi_Version.Size = new System.Drawing.Size(112, 22);
            this.tsmi_Version.Text = "Version";
            this.tsmi_Version.ToolTipText = "by TelroLix";
            // 
            // sp_Main
            // 
            this.sp_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sp_Main.Location = new System.Drawing.Point(0, 24);
            this.sp_Main.Name = "sp_Main";
            this.sp_Main.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // sp_Main.Panel1
            // 
            this.sp_Main.Panel1.Controls.Add(this.gb_Inspect);
            this.sp_Main.Size = new System.Drawing.Size(553, 584);
            this.sp_Main.SplitterDistance = 510;
            this.sp_Main.TabIndex = 10;
            // 
            // gb_Inspect
            // 
            this.gb_Inspect.Controls.Add(this.p_Viewer);
            this.gb_Inspect.Controls.Add(this.p_ViewerControl);
            this.gb_Inspect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_Inspect.Location = new System.Drawing.Point(0, 0);
            this.gb_Inspect.Name = "gb_Inspect";
            this.gb_Inspect.Size = new System.Drawing.Size(553, 510);
            this.gb_Inspect.TabIndex = 11;
            this.gb_Inspect.TabStop = false;
            this.gb_Inspect.Text = "Inspect";
            // 
            // p_Viewer
            // 
            this.p_Viewer.Controls.Add(this.sp_Controller);
            this.p_Viewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_Viewer.Location = new System.Drawing.Point(3, 16);
            this.p_Viewer.Name = "p_Viewer";
            this.p_Viewer.Size = new System.Drawing.Size(547, 491);
            this.p_Viewer.TabIndex = 10;
            // 
            // sp_Controller
            // 
            this.sp_Controller.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sp_Controller.Location = new System.Drawing.Point(0, 0);
            this.sp_Controller.Name = "sp_Controller";
            // 
            // sp_Controller.Panel1
            // 
            this.sp_Controller.Panel1.Controls.Add(this.gb_Tree);
            // 
            // sp_Controller.Panel2
            // 
            this.sp_Controller.Panel2.Controls.Add(this.gb_InspectorResult);
            this.sp_Controller.Size = new System.Drawing.Size(547, 491);
            this.sp_Controller.SplitterDistance = 261;
            this.sp_Controller.TabIndex = 12;
            // 
            // gb_Tree
            // 
            this.gb_Tree.Controls.Add(this.p_InspectorControl);
            this.gb_Tree.Controls.Add(this.p_TreeControl);
            this.gb_Tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_Tree.Location = new System.Drawing.Point(0, 0);
            this.gb_Tree.Name = "gb_Tree";
            this.gb_Tree.Size = new System.Drawing.Size(261, 491);
            this.gb_Tree.TabIndex = 11;
            this.gb_Tree.TabStop = false;
            this.gb_Tree.Text = "Nodes Tree";
            // 
            // p_InspectorControl
            // 
            this.p_InspectorControl.Controls.Add(this.tv_Nodes);
            this.p_InspectorControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_InspectorControl.Location = new System.Drawing.Point(3, 16);
            this.p_InspectorControl.Name = "p_InspectorControl";
            this.p_InspectorControl.Size = new System.Drawing.Size(255, 451);
            this.p_InspectorControl.TabIndex = 12;
            // 
            // tv_Nodes
            // 
            this.tv_Nodes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tv_Nodes.HideSelection = false;
            this.tv_Nodes.Location = new System.Drawing.Point(0, 0);
            this.tv_Nodes.Name = "tv_Nodes";
            this.tv_Nodes.PathSeparator = "|";
            this.tv_Nodes.ShowNodeToolTips = true;
            this.tv_Nodes.Size = new System.Drawing.Size(255, 451);
            this.tv_Nodes.TabIndex = 6;
            this.tv_Nodes.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tv_Nodes_AfterSelect);
            this.tv_Nodes.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tv_Nodes_MouseUp);
            // 
            // p_TreeControl
            // 
            this.p_TreeControl.Controls.Add(this.tb_NodesPath);
            this.p_TreeControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.p_TreeControl.Location = new System.Drawing.Point(3, 467);
            this.p_TreeControl.Name = "p_TreeControl";
            this.p_TreeControl.Size = new System.Drawing.Size(255, 21);
            this.p_TreeControl.TabIndex = 3;
            // 
            // tb_NodesPath
            // 
            this.tb_NodesPath.BackColor = System.Drawing.SystemColors.Info;
            this.tb_NodesPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_NodesPath.Location = new System.Drawing.Point(0, 0);
            this.tb_NodesPath.Name = "tb_NodesPath";
            this.tb_NodesPath.Size = new System.Drawing.Size(255, 20);
            this.tb_NodesPath.TabIndex = 0;
            // 
            // gb_InspectorResult
            // 
            this.gb_InspectorResult.Controls.Add(this.p_InspectorResultTable);
            this.gb_InspectorResult.Controls.Add(this.p_InspectorResult);
            this.gb_InspectorResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_InspectorResult.Location = new System.Drawing.Point(0, 0);
            this.gb_InspectorResult.Name = "gb_InspectorResult";
            this.gb_InspectorResult.Size = new System.Drawing.Size(282, 491);
            this.gb_InspectorResult.TabIndex = 0;
            this.gb_InspectorResult.TabStop = false;
            this.gb_InspectorResult.Text = "Node content";
            // 
            // p_InspectorResultTable
            // 
            this.p_InspectorResultTable.Controls.Add(this.dgv_InspectorResult);
            this.p_InspectorResultTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_InspectorResultTable.Location = new System.Drawing.Point(3, 41);
            this.p_InspectorResultTable.Name = "p_InspectorResultTable";
            this.p_InspectorResultTable.Size = new System.Drawing.Size(276, 447);
            this.p_InspectorResultTable.TabIndex = 1;
            // 
            // dgv_InspectorResult
            // 
            this.dgv_InspectorResult.AllowUserToAddRows = false;
            this.dgv_InspectorResult.AllowUserToDeleteRows = false;
            this.dgv_InspectorResult.AllowUserToOrderColumns = true;
            this.dgv_InspectorResult.AllowUserToResizeRows = false;
            this.dgv_InspectorResult.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgv_InspectorResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_InspectorResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_InspectorResult.Location = new System.Drawing.Point(0, 0);
            this.dgv_InspectorResult.Name = "dgv_InspectorResult";
            this.dgv_InspectorResult.ReadOnly = true;
            this.dgv_InspectorResult.RowHeadersVisible = false;
            this.dgv_InspectorResult.Size = new System.Drawing.Size(276, 447);
            this.dgv_InspectorResult.TabIndex = 9;
            // 
            // p_InspectorResult
            // 
            this.p_InspectorResult.Controls.Add(this.p_InspectorResultOptions);
            this.p_InspectorResult.Dock = System.Windows.Forms.DockStyle.Top;
            this.p_InspectorResult.Location = new System.Drawing.Point(3, 16);
            this.p_InspectorResult.Name = "p_InspectorResult";
            this.p_InspectorResult.Size = new System.Drawing.Size(276, 25);
            this.p_InspectorResult.TabIndex = 2;
            // 
            // p_InspectorResultOptions
            // 
            this.p_InspectorResultOptions.Controls.Add(this.cb_DisplayRecords);
            this.p_InspectorResultOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.p_InspectorResultOptions.Location = new System.Drawing.Point(0, 0);
            this.p_InspectorResultOptions.Name = "p_InspectorResultOptions";
            this.p_InspectorResultOptions.Size = new System.Drawing.Size(276, 24);
            this.p_InspectorResultOptions.TabIndex = 1;
            // 
            // cb_DisplayRecords
            // 
            this.cb_DisplayRecords.AutoSize = true;
            this.cb_DisplayRecords.Checked = true;
            this.cb_DisplayRecords.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_DisplayRecords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_DisplayRecords.Enabled = false;
            this.cb_DisplayRecords.Location = new System.Drawing.Point(0, 0);
            this.cb_DisplayRecords.Name = "cb_DisplayRecords";
            this.cb_DisplayRecords.Size = new System.Drawing.Size(276, 24);
            this.cb_DisplayRecords.TabIndex = 0;
            this.cb_DisplayRecords.Text = "display records";
            this.cb_DisplayRecords.UseVisualStyleBackColor = true;
            this.cb_DisplayRecords.CheckedChanged += new System.EventHandler(this.cb_DisplayRecords_CheckedChanged);
            // 
            // p_ViewerControl
            // 
            this.p_ViewerControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.p_ViewerControl.Location = new System.Drawing.Point(3, 16);
            this.p_ViewerControl.Name = "p_ViewerControl";
            this.p_ViewerControl.Size = new System.Drawing.Size(547, 0);
            this.p_ViewerControl.TabIndex = 11;
            // 
            // cms_Tree
            // 
            this.cms_Tree.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cms_Tree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_AddBookmark,
            this.tsmi_OpenNode,
            this.tss_Separator,
            this.tsmi_ExportHere,
            this.tsmi_ScanHere});
            this.cms_Tree.Name = "cms_Tree";
            this.cms_Tree.Size = new System.Drawing.Size(186, 98);
            // 
            // tsmi_AddBookmark
            // 
            this.tsmi_AddBookmark.Name = "tsmi_AddBookmark";
            this.tsmi_AddBookmark.Size = new System.Drawing.Size(185, 22);
            this.tsmi_AddBookmark.Text = "add bookmark";
            this.tsmi_AddBookmark.Click += new System.EventHandler(this.tsmi_AddBookmark_Click);
            // 
            // tsmi_OpenNode
            // 
            this.tsmi_OpenNode.Name = "tsmi_OpenNode";
            this.tsmi_OpenNode.Size = new System.Drawing.Size(185, 22);
            this.tsmi_OpenNode.Text = "display node content";
            this.tsmi_OpenNode.ToolTipText = "displays node content in separate window";
            this.tsmi_OpenNode.Click += new System.EventHandler(this.tsmi_OpenNode_Click);
            // 
            // tss_Separator
            // 
            this.tss_Separator.Name = "tss_Separator";
            this.tss_Separator.Size = new System.Drawing.Size(182, 6);
            // 
            // tsmi_ExportHere
            // 
            this.tsmi_ExportHere.Name = "tsmi_ExportHere";
            this.tsmi_ExportHere.Size = new System.Drawing.Size(185, 22);
            this.tsmi_ExportHere.Text = "export from here";
            this.tsmi_ExportHere.Click += new System.EventHandler(this.tsmi_ExportHere_Click);
            // 
            // tsmi_ScanHere
            // 
            this.tsmi_ScanHere.Name = "tsmi_ScanHere";
            this.tsmi_ScanHere.Size = new System.Drawing.Size(185, 22);
            this.tsmi_ScanHere.Text = "scan value in here";
            this.tsmi_ScanHere.Click += new System.EventHandler(this.tsmi_ScanHere_Click);
            // 
            // SaveViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(553, 628);
            this.Controls.Add(this.sp_Main);
            this.Controls.Add(this.p_Status);
            this.Controls.Add(this.ms_Main);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.ms_Main;
            this.Name = "SaveViewer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SaveViewer";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SaveViewer_Closed);
            this.Shown += new System.EventHandler(this.SaveViewer_Shown);
            this.p_Status.ResumeLayout(false);
            this.p_Status.PerformLayout();
            this.ms_Main.ResumeLayout(false);
            this.ms_Main.PerformLayout();
            this.sp_Main.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sp_Main)).EndInit();
            this.sp_Main.ResumeLayout(false);
            this.gb_Inspect.ResumeLayout(false);
            this.p_Viewer.ResumeLayout(false);
            this.sp_Controller.Panel1.ResumeLayout(false);
            this.sp_Controller.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sp_Controller)).EndInit();
            this.sp_Controller.ResumeLayout(false);
            this.gb_Tree.ResumeLayout(false);
            this.p_InspectorControl.ResumeLayout(false);
            this.p_TreeControl.ResumeLayout(false);
            this.p_TreeControl.PerformLayout();
            this.gb_InspectorResult.ResumeLayout(false);
            this.p_InspectorResultTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_InspectorResult)).EndInit();
            this.p_InspectorResult.ResumeLayout(false);
            this.p_InspectorResultOptions.ResumeLayout(false);
            this.p_InspectorResultOptions.PerformLayout();
            this.cms_Tree.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
