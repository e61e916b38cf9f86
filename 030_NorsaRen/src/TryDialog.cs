using System.Drawing;
using System.Windows.Forms;

namespace NorsaRen
{
    /// <summary>
    /// Modal wait box: a page shows it with ShowDialog while its worker thread runs, and the
    /// worker ends the wait by calling Hide through Tools.SafeInvoke.
    /// </summary>
    public class TryDialog : Form
    {
        public TryDialog()
        {
            this.Text = "Please wait";
            this.ClientSize = new Size(260, 60);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ShowInTaskbar = false;
            this.Controls.Add(new Label() { Text = "Please wait...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
        }
    }
}
