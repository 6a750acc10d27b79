namespace SaveViewer
{
    partial class Window_Bookmarks
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dgv_Bookmarks = new System.Windows.Forms.DataGridView();
            this.p_Control = new System.Windows.Forms.Panel();
            this.b_Save = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Bookmarks)).BeginInit();
            this.p_Control.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgv_Bookmarks
            // 
            this.dgv_Bookmarks.AllowUserToAddRows = false;
            this.dgv_Bookmarks.AllowUserToDeleteRows = false;
            this.dgv_Bookmarks.AllowUserToOrderColumns = true;
            this.dgv_Bookmarks.AllowUserToResizeColumns = false;
            this.dgv_Bookmarks.AllowUserToResizeRows = false;
            this.dgv_Bookmarks.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgv_Bookmarks.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_Bookmarks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_Bookmarks.Location = new System.Drawing.Point(0, 0);
            this.dgv_Bookmarks.MultiSelect = false;
            this.dgv_Bookmarks.Name = "dgv_Bookmarks";
            this.dgv_Bookmarks.RowHeadersVisible = false;
            this.dgv_Bookmarks.Size = new System.Drawing.Size(297, 224);
            this.dgv_Bookmarks.TabIndex = 11;
            // 
            // p_Control
            // 
            this.p_Control.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.p_Control.Controls.Add(this.b_Save);
            this.p_Control.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.p_Control.Location = new System.Drawing.Point(0, 224);
            this.p_Control.Margin = new System.Windows.Forms.Padding(2);
            this.p_Control.Name = "p_Control";
            this.p_Control.Size = new System.Drawing.Size(297, 34);
            this.p_Control.TabIndex = 12;
            // 
            // b_Save
            // 
            this.b_Save.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_Save.Location = new System.Drawing.Point(0, 0);
            this.b_Save.Margin = new System.Windows.Forms.Padding(2);
            this.b_Save.Name = "b_Save";
            this.b_Save.Size = new System.Drawing.Size(293, 30);
            this.b_Save.TabIndex = 0;
            this.b_Save.Text = "save";
            this.b_Save.UseVisualStyleBackColor = true;
            this.b_Save.Click += new System.EventHandler(this.b_Save_Click);
            // 
            // Window_Bookmarks
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(297, 258);
            this.Controls.Add(this.dgv_Bookmarks);
            this.Controls.Add(this.p_Control);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "Window_Bookmarks";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SaveViewer Bookmarks Manager";
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Bookmarks)).EndInit();
            this.p_Control.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgv_Bookmarks;
        private System.Windows.Forms.Panel p_Control;
        private System.Windows.Forms.Button b_Save;
    }
}
