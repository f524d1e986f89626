using System.Windows.Forms;

namespace TelveNix
{
    // Full-screen tables of one channel each. MainForm creates and hides them; nothing shows them.
    public class NorritroUCFullScreenListCH1 : UserControl
    {
        public NorritroUCFullScreenListCH1(MainForm parent) { }
    }

    public class NorritroUCFullScreenListCH2 : UserControl
    {
        public NorritroUCFullScreenListCH2(MainForm parent) { }
    }

    public class NorritroUCFullScreenListCH3 : UserControl
    {
        public NorritroUCFullScreenListCH3(MainForm parent) { }
    }

    public class NorritroUCFullScreenListCH4 : UserControl
    {
        public NorritroUCFullScreenListCH4(MainForm parent) { }
    }

    // Only created or declared by MainForm; nothing uses them beyond that.
    public class NorritroUCBase : UserControl
    {
    }

    public class ExcelExporter
    {
    }

    public class OfficeInitThread
    {
    }
}
