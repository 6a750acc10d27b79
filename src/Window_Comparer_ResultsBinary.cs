using System;
using System.Collections;
using System.Windows.Forms;

using DiffEngineLibrary;

namespace SaveViewer
{
    /// <summary>
    /// Lists the spans of a binary compare: status, start in A, start in B and length in bytes.
    /// </summary>
    public class Window_Comparer_ResultsBinary : Window_Result
    {
        public Window_Comparer_ResultsBinary(ArrayList diffLines, double seconds)
            : base("Binary Results: " + seconds.ToString("0.000") + " secs.", DataGridViewAutoSizeColumnsMode.Fill)
        {
            this.StartPosition = FormStartPosition.CenterParent;
            DataGridView grid = this.getDataGridView();
            grid.ColumnCount = 4;
            grid.Columns[0].HeaderText = "Status";
            grid.Columns[1].HeaderText = "Start A";
            grid.Columns[2].HeaderText = "Start B";
            grid.Columns[3].HeaderText = "Length";
            foreach (DiffResultSpan span in diffLines)
            {
                grid.Rows.Add(span.Status.ToString(), span.SourceIndex, span.DestIndex, span.Length);
            }
        }
    }
}
