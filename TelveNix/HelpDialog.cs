using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TelveNix
{
    /// <summary>
    /// Shows the help text shipped with the program, with the revision in the title.
    /// </summary>
    public class HelpDialog : Form
    {
        public HelpDialog(string swRev)
        {
            Text = "Help - Rev " + swRev;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(620, 360);

            TextBox textHelp = new TextBox();
            textHelp.Multiline = true;
            textHelp.ReadOnly = true;
            textHelp.ScrollBars = ScrollBars.Vertical;
            textHelp.Dock = DockStyle.Fill;
            textHelp.Text = File.ReadAllText(FileManager.HelpFileLocation).Replace("\r\n", "\n").Replace("\n", "\r\n");
            Controls.Add(textHelp);
        }
    }
}
