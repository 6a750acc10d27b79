/*
 * Lets the user pick two files and compare them. DiffEngineLibrary can compare them as text or
 * binary lists and show the report in a modal result window, or a plain line-by-line dump goes to
 * the console. On each Compare click, the checked compare-method menu item is mapped to a
 * DiffEngineLevel in _level, which picks the path. The text and binary diffs load both files
 * before diffing and restore the wait cursor on every exit.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using DiffEngineLibrary;

namespace SaveViewer
{
	public class Window_Comparer
    : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label l_FileA;
		private System.Windows.Forms.Label l_FileB;
		private System.Windows.Forms.Button b_Compare;
		private System.Windows.Forms.TextBox tb_FileA;
		private System.Windows.Forms.Button b_FileASelect;
		private System.Windows.Forms.Button b_FileBSelect;
		private System.Windows.Forms.TextBox tb_FileB;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.MenuStrip menuStrip;
		private System.Windows.Forms.ToolStripMenuItem tsmi_Options;
		private System.Windows.Forms.ToolStripMenuItem tsmi_Binary;
		/// <summary>
		/// Overwritten on every Compare click from the checked menu item, so this initial value
		/// matters only before the first compare.
		/// </summary>
		DiffEngineLibrary.DiffEngineLevel _level = DiffEngineLevel.Fast;
		private System.Windows.Forms.ToolStripMenuItem tsmi_CompareMethods;
		private System.Windows.Forms.ToolStripMenuItem tsmi_CompareMethod_Fast;
		private System.Windows.Forms.ToolStripMenuItem tsmi_CompareMethod_Normal;
		private System.Windows.Forms.ToolStripMenuItem tsmi_CompareMethod_Slow;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.GroupBox gb_Files;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem tsmi_CompareMethod_Simple;

		/// <summary>
		/// Start folder for the file dialogs; it stays null when the form is built with null.
		/// </summary>
		private string tempDirectoryPath;

		public Window_Comparer(string tempDirectoryPath)
		{
			this.InitializeComponent();
			// A null path, as passed by the standalone Main below, fills both boxes with fixed
			// sample paths instead of setting a start folder.
			if( tempDirectoryPath == null )
			{
				this.tb_FileA.Text="d:\\temp\\testA.txt";
				this.tb_FileB.Text="d:\\temp\\testB.txt";
			}else{
				this.tempDirectoryPath = tempDirectoryPath;
			}

		}

	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			if (components != null) 
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}


		private void InitializeComponent()
		{
			this.b_Compare = new System.Windows.Forms.Button();
			this.l_FileA = new System.Windows.Forms.Label();
			this.l_FileB = new System.Windows.Forms.Label();
			this.tb_FileA = new System.Windows.Forms.TextBox();
			this.b_FileASelect = new System.Windows.Forms.Button();
			this.b_FileBSelect = new System.Windows.Forms.Button();
			this.tb_FileB = new System.Windows.Forms.TextBox();
			this.menuStrip = new System.Windows.Forms.MenuStrip();
			this.tsmi_Options = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmi_Binary = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmi_CompareMethods = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmi_CompareMethod_Fast = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmi_CompareMethod_Normal = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmi_CompareMethod_Slow = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmi_CompareMethod_Simple = new System.Windows.Forms.ToolStripMenuItem();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.gb_Files = new System.Windows.Forms.GroupBox();
			this.menuStrip.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.gb_Files.SuspendLayout();
			this.SuspendLayout();
			// 
			// b_Compare
			// 
			this.b_Compare.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.b_Compare.Location = new System.Drawing.Point(0, 100);
			this.b_Compare.Name = "b_Compare";
			this.b_Compare.Size = new System.Drawing.Size(344, 20);
			this.b_Compare.TabIndex = 8;
			this.b_Compare.Text = "Compare";
			this.b_Compare.Click += new System.EventHandler(this.cmdCompare_Click);
			// 
			// l_FileA
			// 
			this.l_FileA.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.l_FileA.Location = new System.Drawing.Point(3, 6);
			this.l_FileA.Name = "l_FileA";
			this.l_FileA.Size = new System.Drawing.Size(44, 15);
			this.l_FileA.TabIndex = 0;
			this.l_FileA.Text = "Flie A:";
			// 
			// l_FileB
			// 
			this.l_FileB.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.l_FileB.Location = new System.Drawing.Point(3, 34);
			this.l_FileB.Name = "l_FileB";
			this.l_FileB.Size = new System.Drawing.Size(44, 16);
			this.l_FileB.TabIndex = 3;
			this.l_FileB.Text = "File B:";
			// 
			// tb_FileA
			// 
			this.tb_FileA.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tb_FileA.Location = new System.Drawing.Point(53, 3);
			this.tb_FileA.Name = "tb_FileA";
			this.tb_FileA.Size = new System.Drawing.Size(230, 20);
			this.tb_FileA.TabIndex = 1;
			// 
			// b_FileASelect
			// 
			this.b_FileASelect.Dock = System.Windows.Forms.DockStyle.Fill;
			this.b_FileASelect.Location = new System.Drawing.Point(289, 3);
			this.b_FileASelect.Name = "b_FileASelect";
			this.b_FileASelect.Size = new System.Drawing.Size(46, 22);
			this.b_FileASelect.TabIndex = 2;
			this.b_FileASelect.Text = "...";
			this.b_FileASelect.Click += new System.EventHandler(this.cmdSource_Click);
			// 
			// b_FileBSelect
			// 
			this.b_FileBSelect.Dock = System.Windows.Forms.DockStyle.Fill;
			this.b_FileBSelect.Location = new System.Drawing.Point(289, 31);
			this.b_FileBSelect.Name = "b_FileBSelect";
			this.b_FileBSelect.Size = new System.Drawing.Size(46, 23);
			this.b_FileBSelect.TabIndex = 5;
			this.b_FileBSelect.Text = "...";
			this.b_FileBSelect.Click += new System.EventHandler(this.cmdDestination_Click);
			// 
			// tb_FileB
			// 
			this.tb_FileB.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tb_FileB.Location = new System.Drawing.Point(53, 31);
			this.tb_FileB.Name = "tb_FileB";
			this.tb_FileB.Size = new System.Drawing.Size(230, 20);
			this.tb_FileB.TabIndex = 4;
			// 
			// menuStrip
			// 
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_Options});
			this.menuStrip.Location = new System.Drawing.Point(0, 0);
			this.menuStrip.Name = "menuStrip";
			this.menuStrip.Size = new System.Drawing.Size(344, 24);
			this.menuStrip.TabIndex = 9;
			this.menuStrip.Text = "menuStrip1";
			// 
			// tsmi_Options
			// 
			this.tsmi_Options.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_Binary,
            this.tsmi_CompareMethods});
			this.tsmi_Options.Name = "tsmi_Options";
			this.tsmi_Options.Size = new System.Drawing.Size(61, 20);
			this.tsmi_Options.Text = "Options";
			// 
			// tsmi_Binary
			// 
			this.tsmi_Binary.CheckOnClick = true;
			this.tsmi_Binary.Enabled = false;
			this.tsmi_Binary.Name = "tsmi_Binary";
			this.tsmi_Binary.Size = new System.Drawing.Size(166, 22);
			this.tsmi_Binary.Text = "binary compare";
			// 
			// tsmi_CompareMethods
			// 
			this.tsmi_CompareMethods.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_CompareMethod_Fast,
            this.tsmi_CompareMethod_Normal,
            this.tsmi_CompareMethod_Slow,
            this.toolStripSeparator1,
            this.tsmi_CompareMethod_Simple});
			this.tsmi_CompareMethods.Name = "tsmi_CompareMethods";
			this.tsmi_CompareMethods.Size = new System.Drawing.Size(166, 22);
			this.tsmi_CompareMethods.Text = "compare method";
			// 
			// tsmi_CompareMethod_Fast
			// 
			this.tsmi_CompareMethod_Fast.Checked = true;
			this.tsmi_CompareMethod_Fast.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tsmi_CompareMethod_Fast.Name = "tsmi_CompareMethod_Fast";
			this.tsmi_CompareMethod_Fast.Size = new System.Drawing.Size(152, 22);
			this.tsmi_CompareMethod_Fast.Text = "fast";
			this.tsmi_CompareMethod_Fast.Click += new System.EventHandler(this.tsmi_CompareMethod_Click);
			// 
			// tsmi_CompareMethod_Normal
			// 
			this.tsmi_CompareMethod_Normal.Name = "tsmi_CompareMethod_Normal";
			this.tsmi_CompareMethod_Normal.Size = new System.Drawing.Size(152, 22);
			this.tsmi_CompareMethod_Normal.Text = "normal";
			this.tsmi_CompareMethod_Normal.Click += new System.EventHandler(this.tsmi_CompareMethod_Click);
			// 
			// tsmi_CompareMethod_Slow
			// 
			this.tsmi_CompareMethod_Slow.Name = "tsmi_CompareMethod_Slow";
			this.tsmi_CompareMethod_Slow.Size = new System.Drawing.Size(152, 22);
			this.tsmi_CompareMethod_Slow.Text = "slow";
			this.tsmi_CompareMethod_Slow.Click += new System.EventHandler(this.tsmi_CompareMethod_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
			// 
			// tsmi_CompareMethod_Simple
			// 
			this.tsmi_CompareMethod_Simple.Name = "tsmi_CompareMethod_Simple";
			this.tsmi_CompareMethod_Simple.Size = new System.Drawing.Size(152, 22);
			this.tsmi_CompareMethod_Simple.Text = "simple";
			this.tsmi_CompareMethod_Simple.Visible = false;
			this.tsmi_CompareMethod_Simple.Click += new System.EventHandler(this.tsmi_CompareMethod_Click);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 3;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
			this.tableLayoutPanel1.Controls.Add(this.l_FileA, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.l_FileB, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.b_FileASelect, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.tb_FileB, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.tb_FileA, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.b_FileBSelect, 2, 1);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(338, 57);
			this.tableLayoutPanel1.TabIndex = 10;
			// 
			// gb_Files
			// 
			this.gb_Files.Controls.Add(this.tableLayoutPanel1);
			this.gb_Files.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gb_Files.Location = new System.Drawing.Point(0, 24);
			this.gb_Files.Name = "gb_Files";
			this.gb_Files.Size = new System.Drawing.Size(344, 76);
			this.gb_Files.TabIndex = 11;
			this.gb_Files.TabStop = false;
			this.gb_Files.Text = "Files";
			// 
			// Window_Comparer
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(344, 120);
			this.Controls.Add(this.gb_Files);
			this.Controls.Add(this.b_Compare);
			this.Controls.Add(this.menuStrip);
			this.MainMenuStrip = this.menuStrip;
			this.Name = "Window_Comparer";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Savegame Compare Tool";
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.gb_Files.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}


		[STAThread]
		static void Main() 
		{
			Application.Run(new Window_Comparer(null));
		}



		/// <summary>
		/// Returns the chosen path, or an empty string on cancel. Cancelling a pick therefore
		/// clears its text box, and the later validity check rejects it.
		/// </summary>
		private string GetFileName()
		{	
			string result = string.Empty;

			OpenFileDialog openFileDialog1 = new OpenFileDialog();
			openFileDialog1.InitialDirectory = this.tempDirectoryPath;
			openFileDialog1.Filter = "All files (*.*)|*.*";
			openFileDialog1.FilterIndex = 1 ;
			openFileDialog1.RestoreDirectory = false ;

			if(openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				result = openFileDialog1.FileName;
			}

			return result;
		}

		private void cmdSource_Click(object sender, System.EventArgs e)
		{
			this.tb_FileA.Text = GetFileName();
		}

		private void cmdDestination_Click(object sender, System.EventArgs e)
		{
			this.tb_FileB.Text = GetFileName();
		}

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// True only for a non-empty name of an existing file; the compare handler checks both
		/// boxes with it before anything is read.
		/// </summary>
		private bool ValidFile(string fname)
		{
			if( fname != string.Empty 
				&& File.Exists(fname) )
			{							
				return(true);
			}

			return(false);
		}

		/// <summary>
		/// Compares line i of A with line i of B for each index of A and prints A's differing lines
		/// with zero-based indexes. Identical files print only the progress lines.
		/// </summary>
		void simpleCompare( string sFile, string dFile)
		{
			Console.WriteLine("simpleCompare:");
            string[] linesA = File.ReadAllLines(sFile);
			Console.WriteLine("fileA read.");
            string[] linesB = File.ReadAllLines(dFile);
			Console.WriteLine("fileB read.");
            for (int i = 0; i < linesA.Length; i++)
            {
                if (linesA[i] != linesB[i])
                {
					Console.WriteLine("Line: "+i+" : "+linesA[i]);
				}
			}
		}

        /// <summary>
        ///  Text compare method using FILE A and FILE B.
        /// </summary>
        void TextDiff( string sFile, string dFile)
		{
			this.Cursor = Cursors.WaitCursor;
			DiffEngineLibrary.DiffList_TextFile aFile = null;
			DiffEngineLibrary.DiffList_TextFile bFile = null;	
			// Loading has its own try, so a file that fails to load gets a short File Error box.
			// Failures inside the diff below show the message plus its stack trace.
			try
			{
				aFile = new DiffEngineLibrary.DiffList_TextFile( sFile );
				bFile = new DiffEngineLibrary.DiffList_TextFile( dFile );
			}catch( Exception ex)
			{
				this.Cursor = Cursors.Default;

				MessageBox.Show(ex.Message, "File Error");
				return;
			}

			try
			{
				double elapsedTime = 0;
				DiffEngineLibrary.DiffEngine diff = new DiffEngineLibrary.DiffEngine();
				elapsedTime = diff.ProcessDiff(aFile, bFile, 
					this._level);

				//producce human readable differences 
				ArrayList results = diff.DiffReport();

				//show resutls to user
				Window_Comparer_Result wtr = new Window_Comparer_Result(
					aFile,
					bFile, 
					results, elapsedTime );
				// ShowDialog blocks until the result window closes, so disposal and the cursor
				// reset wait for the user.
				wtr.ShowDialog();
				wtr.Dispose();
			}catch( Exception ex)
			{
				this.Cursor = Cursors.Default;
				MessageBox.Show(
                    ex.Message+Environment.NewLine+Environment.NewLine+"***STACK***"+Environment.NewLine+ex.StackTrace, "Compare Error");
				return;
			}

			this.Cursor = Cursors.Default;
		} 


        /// <summary>
        /// Follows the same flow as TextDiff with byte-level lists; the report goes straight to the
        /// binary result window without the file lists.
        /// </summary>
        void BinaryDiff( string sFile, string dFile)
		{

			this.Cursor = Cursors.WaitCursor;
			DiffEngineLibrary.DiffList_BinaryFile aFile = null;
			DiffEngineLibrary.DiffList_BinaryFile bFile = null;	
			try
			{
				aFile = new DiffEngineLibrary.DiffList_BinaryFile( sFile );
				bFile = new DiffEngineLibrary.DiffList_BinaryFile( dFile );
			}catch( Exception ex)
			{
				this.Cursor = Cursors.Default;

				MessageBox.Show(ex.Message, "File Error");
				return;
			}


			try
			{
				double elapsedTime = 0;
				DiffEngine diff = new DiffEngine();
				elapsedTime = diff.ProcessDiff(aFile, bFile, 
					this._level);

				Window_Comparer_ResultsBinary wtr = new Window_Comparer_ResultsBinary(
					diff.DiffReport(), 
					elapsedTime );
				wtr.ShowDialog();
				wtr.Dispose();
			}catch( Exception ex)
			{
				this.Cursor = Cursors.Default;
				MessageBox.Show(
					ex.Message+Environment.NewLine+Environment.NewLine+"***STACK***"+Environment.NewLine+ex.StackTrace, "Compare Error");
				return;
			}

			this.Cursor = Cursors.Default;
		} 

        private void cmdCompare_Click(object sender, System.EventArgs e)
        {
			// The trimmed text is what gets validated and compared, so spaces around a pasted path
			// are ignored.
			string sf = this.tb_FileA.Text.Trim();
			string df = this.tb_FileB.Text.Trim();

			if( ! this.ValidFile(sf) )
			{
				MessageBox.Show( "File_A file name is invalid." ,"Invalid File");
				tb_FileA.Focus();
				return;
			}

			if( ! this.ValidFile(df) )
			{
				MessageBox.Show( "File_B file name is invalid."  ,"Invalid File");
				tb_FileB.Focus();
				return;
			}

			// Maps menu to level: fast gives Fast, normal gives Medium, and slow gives
			// SlowPerfect. Simple, or no checked item, gives None and takes the console
			// comparison.
			if (this.tsmi_CompareMethod_Fast.Checked)
				this._level = DiffEngineLevel.Fast;
			else if(this.tsmi_CompareMethod_Normal.Checked)
                this._level = DiffEngineLevel.Medium;
			else if (this.tsmi_CompareMethod_Slow.Checked)
                this._level = DiffEngineLevel.SlowPerfect;
			else
				this._level = DiffEngineLevel.None;

			Console.WriteLine("_level = "+this._level.ToString() );
			if( this._level != DiffEngineLevel.None)
			{
				// The binary or text choice applies only to engine levels; the simple path ignores
				// it.
				if(this.tsmi_Binary.Checked)
				{
					this.BinaryDiff( sf, df);
				}
				else
				{
					this.TextDiff( sf, df);
				}
			}				
			else
			{
				this.simpleCompare( sf, df);
			}
		}

		/// <summary>
		/// Shared by all four method items. It clears every check, then re-checks one by the
		/// sender's ToString, which for a menu item is its Text. For example, renaming the fast
		/// item's Text to "Fast" would match no case and leave all items unchecked, so Compare
		/// would fall back to the console path.
		/// </summary>
		private void tsmi_CompareMethod_Click(object sender, EventArgs e)
		{
			tsmi_CompareMethod_Fast.Checked = false;
			tsmi_CompareMethod_Normal.Checked = false;
			tsmi_CompareMethod_Slow.Checked = false;
            tsmi_CompareMethod_Simple.Checked = false;
            switch (sender.ToString())
			{
				case "fast":
					tsmi_CompareMethod_Fast.Checked = true;
					break;
				case "normal":
					tsmi_CompareMethod_Normal.Checked = true;
					break;
				case "slow":
					tsmi_CompareMethod_Slow.Checked = true;
					break;
				case "simple":
					tsmi_CompareMethod_Simple.Checked = true;
					break;
			}
		}
    }
}
