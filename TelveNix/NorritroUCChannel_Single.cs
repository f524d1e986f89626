using System;
using System.Windows.Forms;

namespace TelveNix
{
    /// <summary>
    /// Shows the enabled channels' tables as tabs. Single holds them all in one tab control; the
    /// Dual, Tri and Quad forms give each channel in turn a pane of its own.
    /// </summary>
    public class NorritroUCChannel_Single : NorritroUCChannel_Base
    {
        /// <summary>
        /// Mode names by channel and mode code (eDATA_MODE, eDATA_MODE_CH3, eDATA_MODE_CH4).
        /// </summary>
        public static readonly string[][] ModeNames =
        {
            new string[] { "pH", "mV", "ION" },
            new string[] { "pH", "mV", "ION" },
            new string[] { "DO", "BOD", "OUR", "SOUR" },
            new string[] { "COND", "RES", "SAL", "TDS" }
        };

        private TabControl[] panes;
        private int nextPane;

        public NorritroUCChannel_Single() : this(1)
        {
        }

        protected NorritroUCChannel_Single(int paneCount)
        {
            TableLayoutPanel layout = new TableLayoutPanel();
            layout.Dock = DockStyle.Fill;
            layout.ColumnCount = 1;
            layout.RowCount = paneCount;
            panes = new TabControl[paneCount];
            for (int i = 0; i < paneCount; i++)
            {
                layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F / paneCount));
                panes[i] = new TabControl();
                panes[i].Dock = DockStyle.Fill;
                layout.Controls.Add(panes[i], 0, i);
            }
            Controls.Add(layout);
        }

        /// <summary>
        /// Removes every tab; the tables themselves stay and UpdateListView attaches them again.
        /// </summary>
        public void ClearAllTABItems()
        {
            foreach (TabControl pane in panes)
            {
                pane.TabPages.Clear();
            }
            nextPane = 0;
        }

        /// <summary>
        /// Adds a tab holding the channel's table for the mode, in the next pane; the last pane
        /// takes any tabs beyond the pane count.
        /// </summary>
        public void UpdateListView(int nCh, int nMode)
        {
            TabPage page = new TabPage("CH" + nCh + " " + ModeNames[nCh - 1][nMode - 1]);
            page.Controls.Add(AttachListView(nCh, nMode));
            panes[Math.Min(nextPane, panes.Length - 1)].TabPages.Add(page);
            nextPane++;
        }
    }
}
