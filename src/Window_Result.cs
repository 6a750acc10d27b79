/*
 * A form holding only a read-only grid docked to fill it; subclasses set its title and column
 * sizing through the constructor and fill it through getDataGridView.
 */
using System;
using System.Windows.Forms;

namespace SaveViewer
{
    public partial class Window_Result : Form
    {
        public Window_Result(String title, DataGridViewAutoSizeColumnsMode autoSizeColumnsMode)
        {
            this.InitializeComponent();
            this.Text = title;
            this.dgv_Result.AutoSizeColumnsMode = autoSizeColumnsMode;
        }

        public DataGridView getDataGridView()
        {
            return this.dgv_Result;
        }
    }
}
