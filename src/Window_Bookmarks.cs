/*
 * Shows a name-to-path bookmark dictionary in a grid that has a Delete checkbox on each row.
 * Saving rebuilds a fresh dictionary from the rows left unchecked and closes with OK. The
 * dictionary passed in is never modified, so the caller must read the result back from the public
 * field.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SaveViewer
{
    public partial class Window_Bookmarks : Form
    {
        public Dictionary<string, string> bookmarks;
        public Window_Bookmarks(Dictionary<string, string> bookmarks)
        {
            this.InitializeComponent();
            this.bookmarks = bookmarks;
            this.setBookmarkData();
        }

        /// <summary>
        /// Setting ColumnCount to two drops any extra columns left by an earlier call. The Delete
        /// column appended after it therefore always sits at index 2, which the save handler relies
        /// on.
        /// </summary>
        public void setBookmarkData()
        {
            string[] columns = { "Name", "NodePath" };

            this.dgv_Bookmarks.Rows.Clear();

            this.dgv_Bookmarks.ColumnCount = columns.Length;

            for (int i = 0; i < columns.Length; i++)
            {
                dgv_Bookmarks.Columns[i].HeaderText = columns[i];
            }

            DataGridViewCheckBoxColumn deleteCheckBoxColumn = new DataGridViewCheckBoxColumn();
            this.dgv_Bookmarks.Columns.Add(deleteCheckBoxColumn);
            deleteCheckBoxColumn.HeaderText = "Delete";
            foreach (KeyValuePair<string, string> p in this.bookmarks)
            {
                DataGridViewRow r = new DataGridViewRow();
                r.CreateCells(this.dgv_Bookmarks);
                r.Cells[0].Value = p.Key;
                r.Cells[1].Value = p.Value;
                // Rows start as boolean false, whose text is "False", the value the save handler
                // tests for to keep a row.
                r.Cells[2].Value = false;
                this.dgv_Bookmarks.Rows.Add(r);
            }
            dgv_Bookmarks.Refresh();
        }

        private void b_Save_Click(object sender, EventArgs e)
        {
            this.bookmarks = new Dictionary<string, string>();
            foreach (DataGridViewRow r in this.dgv_Bookmarks.Rows)
            {
                if (r.Cells[2].Value.ToString() == "False")
                {
                    // Names are the keys, so a name kept twice is refused and the edits stay open.
                    if (this.bookmarks.ContainsKey(r.Cells[0].Value.ToString()))
                    {
                        MessageBox.Show("Bookmark name '" + r.Cells[0].Value + "' is used twice.", "Invalid Bookmark");
                        return;
                    }
                    this.bookmarks.Add(r.Cells[0].Value.ToString(), r.Cells[1].Value.ToString());
                }
            }
            // OK is set before Close so a caller using ShowDialog can tell a save from a cancel.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
