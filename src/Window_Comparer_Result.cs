/*
 * Shows the result of a text compare as a four-column grid inside the form that Window_Result
 * builds. Each diff span becomes as many rows as its length, and each row holds the line number
 * and text from A and from B. A side that the span lacks is left blank. All rows are collected
 * first and added to the grid in one call at the end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DiffEngineLibrary;

namespace SaveViewer
{
    /// <summary>
    /// Lists file A and file B side by side: unchanged lines white, changed lines khaki, lines
    /// deleted from A salmon and lines added in B pale green.
    /// </summary>
    public class Window_Comparer_Result : Window_Result
    {
        /// <summary>
        /// The elapsed time is shown with three decimals in the title, so 1.23456 seconds becomes
        /// "1.235".
        /// </summary>
        public Window_Comparer_Result(DiffList_TextFile source, DiffList_TextFile destination, ArrayList diffLines, double seconds)
            : base("Results: " + seconds.ToString("0.000") + " secs.", DataGridViewAutoSizeColumnsMode.DisplayedCells)
        {
            this.ClientSize = new Size(784, 461);
            this.StartPosition = FormStartPosition.CenterParent;
            DataGridView grid = this.getDataGridView();
            grid.ColumnCount = 4;
            grid.Columns[0].HeaderText = "Line A";
            grid.Columns[1].HeaderText = "File A";
            grid.Columns[2].HeaderText = "Line B";
            grid.Columns[3].HeaderText = "File B";

            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            foreach (DiffResultSpan span in diffLines)
            {
                Color color = Color.White;
                // NoChange has no case here, so unchanged lines keep the white set just above.
                switch (span.Status)
                {
                    case DiffResultSpanStatus.Replace: color = Color.Khaki; break;
                    case DiffResultSpanStatus.DeleteSource: color = Color.LightSalmon; break;
                    case DiffResultSpanStatus.AddDestination: color = Color.PaleGreen; break;
                }
                // A span with SourceIndex 4 and Length 2 gives rows labelled 5 and 6, because the
                // labels are 1-based and the file indexes are 0-based. DeleteSource and
                // AddDestination spans carry -1 for the side they lack, so that side's cells stay
                // empty.
                for (int i = 0; i < span.Length; i++)
                {
                    DataGridViewRow r = new DataGridViewRow();
                    // This gives the row one cell per grid column, so it needs the ColumnCount set
                    // above.
                    r.CreateCells(grid);
                    if (span.SourceIndex >= 0)
                    {
                        r.Cells[0].Value = span.SourceIndex + i + 1;
                        r.Cells[1].Value = source.GetByIndex(span.SourceIndex + i);
                    }
                    if (span.DestIndex >= 0)
                    {
                        r.Cells[2].Value = span.DestIndex + i + 1;
                        r.Cells[3].Value = destination.GetByIndex(span.DestIndex + i);
                    }
                    r.DefaultCellStyle.BackColor = color;
                    rows.Add(r);
                }
            }
            grid.Rows.AddRange(rows.ToArray());
        }
    }
}
