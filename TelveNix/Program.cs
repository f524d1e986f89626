using System;
using System.Windows.Forms;

namespace TelveNix
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
