using System;
using System.Windows.Forms;

using TelroLixLibrary;

namespace SaveViewer
{
    public partial class Window_Debug : Form
    {
        public Window_Debug(String title)
        {
            this.InitializeComponent();
            this.Text = title;
        }

        public void debug(String text, bool clear)
        {
            this.debug(text, LogLevelType.INFO, clear);
        }

        public void debug(String text, LogLevelType level, bool clear)
        {
            // The viewer keeps the reference after the user closed this window, so a closed
            // window ignores the call.
            if (this.IsDisposed)
            {
                return;
            }
            if (clear)
            {
                this.tb_Debug.Clear();
            }
            this.tb_Debug.AppendText(level + ": " + text + Environment.NewLine);
        }
    }
}
