using System;
using System.Collections;
using System.Windows.Forms;

using DiffEngineLibrary;

namespace SaveViewer
{
    /// <summary>
    /// Lists the spans of a binary compare: status, start in A, start in B and length in bytes.
    /// </summary>
    public class Window_Comparer_ResultsBinary : Form
    {
        private System.Windows.Forms.DataGridView dgv_Result;

        public Window_Comparer_ResultsBinary(ArrayList diffLines, double seconds)
        {
            this.InitializeComponent();
            this.Text = "Binary Results: " + seconds.ToString("0.000") + " secs.";
            foreach (DiffResultSpan span in diffLines)
            {
                this.dgv_Result.Rows.Add(span.Status.ToString(), span.SourceIndex, span.DestIndex, span.Length);
            }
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
            this.dgv_Result.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_Result.ColumnCount = 4;
            this.dgv_Result.Columns[0].HeaderText = "Status";
            this.dgv_Result.Columns[1].HeaderText = "Start A";
            this.dgv_Result.Columns[2].HeaderText = "Start B";
            this.dgv_Result.Columns[3].HeaderText = "Length";
            this.dgv_Result.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_Result.Location = new System.Drawing.Point(0, 0);
            this.dgv_Result.Name = "dgv_Result";
            this.dgv_Result.ReadOnly = true;
            this.dgv_Result.RowHeadersVisible = false;
            this.dgv_Result.Size = new System.Drawing.Size(384, 261);
            this.dgv_Result.TabIndex = 0;
            // 
            // Window_Comparer_ResultsBinary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 261);
            this.Controls.Add(this.dgv_Result);
            this.Name = "Window_Comparer_ResultsBinary";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Result)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
