namespace SaveViewer
{
    partial class Window_Scanner
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.b_Scan = new System.Windows.Forms.Button();
            this.tb_SearchText = new System.Windows.Forms.TextBox();
            this.lb_Result = new System.Windows.Forms.ListBox();
            this.gb_Options = new System.Windows.Forms.GroupBox();
            this.cbx_WholeWord = new System.Windows.Forms.CheckBox();
            this.l_SearchText = new System.Windows.Forms.Label();
            this.gb_Result = new System.Windows.Forms.GroupBox();
            this.p_Status = new System.Windows.Forms.Panel();
            this.l_Status_Text = new System.Windows.Forms.Label();
            this.l_Status_Label = new System.Windows.Forms.Label();
            this.cms_Result = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmi_cmsResult_Remove = new System.Windows.Forms.ToolStripMenuItem();
            this.gb_Options.SuspendLayout();
            this.gb_Result.SuspendLayout();
            this.p_Status.SuspendLayout();
            this.cms_Result.SuspendLayout();
            this.SuspendLayout();
            // 
            // b_Scan
            // 
            this.b_Scan.Location = new System.Drawing.Point(9, 39);
            this.b_Scan.Name = "b_Scan";
            this.b_Scan.Size = new System.Drawing.Size(389, 23);
            this.b_Scan.TabIndex = 0;
            this.b_Scan.Text = "scan";
            this.b_Scan.UseVisualStyleBackColor = true;
            this.b_Scan.Click += new System.EventHandler(this.b_Scan_Click);
            // 
            // tb_SearchText
            // 
            this.tb_SearchText.Location = new System.Drawing.Point(79, 13);
            this.tb_SearchText.Name = "tb_SearchText";
            this.tb_SearchText.Size = new System.Drawing.Size(233, 20);
            this.tb_SearchText.TabIndex = 1;
            // 
            // lb_Result
            // 
            this.lb_Result.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_Result.FormattingEnabled = true;
            this.lb_Result.HorizontalScrollbar = true;
            this.lb_Result.Location = new System.Drawing.Point(3, 16);
            this.lb_Result.Name = "lb_Result";
            this.lb_Result.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lb_Result.Size = new System.Drawing.Size(413, 286);
            this.lb_Result.TabIndex = 2;
            this.lb_Result.DoubleClick += new System.EventHandler(this.lb_Result_DoubleClick);
            this.lb_Result.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lb_Result_MouseUp);
            // 
            // gb_Options
            // 
            this.gb_Options.Controls.Add(this.cbx_WholeWord);
            this.gb_Options.Controls.Add(this.l_SearchText);
            this.gb_Options.Controls.Add(this.tb_SearchText);
            this.gb_Options.Controls.Add(this.b_Scan);
            this.gb_Options.Dock = System.Windows.Forms.DockStyle.Top;
            this.gb_Options.Location = new System.Drawing.Point(0, 0);
            this.gb_Options.Name = "gb_Options";
            this.gb_Options.Size = new System.Drawing.Size(419, 74);
            this.gb_Options.TabIndex = 3;
            this.gb_Options.TabStop = false;
            this.gb_Options.Text = "Options";
            // 
            // cbx_WholeWord
            // 
            this.cbx_WholeWord.AutoSize = true;
            this.cbx_WholeWord.Location = new System.Drawing.Point(318, 16);
            this.cbx_WholeWord.Name = "cbx_WholeWord";
            this.cbx_WholeWord.Size = new System.Drawing.Size(80, 17);
            this.cbx_WholeWord.TabIndex = 6;
            this.cbx_WholeWord.Text = "whole word";
            this.cbx_WholeWord.UseVisualStyleBackColor = true;
            // 
            // l_SearchText
            // 
            this.l_SearchText.AutoSize = true;
            this.l_SearchText.Location = new System.Drawing.Point(6, 16);
            this.l_SearchText.Name = "l_SearchText";
            this.l_SearchText.Size = new System.Drawing.Size(67, 13);
            this.l_SearchText.TabIndex = 5;
            this.l_SearchText.Text = "Scan for text";
            // 
            // gb_Result
            // 
            this.gb_Result.Controls.Add(this.lb_Result);
            this.gb_Result.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_Result.Location = new System.Drawing.Point(0, 74);
            this.gb_Result.Name = "gb_Result";
            this.gb_Result.Size = new System.Drawing.Size(419, 305);
            this.gb_Result.TabIndex = 4;
            this.gb_Result.TabStop = false;
            this.gb_Result.Text = "Results";
            // 
            // p_Status
            // 
            this.p_Status.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.p_Status.Controls.Add(this.l_Status_Text);
            this.p_Status.Controls.Add(this.l_Status_Label);
            this.p_Status.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.p_Status.Location = new System.Drawing.Point(0, 379);
            this.p_Status.Name = "p_Status";
            this.p_Status.Size = new System.Drawing.Size(419, 20);
            this.p_Status.TabIndex = 9;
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
            // cms_Result
            // 
            this.cms_Result.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_cmsResult_Remove});
            this.cms_Result.Name = "cms_Result";
            this.cms_Result.Size = new System.Drawing.Size(153, 48);
            // 
            // tsmi_cmsResult_Remove
            // 
            this.tsmi_cmsResult_Remove.Name = "tsmi_cmsResult_Remove";
            this.tsmi_cmsResult_Remove.Size = new System.Drawing.Size(152, 22);
            this.tsmi_cmsResult_Remove.Text = "remove";
            this.tsmi_cmsResult_Remove.Click += new System.EventHandler(this.tsmi_cmsResult_Remove_Click);
            // 
            // Window_Scanner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(419, 399);
            this.Controls.Add(this.gb_Result);
            this.Controls.Add(this.p_Status);
            this.Controls.Add(this.gb_Options);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "Window_Scanner";
            this.Text = "SaveViewer Scanner";
            this.gb_Options.ResumeLayout(false);
            this.gb_Options.PerformLayout();
            this.gb_Result.ResumeLayout(false);
            this.p_Status.ResumeLayout(false);
            this.p_Status.PerformLayout();
            this.cms_Result.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button b_Scan;
        private System.Windows.Forms.TextBox tb_SearchText;
        private System.Windows.Forms.ListBox lb_Result;
        private System.Windows.Forms.GroupBox gb_Options;
        private System.Windows.Forms.GroupBox gb_Result;
        private System.Windows.Forms.Label l_SearchText;
        private System.Windows.Forms.Panel p_Status;
        private System.Windows.Forms.Label l_Status_Text;
        private System.Windows.Forms.Label l_Status_Label;
        private System.Windows.Forms.CheckBox cbx_WholeWord;
        private System.Windows.Forms.ContextMenuStrip cms_Result;
        private System.Windows.Forms.ToolStripMenuItem tsmi_cmsResult_Remove;
    }
}
