namespace SaveViewer
{
    partial class Window_Debug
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
            this.tb_Debug = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // tb_Debug
            // 
            this.tb_Debug.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_Debug.Location = new System.Drawing.Point(0, 0);
            this.tb_Debug.Multiline = true;
            this.tb_Debug.Name = "tb_Debug";
            this.tb_Debug.ReadOnly = true;
            this.tb_Debug.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tb_Debug.Size = new System.Drawing.Size(484, 261);
            this.tb_Debug.TabIndex = 0;
            this.tb_Debug.WordWrap = false;
            // 
            // Window_Debug
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 261);
            this.Controls.Add(this.tb_Debug);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "Window_Debug";
            this.Text = "Window_Debug";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox tb_Debug;
    }
}
