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
    public class Window_Comparer_Result : Form
    {
        private System.Windows.Forms.DataGridView dgv_Result;

        public Window_Comparer_Result(DiffList_TextFile source, DiffList_TextFile destination, ArrayList diffLines, double seconds)
        {
            this.InitializeComponent();
            this.Text = "Results: " + seconds.ToString("0.000") + " secs.";

            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            foreach (DiffResultSpan span in diffLines)
            {
                Color color = Color.White;
                switch (span.Status)
                {
                    case DiffResultSpanStatus.Replace: color = Color.Khaki; break;
                    case DiffResultSpanStatus.DeleteSource: color = Color.LightSalmon; break;
                    case DiffResultSpanStatus.AddDestination: color = Color.PaleGreen; break;
                }
                for (int i = 0; i < span.Length; i++)
                {
                    DataGridViewRow r = new DataGridViewRow();
                    r.CreateCells(this.dgv_Result);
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
            this.dgv_Result.Rows.AddRange(rows.ToArray());
        }

        private void InitializeComponent()
        {
            this.dgv_Result = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Result)).BeginInit();
            this.SuspendLayout();
            // 
            // dgv_Result
            // 
            this.dgv_Result.AllowUserToAddRows = false;
            this.dgv_Result.AllowUserToDeleteRows = false;
            this.dgv_Result.AllowUserToResizeRows = false;
            this.dgv_Result.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgv_Result.ColumnCount = 4;
            this.dgv_Result.Columns[0].HeaderText = "Line A";
            this.dgv_Result.Columns[1].HeaderText = "File A";
            this.dgv_Result.Columns[2].HeaderText = "Line B";
            this.dgv_Result.Columns[3].HeaderText = "File B";
            this.dgv_Result.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_Result.Location = new System.Drawing.Point(0, 0);
            this.dgv_Result.Name = "dgv_Result";
            this.dgv_Result.ReadOnly = true;
            this.dgv_Result.RowHeadersVisible = false;
            this.dgv_Result.Size = new System.Drawing.Size(784, 461);
            this.dgv_Result.TabIndex = 0;
            // 
            // Window_Comparer_Result
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 461);
            this.Controls.Add(this.dgv_Result);
            this.Name = "Window_Comparer_Result";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Result)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
