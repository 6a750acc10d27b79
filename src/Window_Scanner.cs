/*
 * Searches the tree under rootNode for text and lists each match's path so the user can jump to
 * it. The scan button reads the options on the UI thread and starts scanFile asynchronously
 * through a delegate. scanFile marshals each result, the final count and the re-enabled button
 * back through Invoke. Double-clicking a result passes its path to the owner.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using EsfLibrary;
using SaveParserLibrary;

namespace SaveViewer
{
    public interface InterfaceViewerScanner
    {
        void goToTreeNode(String treeNodePath);
    }
    
    public delegate void workerFunctionDelegate(String searchText, bool wholeWord);

    public partial class Window_Scanner : Form
    {
        private ParentNode rootNode;
        private InterfaceViewerScanner interfaceViewerScanner;

        public Window_Scanner(ParentNode rootNode, InterfaceViewerScanner interfaceViewerScanner)
        {
            InitializeComponent();

            this.interfaceViewerScanner = interfaceViewerScanner;

            this.rootNode = rootNode;
        }

        /// <summary>
        /// Inputs are read here, before the worker starts, because WinForms controls belong to the
        /// UI thread. Disabling the button stops a second scan from mixing its results in until
        /// scanFile re-enables it.
        /// </summary>
        private void b_Scan_Click(object sender, EventArgs e)
        {
            String searchText = tb_SearchText.Text;
            bool wholeWord = cbx_WholeWord.Checked;

            lb_Result.Items.Clear();
            l_Status_Text.Text = "Scanning...";
            b_Scan.Enabled = false;

            workerFunctionDelegate asyncWorkerFunction = new workerFunctionDelegate(scanFile);
            asyncWorkerFunction.BeginInvoke(searchText, wholeWord, null, null);
        }

        private void scanFile(String searchText, bool wholeWord)
        {
            List<EsfNode> listNodes = Nodes.findNodes(rootNode, searchText, wholeWord);

            foreach (EsfNode node in listNodes)
            {
                String path = NodePathCreator.CreatePath(node, "|");

                // Drops the last character of the created path before it is listed.
                path = path.Substring(0, path.Length - 1);

                lb_Result.Invoke(new Action(() =>
                {
                    lb_Result.Items.Add(path);
                }));
            }

            l_Status_Text.Invoke(new Action(() =>
            {
                l_Status_Text.Text = "Scanned. Entries found: " + listNodes.Count.ToString();
            }));

            b_Scan.Invoke(new Action(() =>
            {
                b_Scan.Enabled = true;
            }));
        }

        private void tsmi_cmsResult_Remove_Click(object sender, EventArgs e)
        {
            // Removing from the highest selected index down keeps the lower indices valid; with
            // items 1 and 3 selected, removing 1 first would shift item 3 to index 2.
            for (int i = lb_Result.SelectedIndices.Count - 1; i >= 0; i--)
                lb_Result.Items.RemoveAt(lb_Result.SelectedIndices[i]);
        }

        private void lb_Result_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                cms_Result.Show(Cursor.Position);
            }
        }

        private void lb_Result_DoubleClick(object sender, EventArgs e)
        {
            // With multiple selection this is the first selected item, or null when nothing is
            // selected.
            String treeNodePath = (String)lb_Result.SelectedItem;

            if (treeNodePath != null)
            {
                interfaceViewerScanner.goToTreeNode(treeNodePath);
            }
        }
    }
}
