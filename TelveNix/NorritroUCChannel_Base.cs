/*
 * Turns meter readings from four channels into rows of fourteen detail-view tables and, when data
 * logging is on, passes each new row on for saving. A reading enters through an UpdateOnlineData
 * method. That method pairs the reading with a channel and a mode and gives AddReading a delegate
 * for the matching AddListItem method. AddReading posts the work to the UI thread, where AddRow
 * finds the table through GetListView, runs the delegate while drawing is suspended and compares
 * row counts to find the new row. AttachListView chooses which table is shown, and UpdateModel
 * empties them all.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Library.Core;

namespace TelveNix
{
    /// <summary>
    /// Holds fourteen logging tables, one for each channel and mode pair, all created hidden.
    /// AttachListView chooses which one is shown. Each AddListItem method always writes to its own
    /// fixed table, whichever table is on screen. All members work on the controls directly, so
    /// they must be called on the UI thread.
    /// </summary>
    public class NorritroUCChannel_Base : UserControl
    {

        /// <summary>
        /// Only AddReading reads this flag. Turning it off drops incoming readings instead of
        /// queuing them. Direct calls to AddListItem or AddRow still add rows, and rows already
        /// shown stay.
        /// </summary>
        public bool EnableUpdate
        {
            get { return bEnableUpdate; }
            set { bEnableUpdate = value; }
        }
        /// <summary>
        /// Starts true, so readings are shown from the first call. AddReading reads it before
        /// posting, so a change applies to readings that arrive afterwards, while work already
        /// posted still runs and adds its row.
        /// </summary>
        protected bool bEnableUpdate = true;

        public NorritroUCChannel_Base()
        {
            // Creates the fourteen tables, their headers and their column order. The other members
            // use these fields without null checks.
            InitializeComponent();
        }

        /// <summary>
        /// Only records which channels are on. No table is shown, hidden or cleared here.
        /// </summary>
        public void SetChannel(bool ch1, bool ch2, bool ch3, bool ch4)
        {
            // Each flag is copied as given. A channel set to false here does not stop its
            // UpdateOnlineData methods from adding rows, because AddReading does not look at these
            // flags.
            this.bCh1 = ch1;
            this.bCh2 = ch2;
            this.bCh3 = ch3;
            this.bCh4 = ch4;
        }
        private void NorritroUCChannel_Base_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Maps a channel from 1 to 4 and a mode to its table. Channels 1 and 2 take eDATA_MODE
        /// values, channel 3 takes eDATA_MODE_CH3 and channel 4 takes eDATA_MODE_CH4. The same
        /// integer can therefore pick a different table on each channel. Any other channel or mode
        /// gives null.
        /// </summary>
        public ListView GetListView(int nCh, int nMode)
        {
            // Stays null unless both switches match. Neither switch has a default, so for example
            // nCh 0 or 5 skips every case and returns null.
            ListView listview = null;
            switch (nCh)
            {
                case 1:
                    // Channels 1 and 2 test nMode against the same three eDATA_MODE values, so
                    // only the channel number decides between the first table and its CH2
                    // counterpart.
                    switch (nMode) 
                    {
                        case(int)Library.Core.eDATA_MODE.mode_pH:
                            listview = Logdata_pH;
                            break;
                        case (int)Library.Core.eDATA_MODE.mode_mV:
                            listview = Logdata_mV;
                            break;
                        case (int)Library.Core.eDATA_MODE.mode_ION:
                            listview = Logdata_ION;
                            break;
                    }
                    break;
                case 2:
                    switch (nMode)
                    {
                        case (int)Library.Core.eDATA_MODE.mode_pH:
                            listview = Logdata_pH_CH2;
                            break;
                        case (int)Library.Core.eDATA_MODE.mode_mV:
                            listview = Logdata_mV_CH2;
                            break;
                        case (int)Library.Core.eDATA_MODE.mode_ION:
                            listview = Logdata_ION_CH2;
                            break;
                    }
                    break;
                case 3:
                    // Channel 3 compares against eDATA_MODE_CH3 values, so the caller must pass
                    // the CH3 enum value cast to int, as UpdateOnlineData_DO_Ch3 and the other
                    // channel 3 entry points do.
                    switch (nMode)
                    {
                        case (int)Library.Core.eDATA_MODE_CH3.mode_DO:
                            listview = Logdata_DO;
                            break;
                        case (int)Library.Core.eDATA_MODE_CH3.mode_BOD:
                            listview = Logdata_BOD_CH3;
                            break;
                        case (int)Library.Core.eDATA_MODE_CH3.mode_OUR:
                            listview = Logdata_OUR_CH3;
                            break;
                        case (int)Library.Core.eDATA_MODE_CH3.mode_SOUR:
                            listview = Logdata_SOUR_CH3;
                            break;
                    }
                    break;

                case 4:
                    // Each channel 4 mode maps to the table that the matching AddListItem method
                    // fills, for example mode_SAL to Logdata_Sal. AddRow depends on this match to
                    // find the row that was just added.
                    switch (nMode)
                    {
                        case (int)Library.Core.eDATA_MODE_CH4.mode_COND:
                            listview = Logdata_Cond;
                            break;
                        case (int)Library.Core.eDATA_MODE_CH4.mode_RES:
                            listview = Logdata_Res;
                            break;
                        case (int)Library.Core.eDATA_MODE_CH4.mode_SAL:
                            listview = Logdata_Sal;
                            break;
                        case (int)Library.Core.eDATA_MODE_CH4.mode_TDS:
                            listview = Logdata_TDS;
                            break;
                    }
                    break;

            }
            return listview;
        }

        /// <summary>
        /// Shows the table for the channel and mode, docks it to fill the control, focuses it and
        /// stores it as that channel's current table. Only the chosen table is changed; tables
        /// attached earlier keep their Visible state. nMode must be a value GetListView knows for
        /// that channel, because the result is used at once with no null check. A channel outside 1
        /// to 4 changes nothing and returns null.
        /// </summary>
        public ListView AttachListView(int nCh, int nMode)
        {
            // Stays null only when nCh is outside 1 to 4. In every case branch it is set to the
            // table that was just attached.
            ListView listview = null;
            switch (nCh)
            {
                case 1:
                    // The field is assigned before it is used, so an unknown nMode leaves
                    // ControlCurrentListView_CH1 null and the next line throws
                    // NullReferenceException out of this method.
                    ControlCurrentListView_CH1 = GetListView(1,nMode);
                    // Every table is created hidden, so this line is what makes it appear. Dock
                    // Fill then replaces the small design-time size and location.
                    ControlCurrentListView_CH1.Visible = true;
                    // Docking fills the control's client area and keeps the table sized with the
                    // control when the control is resized.
                    ControlCurrentListView_CH1.Dock = DockStyle.Fill;
                    ControlCurrentListView_CH1.Focus();
                    // HeaderSize makes each column at least as wide as its header text, so the
                    // headers stay readable even while the table has no rows.
                    ControlCurrentListView_CH1.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);                   
                    listview = ControlCurrentListView_CH1;
                    break;
                case 2:
                    // The four branches differ only in the channel number and the field they set.
                    // A change to one branch, such as another resize style, has to be made in all
                    // four to keep the channels alike.
                    ControlCurrentListView_CH2 = GetListView(2,nMode);
                    ControlCurrentListView_CH2.Visible = true;
                    ControlCurrentListView_CH2.Dock = DockStyle.Fill;
                    ControlCurrentListView_CH2.Focus();
                    ControlCurrentListView_CH2.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                    listview = ControlCurrentListView_CH2;
                    break;
                case 3:
                    ControlCurrentListView_CH3 = GetListView(3,nMode);
                    ControlCurrentListView_CH3.Visible = true;
                    ControlCurrentListView_CH3.Dock = DockStyle.Fill;
                    ControlCurrentListView_CH3.Focus();
                    // HeaderSize runs on every attach, so columns that the AddListItem methods
                    // refitted to content go back to their header width each time a table is
                    // attached again.
                    ControlCurrentListView_CH3.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                    listview = ControlCurrentListView_CH3;
                    break;
                case 4:
                    ControlCurrentListView_CH4 = GetListView(4,nMode);
                    ControlCurrentListView_CH4.Visible = true;
                    ControlCurrentListView_CH4.Dock = DockStyle.Fill;
                    ControlCurrentListView_CH4.Focus();
                    ControlCurrentListView_CH4.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                    listview = ControlCurrentListView_CH4;
                    break;
            }
            return listview;
        }

        /// <summary>
        /// Builds one seven-string row from a pH reading and appends it to the channel 1 pH table.
        /// It runs on the UI thread, either directly or through AddRow, which reads the new row
        /// back from the end of the same table.
        /// </summary>
        public void AddListItem_pH_Ch1(pHMeasData pData)
        {
            // Without a native handle the reading is dropped, not queued, so calls made before the
            // table's handle exists lose their rows. AutoResizeColumn and EnsureVisible below act
            // on the native control.
            if (!Logdata_pH.IsHandleCreated)
                return;

            try
            {
                // A null reading is ignored with no message and no row.
                if (pData != null) 
                {
                    // The strings must stay in the table's column order: Reading, Mode, Date/Time,
                    // Temperature, mV Reading, Slope, Meter Model/ Serial No. Subitems are matched
                    // by position, so a missing or extra string shifts every later value under the
                    // wrong header.
                    List<string> retStrs = new List<String>();
                    // Two spaces separate the value from its unit here and on channel 2, while the
                    // other readings use one space.
                    retStrs.Add(pData.m_fpHValue.ToString() + "  " + pData.m_strpHUnit);
                    retStrs.Add(pData.m_strMode);
                    if (GlobalData.MeterInfo.GetMeterModel() == (int)eMODEL.NORRITRO_MODEL_50)
                        retStrs.Add(pData.m_strDate + "/" + pData.m_strTime);
                    else
                        retStrs.Add(pData.m_strDate + "/" + pData.m_strTime);
                    // Temperature and unit are joined with no space between them. Calling ToString
                    // on a null unit throws, which ends in the error box with no row added.
                    retStrs.Add(pData.m_fTempValue.ToString() + pData.m_strTempUnit.ToString());
                    // String concatenation treats a null operand as empty text. A missing unit
                    // therefore leaves only the value followed by a space, and nothing is thrown.
                    retStrs.Add(pData.m_fmVValue + " " + pData.m_strmVUnit);
                    retStrs.Add(pData.m_strSlope);
                    retStrs.Add(pData.m_strModel + "/" + pData.m_strSerialNo);

                    // The first string becomes the item's Text, shown in column 0. The rest become
                    // its subitems for columns 1 onward.
                    ListViewItem item = new ListViewItem(retStrs.ToArray());
                    // The new row is marked selected. MultiSelect is false on all fourteen tables,
                    // so only one row in a table stays selected at a time.
                    item.Selected = true;
                    // Tag holds the reading object itself, not a copy of its text. Later changes
                    // to that object are visible through the row.
                    item.Tag = pData; 

                    Logdata_pH.Items.Add(item);
                    // Column 2 holds the date and time and is refitted to its content after every
                    // add. ColumnContent measures the cells in the column, so this call takes
                    // longer as rows build up.
                    Logdata_pH.AutoResizeColumn(2, ColumnHeaderAutoResizeStyle.ColumnContent);
                    // This must come after Items.Add, because an item can only be scrolled to once
                    // it belongs to a list. It keeps the newest row on screen.
                    item.EnsureVisible();
                }
            }
            catch (Exception Ex)
            {
                // Any failure while building or adding the row ends here. The user sees the
                // message, the method returns normally and the caller is not told. If the failure
                // came after Items.Add, the row stays in the table.
                MessageBox.Show(Ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fills the nine columns of the channel 2 pH table, two more than channel 1: an offset
        /// before the slope and a standardization number after it. The mode string is second, so it
        /// appears under the header titled Sample ID.
        /// </summary>
        public void AddListItem_pH_Ch2(pHMeasData pHDataCh2)
        {
            // The check is made on this table itself, not on the control or on the table currently
            // on screen.
            if (!Logdata_pH_CH2.IsHandleCreated)
                return; 
                
            try
            {
                if (pHDataCh2 != null) 
                {
                    // Nine strings for the nine columns of the channel 2 pH table. They fill its
                    // columns by position, so their order and count decide which header each
                    // value appears under.
                    ListViewItem item = new ListViewItem(new List<string>() { 
                    pHDataCh2.m_fpHValue.ToString() + "  " + pHDataCh2.m_strpHUnit, 
                    pHDataCh2.m_strMode, 
                    pHDataCh2.m_strDate + "/" + pHDataCh2.m_strTime,                 
                    pHDataCh2.m_fTempValue.ToString() + pHDataCh2.m_strTempUnit.ToString(), 
                    pHDataCh2.m_fmVValue + " " + pHDataCh2.m_strmVUnit, 
                    pHDataCh2.m_fOffsetValue+ " " + pHDataCh2.m_strOffsetUnit, 
                    pHDataCh2.m_strSlope,
                    pHDataCh2.m_strStdNo,
                    pHDataCh2.m_strModel + "/"+ pHDataCh2.m_strSerialNo
                    }.ToArray());
                    item.Selected = true;
                    item.Tag = pHDataCh2;
                    Logdata_pH_CH2.Items.Add(item);
                    // Only the date/time column is refitted here. The other eight keep the width
                    // they were given at creation or by AttachListView.
                    Logdata_pH_CH2.AutoResizeColumn(2, ColumnHeaderAutoResizeStyle.ColumnContent);
                    item.EnsureVisible();
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds a seven-string row from an ion reading for the channel 1 ion table. The layout
        /// matches the channel 1 pH row, with the ion value and unit in place of pH.
        /// </summary>
        public void AddListItem_ION_Ch1(IonMeasData ionDataCh1)
        {
            if (!Logdata_ION.IsHandleCreated)
                return;

            try
            {
                if (ionDataCh1 != null)
                {
                    List<string> retStrs = new List<String>();
                    // One space separates the ion value from its unit, unlike the two spaces used
                    // for pH.
                    retStrs.Add(ionDataCh1.m_fIonValue + " " + ionDataCh1.m_strIonUnit);
                    retStrs.Add(ionDataCh1.m_strMode);
                    if (GlobalData.MeterInfo.GetMeterModel() == (int)eMODEL.NORRITRO_MODEL_50)
                        retStrs.Add(ionDataCh1.m_strDate + "/" + ionDataCh1.m_strTime);
                    else
                        retStrs.Add(ionDataCh1.m_strDate + "/" + ionDataCh1.m_strTime);
                    retStrs.Add(ionDataCh1.m_fTempValue.ToString() + ionDataCh1.m_strTempUnit.ToString());
                    retStrs.Add(ionDataCh1.m_fmVValue + " " + ionDataCh1.m_strmVUnit);
                    retStrs.Add(ionDataCh1.m_strSlope);
                    retStrs.Add(ionDataCh1.m_strModel + "/" + ionDataCh1.m_strSerialNo);

                    // The seven strings fill the seven Logdata_ION columns, from Reading to Meter
                    // Model/ Serial No.
                    ListViewItem item = new ListViewItem(retStrs.ToArray());
                    item.Selected = true;
                    item.Tag = ionDataCh1;
                    Logdata_ION.Items.Add(item);
                    // Reading, date/time and slope, at columns 0, 2 and 5, are refitted after each
                    // add. The other columns keep their width.
                    Logdata_ION.AutoResizeColumn(0, ColumnHeaderAutoResizeStyle.ColumnContent);
                    Logdata_ION.AutoResizeColumn(2, ColumnHeaderAutoResizeStyle.ColumnContent);
                    Logdata_ION.AutoResizeColumn(5, ColumnHeaderAutoResizeStyle.ColumnContent);

                    item.EnsureVisible();
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds an eight-string row for the channel 2 ion table. Its extra column, index 6, holds
        /// m_strStdNo.
        /// </summary>
        public void AddListItem_ION_Ch2(IonMeasData ionDataCh2)
        {
            if (!Logdata_ION_CH2.IsHandleCreated)
                return;

            try
            {
                if (ionDataCh2 != null)
                {
                    // Subitems fill columns by their index in the Columns collection. DisplayIndex
                    // only changes where a column is drawn. In this table the headers at index 6
                    // and 7 have swapped DisplayIndex values, so the string order must follow the
                    // index order set in InitializeComponent, not the order seen on screen.
                    ListViewItem item = new ListViewItem(new List<string>() { 
                    ionDataCh2.m_fIonValue + " " + ionDataCh2.m_strIonUnit, 
                    ionDataCh2.m_strMode, 
                    ionDataCh2.m_strDate +"/" +ionDataCh2.m_strTime, 
                    ionDataCh2.m_fTempValue.ToString() + ionDataCh2.m_strTempUnit.ToString(), 
                    ionDataCh2.m_fmVValue+ " " + ionDataCh2.m_strmVUnit, 
                    ionDataCh2.m_strSlope, 
                    ionDataCh2.m_strStdNo,
                    ionDataCh2.m_strModel+"/"+ionDataCh2.m_strSerialNo
                    }.ToArray());
                    item.Selected = true;
                    item.Tag = ionDataCh2;
                    Logdata_ION_CH2.Items.Add(item);
                    // Only column 2 is refitted, while the channel 1 ion table also refits columns
                    // 0 and 5.
                    Logdata_ION_CH2.AutoResizeColumn(2, ColumnHeaderAutoResizeStyle.ColumnContent);
                    item.EnsureVisible();
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Builds a six-string row from a millivolt reading. The fifth string, the offset, goes
        /// under the mV OffSet header.
        /// </summary>
        public void AddListItem_mV_Ch1(mVMeasData mVDataCh1)
        {
            if (!Logdata_mV.IsHandleCreated)
                return;

            try 
            {
                if (mVDataCh1 != null)
                {
                    List<string> retStrs = new List<string>();
                    retStrs.Add(mVDataCh1.m_fmVValue + " " + mVDataCh1.m_strmVUnit);
                    retStrs.Add(mVDataCh1.m_strMode);
                    if (GlobalData.MeterInfo.GetMeterModel() == (int)eMODEL.NORRITRO_MODEL_50)
                        retStrs.Add(mVDataCh1.m_strDate + "/" + mVDataCh1.m_strTime);
                    else
                        retStrs.Add(mVDataCh1.m_strDate + "/" + mVDataCh1.m_strTime);
                    retStrs.Add(mVDataCh1.m_fTempValue.ToString() + mVDataCh1.m_strTempUnit.ToString());
                    // The offset is handled as a string here. An offset starting with "---" is
                    // overwritten with "0.0" on the caller's object itself. The Tag set below, and
                    // any other holder of this reading, therefore also see "0.0" after the call. A
                    // null offset throws at StartsWith, so the error box is shown and no row is
                    // added.
                    if (mVDataCh1.m_fOffsetValue.StartsWith("---"))
                        mVDataCh1.m_fOffsetValue = "0.0";

                    // After the rewrite, an offset of "---" with unit "mV" appears as "0.0 mV".
                    retStrs.Add(mVDataCh1.m_fOffsetValue + " " + mVDataCh1.m_strOffsetUnit);                    
                    retStrs.Add(mVDataCh1.m_strModel + "/" + mVDataCh1.m_strSerialNo);                  

                    ListViewItem item = new ListViewItem(retStrs.ToArray());
                    item.Selected = true;                 
                    item.Tag = mVDataCh1;
                    Logdata_mV.Items.Add(item);
                    Logdata_mV.AutoResizeColumn(2, ColumnHeaderAutoResizeStyle.ColumnContent);
                    item.EnsureVisible();
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds the same six strings as channel 1 and adds them to Logdata_mV_CH2. The second
        /// header of that table reads Sample ID, and the mode string is shown under it.
        /// </summary>
        public void AddListItem_mV_Ch2(mVMeasData mVDataCh2)
        {
            if (!Logdata_mV_CH2.IsHandleCreated)
                return;

            try
            {
                if (mVDataCh2 != null)
                {
                    List<string> retStrs = new List<string>();
                    retStrs.Add(mVDataCh2.m_fmVValue + " " + mVDataCh2.m_strmVUnit);
                    retStrs.Add(mVDataCh2.m_strMode);
                    retStrs.Add(mVDataCh2.m_strDate + "/" + mVDataCh2.m_strTime);
                    retStrs.Add(mVDataCh2.m_fTempValue.ToString() + mVDataCh2.m_strTempUnit.ToString());
                    // This is the same rewrite as on channel 1. A "---" offset becomes "0.0" on
                    // the shared reading object before it is shown, and that change remains after
                    // this method returns.
                    if (mVDataCh2.m_fOffsetValue.StartsWith("---"))
                        mVDataCh2.m_fOffsetValue = "0.0";
                    retStrs.Add(mVDataCh2.m_fOffsetValue + " " + mVDataCh2.m_strOffsetUnit);
                    retStrs.Add(mVDataCh2.m_strModel + "/" + mVDataCh2.m_strSerialNo);

                    ListViewItem item = new ListViewItem(retStrs.ToArray());
                    item.Selected = true;
                    item.Tag = mVDataCh2;
                    Logdata_mV_CH2.Items.Add(item);
                    Logdata_mV_CH2.AutoResizeColumn(2, ColumnHeaderAutoResizeStyle.ColumnContent);
                    item.EnsureVisible();
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Builds an eight-string row from a DOMeasData reading for the channel 3 DO table. It is
        /// the only channel 3 table with a Partial Pressure column.
        /// </summary>
        public void AddListItem_DO_Ch3(DOMeasData doDataCh3)
        {
            if (!Logdata_DO.IsHandleCreated)
                return;

            try 
            {
                if (doDataCh3 != null)
                {
                    // Eight strings, one for each DO column. The barometric value goes under
                    // "Pressure(Manual)" and m_fPressureValue under "Partial Pressure".
                    ListViewItem item = new ListViewItem(new List<string>() { 
                    doDataCh3.m_fConcentrationValue + " " + doDataCh3.m_strConcentrationUnit, 
                    doDataCh3.m_strMode, 
                    doDataCh3.m_strDate + "/" + doDataCh3.m_strTime,
                    doDataCh3.m_fTempValue + doDataCh3.m_strTempUnit,
                    doDataCh3.m_BarofPressureValue + " " + doDataCh3.m_BarostrPressureUnit,
                    doDataCh3.m_fPressureValue + " " + doDataCh3.m_strPressureUnit, 
                    doDataCh3.m_fSalinityValue + " " + doDataCh3.m_strSalinityUnit, 
                    doDataCh3.m_strModel + "/"+ doDataCh3.m_strSerialNo
                    }.ToArray());
                    item.Selected = true;
                    // Rows in this table are given no Tag, so reading Tag from a DO row yields
                    // null.
                    Logdata_DO.Items.Add(item);
                    // Reading, mode, date/time and the manual pressure column are refitted after
                    // each add.
                    Logdata_DO.AutoResizeColumn(0, ColumnHeaderAutoResizeStyle.ColumnContent);
                    Logdata_DO.AutoResizeColumn(1, ColumnHeaderAutoResizeStyle.ColumnContent);
                    Logdata_DO.AutoResizeColumn(2, ColumnHeaderAutoResizeStyle.ColumnContent);
                    Logdata_DO.AutoResizeColumn(4, ColumnHeaderAutoResizeStyle.ColumnContent);
                    item.EnsureVisible();
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds a row for the channel 3 BOD table. That table has no partial pressure column, so
        /// m_fPressureValue goes under the Barometer header.
        /// </summary>
        public void AddListItem_BOD_Ch3(BODMeasData bodDataCh3)
        {
            if (!Logdata_BOD_CH3.IsHandleCreated)
                return;

            try
            {
                if (bodDataCh3 != null)
                {
                    // Seven strings for the seven BOD columns, in the order Reading, Mode,
                    // Date/Time/Channel, Temperature, Barometer, Salinity, model/serial.
                    ListViewItem item = new ListViewItem(new List<string>() { 
                    bodDataCh3.m_fConcentrationValue + bodDataCh3.m_strConcentrationUnit, 
                    bodDataCh3.m_strMode, 
                    bodDataCh3.m_strDate + "/" + bodDataCh3.m_strTime, 
                    bodDataCh3.m_fTempValue + bodDataCh3.m_strTempUnit, 
                    bodDataCh3.m_fPressureValue + " " + bodDataCh3.m_strPressureUnit, 
                    bodDataCh3.m_fSalinityValue + " " + bodDataCh3.m_strSalinityUnit, 
                    bodDataCh3.m_strModel+"/"+bodDataCh3.m_strSerialNo
                    }.ToArray());
                    item.Selected = true;
                    // Tag is set here, so BOD rows carry their reading, unlike DO rows.
                    item.Tag = bodDataCh3;
                    Logdata_BOD_CH3.Items.Add(item);
                    Logdata_BOD_CH3.AutoResizeColumn(2, ColumnHeaderAutoResizeStyle.ColumnContent);
                    item.EnsureVisible();
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Uses the same seven-column layout and string order as BOD, written to the OUR table
        /// instead.
        /// </summary>
        public void AddListItem_OUR_Ch3(OURMeasData ourDataCh3)
        {
            if (!Logdata_OUR_CH3.IsHandleCreated)
                return;

            try
            {
                if (ourDataCh3 != null)
                {
                    ListViewItem item = new ListViewItem(new List<string>() { 
                    ourDataCh3.m_fConcentrationValue + ourDataCh3.m_strConcentrationUnit, 
                    ourDataCh3.m_strMode, 
                    ourDataCh3.m_strDate + "/" + ourDataCh3.m_strTime,
                    ourDataCh3.m_fTempValue + ourDataCh3.m_strTempUnit,
                    ourDataCh3.m_fPressureValue + " " + ourDataCh3.m_strPressureUnit,
                    ourDataCh3.m_fSalinityValue + " " + ourDataCh3.m_strSalinityUnit,
                    ourDataCh3.m_strModel + "/"+ ourDataCh3.m_strSerialNo
                    }.ToArray());
                    item.Selected = true;
                    item.Tag = ourDataCh3;
                    Logdata_OUR_CH3.Items.Add(item);
                    Logdata_OUR_CH3.AutoResizeColumn(2, ColumnHeaderAutoResizeStyle.ColumnContent);
                    item.EnsureVisible();
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Uses the same layout as BOD and OUR. Its Reading column starts at width 191 and is not
        /// refitted here; only column 2 is.
        /// </summary>
        public void AddListItem_SOUR_Ch3(SOURMeasData sourDataCh3)
        {
            if (!Logdata_SOUR_CH3.IsHandleCreated)
                return;

            try
            {
                if (sourDataCh3 != null)
                {
                    ListViewItem item = new ListViewItem(new List<string>() { 
                    sourDataCh3.m_fConcentrationValue + " " + sourDataCh3.m_strConcentrationUnit,
                     sourDataCh3.m_strMode,                  
                     sourDataCh3.m_strDate + "/" + sourDataCh3.m_strTime,
                     sourDataCh3.m_fTempValue + sourDataCh3.m_strTempUnit,
                     sourDataCh3.m_fPressureValue + " " + sourDataCh3.m_strPressureUnit,                    
                    sourDataCh3.m_fSalinityValue + " " + sourDataCh3.m_strSalinityUnit,
                    sourDataCh3.m_strModel + "/"+sourDataCh3.m_strSerialNo
                    }.ToArray());
                    item.Selected = true;
                    item.Tag = sourDataCh3;
                    Logdata_SOUR_CH3.Items.Add(item);
                    Logdata_SOUR_CH3.AutoResizeColumn(2, ColumnHeaderAutoResizeStyle.ColumnContent);
                    item.EnsureVisible();
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Builds an eight-string row from a conductivity reading for the channel 4 conductivity
        /// table.
        /// </summary>
        public void AddListItem_Cond_Ch4(CondMeasData condDataCh4)
        {
            if (!Logdata_Cond.IsHandleCreated)
                return;

            try
            {
                if (condDataCh4 != null)
                {
                    // Eight strings for the eight conductivity columns. The reference temperature,
                    // temperature coefficient and cell constant fill columns 4 to 6 in that order.
                    List<string> retStrs = new List<string>();
                    retStrs.Add(condDataCh4.m_fConductivityValue + " " + condDataCh4.m_strConductivityUnit);
                    retStrs.Add(condDataCh4.m_strMode);
                    if (GlobalData.MeterInfo.GetMeterModel() == (int)eMODEL.NORRITRO_MODEL_50)
                        retStrs.Add(condDataCh4.m_strDate + "/" + condDataCh4.m_strTime);
                    else
                        retStrs.Add(condDataCh4.m_strDate + "/" + condDataCh4.m_strTime);
                    retStrs.Add(condDataCh4.m_fTempValue + condDataCh4.m_strTempUnit);
                    // The reference temperature and its unit are joined with no space, like the
                    // measured temperature above it.
                    retStrs.Add(condDataCh4.m_fTempRefValue + condDataCh4.m_strTempRefUnit);
                    retStrs.Add(condDataCh4.m_fTempCoeffValue + " " + condDataCh4.m_strTempCoeffUnit);
                    retStrs.Add(condDataCh4.m_fCellConstValue + " " + condDataCh4.m_strCellConstUnit);
                    retStrs.Add(condDataCh4.m_strModel + "/" + condDataCh4.m_strSerialNo);

                    ListViewItem item = new ListViewItem(retStrs.ToArray());
                    item.Selected = true;
                    item.Tag = condDataCh4;
                    Logdata_Cond.Items.Add(item);
                    Logdata_Cond.AutoResizeColumn(2, ColumnHeaderAutoResizeStyle.ColumnContent);
                    // Besides date/time, this table also refits its Mode column, which the other
                    // channel 4 tables do not.
                    Logdata_Cond.AutoResizeColumn(1, ColumnHeaderAutoResizeStyle.ColumnContent);
                    item.EnsureVisible();
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Uses the same eight-column layout as conductivity, filled from a resistivity reading.
        /// Logdata_Res has the same header texts as Logdata_Cond.
        /// </summary>
        public void AddListItem_Res_Ch4(ResistMeasData resDataCh4)
        {
            if (!Logdata_Res.IsHandleCreated)
                return;

            try
            {
                if (resDataCh4 != null)
                {
                    List<string> retStrs = new List<string>();
                    retStrs.Add(resDataCh4.m_fResistivityValue + " " + resDataCh4.m_strResistivityUnit);
                    retStrs.Add(resDataCh4.m_strMode);
                    if (GlobalData.MeterInfo.GetMeterModel() == (int)eMODEL.NORRITRO_MODEL_50)
                        retStrs.Add(resDataCh4.m_strDate + "/" + resDataCh4.m_strTime);
                    else
                        retStrs.Add(resDataCh4.m_strDate + "/" + resDataCh4.m_strTime);
                    retStrs.Add(resDataCh4.m_fTempValue + resDataCh4.m_strTempUnit);
                    retStrs.Add(resDataCh4.m_fTempRefValue + resDataCh4.m_strTempRefUnit);
                    retStrs.Add(resDataCh4.m_fTempCoeffValue + " " + resDataCh4.m_strTempCoeffUnit);
                    retStrs.Add(resDataCh4.m_fCellConstValue + " " + resDataCh4.m_strCellConstUnit);
                    retStrs.Add(resDataCh4.m_strModel + "/" + resDataCh4.m_strSerialNo);
                    ListViewItem item = new ListViewItem(retStrs.ToArray());
                    item.Selected = true;
                    item.Tag = resDataCh4;
                    Logdata_Res.Items.Add(item);
                    Logdata_Res.AutoResizeColumn(2, ColumnHeaderAutoResizeStyle.ColumnContent);
                    item.EnsureVisible();
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Uses the same eight-column layout as conductivity, except that the temperature
        /// coefficient column depends on the meter model, as shown below.
        /// </summary>
        public void AddListItem_Sal_Ch4(SalinityMeasData salDataCh4)
        {
            if (!Logdata_Sal.IsHandleCreated)
                return;

            try
            {
                if (salDataCh4 != null)
                {
                    List<string> retStrs = new List<string>();
                    retStrs.Add(salDataCh4.m_fSalinityValue + " " + salDataCh4.m_strSalinityUnit);
                    retStrs.Add(salDataCh4.m_strMode);
                    if (GlobalData.MeterInfo.GetMeterModel() == (int)eMODEL.NORRITRO_MODEL_50)
                        retStrs.Add(salDataCh4.m_strDate + "/" + salDataCh4.m_strTime);
                    else
                        retStrs.Add(salDataCh4.m_strDate + "/" + salDataCh4.m_strTime);
                    retStrs.Add(salDataCh4.m_fTempValue + salDataCh4.m_strTempUnit);
                    retStrs.Add(salDataCh4.m_fTempRefValue + salDataCh4.m_strTempRefUnit);
                    // Model 50 rows get the text "N.A" in the temperature coefficient column
                    // instead of a value. A string is still added so the cell constant and
                    // model/serial stay under their own headers. Leaving it out would shift both
                    // one column to the left.
                    if (GlobalData.MeterInfo.GetMeterModel() == (int)eMODEL.NORRITRO_MODEL_50)
                        retStrs.Add("N.A");
                    else
                        retStrs.Add(salDataCh4.m_fTempCoeffValue + " " + salDataCh4.m_strTempCoeffUnit);
                    retStrs.Add(salDataCh4.m_fCellConstValue + " " + salDataCh4.m_strCellConstUnit);
                    retStrs.Add(salDataCh4.m_strModel + "/" + salDataCh4.m_strSerialNo);
                    ListViewItem item = new ListViewItem(retStrs.ToArray());
                    item.Selected = true;
                    item.Tag = salDataCh4;
                    Logdata_Sal.Items.Add(item);
                    Logdata_Sal.AutoResizeColumn(2, ColumnHeaderAutoResizeStyle.ColumnContent);
                    item.EnsureVisible();
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Uses the same layout as conductivity, but the temperature coefficient is joined to its
        /// unit with no space, where conductivity, resistivity and salinity use one.
        /// </summary>
        public void AddListItem_TDS_Ch4(TDSMeasData tdsDataCh4)
        {
            if (!Logdata_TDS.IsHandleCreated)
                return;

            try
            {
                if (tdsDataCh4 != null)
                {
                    // Same eight-column layout as conductivity and resistivity. Any string added
                    // or removed here shifts the model/serial out of the last column.
                    List<string> retStrs = new List<string>();
                    retStrs.Add(tdsDataCh4.m_fTDSValue + " " + tdsDataCh4.m_strTDSUnit);
                    retStrs.Add(tdsDataCh4.m_strMode);
                    if (GlobalData.MeterInfo.GetMeterModel() == (int)eMODEL.NORRITRO_MODEL_50)
                        retStrs.Add(tdsDataCh4.m_strDate + "/" + tdsDataCh4.m_strTime);
                    else
                        retStrs.Add(tdsDataCh4.m_strDate + "/" + tdsDataCh4.m_strTime);
                    retStrs.Add(tdsDataCh4.m_fTempValue + tdsDataCh4.m_strTempUnit);
                    retStrs.Add(tdsDataCh4.m_fTempRefValue + tdsDataCh4.m_strTempRefUnit);
                    retStrs.Add(tdsDataCh4.m_fTempCoeffValue + tdsDataCh4.m_strTempCoeffUnit);
                    retStrs.Add(tdsDataCh4.m_fCellConstValue + " " + tdsDataCh4.m_strCellConstUnit);
                    retStrs.Add(tdsDataCh4.m_strModel + "/" + tdsDataCh4.m_strSerialNo);

                    ListViewItem item = new ListViewItem(retStrs.ToArray());
                    item.Selected = true;
                    item.Tag = tdsDataCh4;
                    Logdata_TDS.Items.Add(item);
                    Logdata_TDS.AutoResizeColumn(2, ColumnHeaderAutoResizeStyle.ColumnContent);
                    item.EnsureVisible();
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Entry point for a new channel 1 pH reading. The anonymous delegate captures data, so the
        /// same object is read later on the UI thread, and any change the caller makes before then
        /// shows in the row.
        /// </summary>
        public void UpdateOnlineData_pH_Ch1(pHMeasData data)
        {
            AddReading(1, (int)eDATA_MODE.mode_pH, delegate { AddListItem_pH_Ch1(data); });
        }

        public void UpdateOnlineData_mV_Ch1(mVMeasData data)
        {
            // The mode passed here must name the same table that AddListItem_mV_Ch1 writes to.
            // AddRow counts rows on the GetListView table, so a mismatch would make it report no
            // row and skip saving.
            AddReading(1, (int)eDATA_MODE.mode_mV, delegate { AddListItem_mV_Ch1(data); });
        }

        public void UpdateOnlineData_ION_Ch1(IonMeasData data)
        {
            AddReading(1, (int)eDATA_MODE.mode_ION, delegate { AddListItem_ION_Ch1(data); });
        }

        public void UpdateOnlineData_pH_Ch2(pHMeasData data)
        {
            // Channel 2 uses the same eDATA_MODE values as channel 1. Only the channel number 2
            // sends GetListView to the CH2 tables.
            AddReading(2, (int)eDATA_MODE.mode_pH, delegate { AddListItem_pH_Ch2(data); });
        }

        public void UpdateOnlineData_mV_Ch2(mVMeasData data)
        {
            AddReading(2, (int)eDATA_MODE.mode_mV, delegate { AddListItem_mV_Ch2(data); });
        }

        public void UpdateOnlineData_ION_Ch2(IonMeasData data)
        {
            AddReading(2, (int)eDATA_MODE.mode_ION, delegate { AddListItem_ION_Ch2(data); });
        }

        public void UpdateOnlineData_DO_Ch3(DOMeasData data)
        {
            // Channel 3 modes come from eDATA_MODE_CH3, cast to int to match the comparison in
            // GetListView.
            AddReading(3, (int)eDATA_MODE_CH3.mode_DO, delegate { AddListItem_DO_Ch3(data); });
        }

        public void UpdateOnlineData_BOD_Ch3(BODMeasData data)
        {
            AddReading(3, (int)eDATA_MODE_CH3.mode_BOD, delegate { AddListItem_BOD_Ch3(data); });
        }

        public void UpdateOnlineData_OUR_Ch3(OURMeasData data)
        {
            AddReading(3, (int)eDATA_MODE_CH3.mode_OUR, delegate { AddListItem_OUR_Ch3(data); });
        }

        public void UpdateOnlineData_SOUR_Ch3(SOURMeasData data)
        {
            AddReading(3, (int)eDATA_MODE_CH3.mode_SOUR, delegate { AddListItem_SOUR_Ch3(data); });
        }

        public void UpdateOnlineData_COND_Ch4(CondMeasData data)
        {
            // Readings posted for a channel reach AddRow in the order these calls are made,
            // because BeginInvoke work runs in posting order on the UI thread.
            AddReading(4, (int)eDATA_MODE_CH4.mode_COND, delegate { AddListItem_Cond_Ch4(data); });
        }

        public void UpdateOnlineData_RES_Ch4(ResistMeasData data)
        {
            AddReading(4, (int)eDATA_MODE_CH4.mode_RES, delegate { AddListItem_Res_Ch4(data); });
        }

        public void UpdateOnlineData_TDS_Ch4(TDSMeasData data)
        {
            AddReading(4, (int)eDATA_MODE_CH4.mode_TDS, delegate { AddListItem_TDS_Ch4(data); });
        }

        public void UpdateOnlineData_SAL_Ch4(SalinityMeasData data)
        {
            AddReading(4, (int)eDATA_MODE_CH4.mode_SAL, delegate { AddListItem_Sal_Ch4(data); });
        }

        /// <summary>
        /// Called from the receive thread. While EnableUpdate is on, the reading is added on the
        /// UI thread, and while data logging is on the row it made is saved as well.
        /// </summary>
        private void AddReading(int nCh, int nMode, MethodInvoker addListItem)
        {
            // Both checks run on the calling thread. BeginInvoke throws when there is no handle,
            // so readings that arrive before the control's handle exists, or after it is
            // destroyed, are dropped here instead.
            if (!bEnableUpdate || !IsHandleCreated)
                return;

            // BeginInvoke returns at once, so the receive thread does not wait for the row or the
            // save. The posted delegate captures nCh, nMode and addListItem.
            BeginInvoke((MethodInvoker)delegate
            {
                ListViewItem row = AddRow(nCh, nMode, addListItem);
                // EnableDataLogging is read when the posted work runs, not when the reading
                // arrived, so switching logging affects readings still waiting in the queue. A
                // null row, meaning none was added, is never saved.
                if (GlobalData.EnableDataLogging && row != null)
                {
                    // The row is passed as the ListViewItem that is still in the table, together
                    // with its channel and mode numbers.
                    FileManager.SaveOnlineData(nCh, nMode, row);
                }
            });
        }

        /// <summary>
        /// Runs one of the AddListItem methods on the channel's table between BeginUpdate and
        /// EndUpdate. Mono's ListView draws the new selected row before it lays it out, past the
        /// end of its layout once the table passes 16 rows; while updating it does not draw.
        /// Returns the new row, or null when none was added.
        /// </summary>
        public ListViewItem AddRow(int nCh, int nMode, MethodInvoker addListItem)
        {
            // nCh and nMode must map to a table, because listview is used at once. Every caller in
            // this class passes a pair that GetListView knows.
            ListView listview = GetListView(nCh, nMode);
            // The count taken before the add is the only way this method learns whether
            // addListItem added a row, since the delegate returns nothing.
            int count = listview.Items.Count;
            // BeginUpdate stops the table from redrawing until EndUpdate. The finally block makes
            // EndUpdate run even if addListItem throws, so the table is not left frozen.
            listview.BeginUpdate();
            try
            {
                addListItem();
            }
            finally
            {
                listview.EndUpdate();
            }
            // Equal counts mean addListItem returned early, because there was no handle or the
            // reading was null, or failed before Items.Add. For example, 16 rows before and 16
            // after returns null.
            if (listview.Items.Count == count)
                return null;

            // No Sorting is set on these tables, so Items.Add appends and the new row is the last
            // item.
            ListViewItem row = listview.Items[listview.Items.Count - 1];
            // This EnsureVisible runs after EndUpdate, when drawing is back on. The one inside
            // addListItem ran while the table was not redrawing.
            row.EnsureVisible();
            return row;
        }

        /// <summary>
        /// Records the model and empties all fourteen tables. Every logged row is dropped, along
        /// with the reading objects held in their Tag. Visibility is left as it was, and the
        /// current-table fields still point at the same tables.
        /// </summary>
        public void UpdateModel(int nModel)
        {
            nCurrModel = nModel;
            // Every table is cleared whatever nModel is, including values that match neither case
            // below.
            Logdata_pH.Items.Clear();
            Logdata_mV.Items.Clear();
            Logdata_ION.Items.Clear();
            Logdata_pH_CH2.Items.Clear();
            Logdata_mV_CH2.Items.Clear();
            Logdata_ION_CH2.Items.Clear();

            Logdata_DO.Items.Clear();
            Logdata_BOD_CH3.Items.Clear();
            Logdata_OUR_CH3.Items.Clear();
            Logdata_SOUR_CH3.Items.Clear();

            Logdata_Cond.Items.Clear();
            Logdata_Res.Items.Clear();
            Logdata_Sal.Items.Clear();
            Logdata_TDS.Items.Clear();
            switch (nModel)
            {
                case (int)eMODEL.NORRITRO_MODEL_10:
                    break;
                case (int)eMODEL.NORRITRO_MODEL_50:
                    break;
            }
        }

        private IContainer components;
        /// <summary>
        /// Headers of Logdata_ION in column order. Field names do not always match the header text:
        /// SampleID2 shows Mode, and InitializeComponent decides each column's text.
        /// </summary>
        private ColumnHeader Reading1;
        private ColumnHeader SampleID2;
        private ColumnHeader Datetimechannel3;
        private ColumnHeader Temperature4;
        private ColumnHeader MvMeasurement5;
        private ColumnHeader HeaderSlope6;
        private ColumnHeader MeterModelSerial;
        /// <summary>
        /// Headers of Logdata_mV. It has six columns, so an mV row has one string fewer than a pH
        /// row.
        /// </summary>
        private ColumnHeader Reading;
        private ColumnHeader SampleID;
        private ColumnHeader Date_Time_Channel;
        private ColumnHeader Temp;
        private ColumnHeader OffSet;
        private ColumnHeader mv2_meterModel;
        /// <summary>
        /// Headers of Logdata_pH in column order. HeadermV shows mV Reading and receives
        /// m_fmVValue.
        /// </summary>
        private ColumnHeader HeaderReading;
        private ColumnHeader Mode;
        private ColumnHeader HeaderDateTime;
        private ColumnHeader HeaderTemperature;
        private ColumnHeader HeadermV;
        private ColumnHeader HeaderSlope1;
        private ColumnHeader HeaderMeterModel;

        /// <summary>
        /// Headers of Logdata_ION_CH2. StdNO is at index 6 in Columns and receives m_strStdNo.
        /// </summary>
        private ColumnHeader ION2_Reading;
        private ColumnHeader ION2_SampleID;
        private ColumnHeader ION2_DateTime;
        private ColumnHeader ION2_Temp;
        private ColumnHeader ION2_MV;
        private ColumnHeader ION2_Slope;
        private ColumnHeader StdNO;
        private ColumnHeader ION2_MeterModel;
        /// <summary>
        /// Headers of Logdata_mV_CH2. columnHeader11 shows Sample ID and receives the mode string.
        /// </summary>
        private ColumnHeader columnHeader10;
        private ColumnHeader columnHeader11;
        private ColumnHeader columnHeader12;
        private ColumnHeader columnHeader13;
        private ColumnHeader columnHeader14;
        private ColumnHeader columnHeader15;

        /// <summary>
        /// Headers of Logdata_pH_CH2, nine in all. None of them sets a Width, so each starts at the
        /// default width until AttachListView refits it.
        /// </summary>
        private ColumnHeader HeaderReading2;
        private ColumnHeader HeaderSampleID;
        private ColumnHeader HeaderDateTimeChannel;
        private ColumnHeader HeaderTemperature2;
        private ColumnHeader HeadermVReading;
        private ColumnHeader HeaderOffSet2;
        private ColumnHeader HeaderSlope2;
        private ColumnHeader HeaderLastSTD2;
        private ColumnHeader HeaderMeterModelSerial2;

        /// <summary>
        /// Headers of Logdata_OUR_CH3 in column order. columnHeader46 shows Barometer and receives
        /// m_fPressureValue.
        /// </summary>
        private ColumnHeader columnHeader42;
        private ColumnHeader columnHeader43;
        private ColumnHeader columnHeader44;
        private ColumnHeader columnHeader45;
        private ColumnHeader columnHeader46;
        private ColumnHeader columnHeader47;
        private ColumnHeader columnHeader49;
        /// <summary>
        /// Headers of Logdata_BOD_CH3, with the same texts and order as the OUR group.
        /// </summary>
        private ColumnHeader columnHeader34;
        private ColumnHeader columnHeader35;
        private ColumnHeader columnHeader36;
        private ColumnHeader columnHeader37;
        private ColumnHeader columnHeader38;
        private ColumnHeader columnHeader39;
        private ColumnHeader columnHeader41;
        /// <summary>
        /// Headers of Logdata_DO. columnHeader8, declared further down, sits between
        /// HeaderBarometer and HeaderSalinity in Columns and shows Partial Pressure.
        /// </summary>
        private ColumnHeader HeaderReading3;
        private ColumnHeader HeaderSampleID3;
        private ColumnHeader HeaderDateTimeChannel3;
        private ColumnHeader HeaderTemparature;
        private ColumnHeader HeaderBarometer;
        private ColumnHeader HeaderSalinity;
        private ColumnHeader HeaderMeterModelSL;

        /// <summary>
        /// Headers from here to columnHeader9 serve Logdata_TDS, Logdata_SOUR_CH3 (seven headers),
        /// Logdata_Sal and Logdata_Res, in that order. Each table's column order comes from its
        /// Columns.AddRange call.
        /// </summary>
        private ColumnHeader columnHeader25;
        private ColumnHeader columnHeader26;
        private ColumnHeader columnHeader27;
        private ColumnHeader columnHeader28;
        private ColumnHeader columnHeader29;
        private ColumnHeader columnHeader30;
        private ColumnHeader columnHeader31;
        private ColumnHeader columnHeader33;
        private ColumnHeader columnHeader50;
        private ColumnHeader columnHeader51;
        private ColumnHeader columnHeader52;
        private ColumnHeader columnHeader53;
        private ColumnHeader columnHeader54;
        private ColumnHeader columnHeader55;
        private ColumnHeader columnHeader57;
        private ColumnHeader columnHeader16;
        private ColumnHeader columnHeader17;
        private ColumnHeader columnHeader18;
        private ColumnHeader columnHeader19;
        private ColumnHeader columnHeader20;
        private ColumnHeader columnHeader21;
        private ColumnHeader columnHeader22;
        private ColumnHeader columnHeader24;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader9;
        /// <summary>
        /// Headers of Logdata_Cond. HeaderCellType shows Cell Constant and HeaderSampleID4 shows
        /// Mode.
        /// </summary>
        private ColumnHeader HeaderReading4;
        private ColumnHeader HeaderSampleID4;
        private ColumnHeader HeaderdateTimeChannel4;
        private ColumnHeader HeaderTemperature4;
        private ColumnHeader HeaderReferenceTemp4;
        private ColumnHeader HeaderTempCoeff;
        private ColumnHeader HeaderCellType;
        private ColumnHeader HeaderMeterModel4;

        /// <summary>
        /// Channel 1 and 2 tables. In this class, each is written only by its own AddListItem
        /// method and cleared only by UpdateModel.
        /// </summary>
        private ListView Logdata_ION;
        private ListView Logdata_mV;
        private ListView Logdata_pH;
        private ListView Logdata_ION_CH2;
        private ListView Logdata_mV_CH2;
        private ListView Logdata_pH_CH2;

        /// <summary>
        /// Channel 3 and 4 tables. GetListView holds the mapping from channel and mode to these
        /// fields.
        /// </summary>
        private ListView Logdata_OUR_CH3;
        private ListView Logdata_BOD_CH3;
        private ListView Logdata_DO;
        private ListView Logdata_TDS;
        private ListView Logdata_SOUR_CH3;
        private ListView Logdata_Sal;
        private ListView Logdata_Res;
        private ListView Logdata_Cond;
        /// <summary>
        /// The Partial Pressure header of Logdata_DO, declared apart from the rest of its group.
        /// </summary>
        private ColumnHeader columnHeader8;

        /// <summary>
        /// The table last attached for each channel. It is null until AttachListView runs for that
        /// channel, and a later call replaces it without hiding the old one.
        /// </summary>
        protected ListView ControlCurrentListView_CH1;
        protected ListView ControlCurrentListView_CH2;
        protected ListView ControlCurrentListView_CH3;
        protected ListView ControlCurrentListView_CH4;
        
        /// <summary>
        /// Copies of the flags given to SetChannel. They are protected, so a derived control can
        /// read them.
        /// </summary>
        protected bool bCh1;
        protected bool bCh2;
        protected bool bCh3;
        protected bool bCh4;

        /// <summary>
        /// The last model passed to UpdateModel. It stays 0 until then.
        /// </summary>
        protected int nCurrModel;
        /// <summary>
        /// The tables are children in Controls, so base.Dispose disposes them. components is
        /// disposed only when it has been set.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, as when called from a finalizer, only base.Dispose runs and
            // no managed object is touched here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each table starts hidden, small and at its own design-time position until AttachListView
        /// docks it. The order in each Columns.AddRange is the order the AddListItem methods depend
        /// on when they build their string lists.
        /// </summary>
        private void InitializeComponent()
        {
            this.Logdata_ION = new System.Windows.Forms.ListView();
            this.Reading1 = new System.Windows.Forms.ColumnHeader();
            this.SampleID2 = new System.Windows.Forms.ColumnHeader();
            this.Datetimechannel3 = new System.Windows.Forms.ColumnHeader();
            this.Temperature4 = new System.Windows.Forms.ColumnHeader();
            this.MvMeasurement5 = new System.Windows.Forms.ColumnHeader();
            this.HeaderSlope6 = new System.Windows.Forms.ColumnHeader();
            this.MeterModelSerial = new System.Windows.Forms.ColumnHeader();
            this.Logdata_mV = new System.Windows.Forms.ListView();
            this.Reading = new System.Windows.Forms.ColumnHeader();
            this.SampleID = new System.Windows.Forms.ColumnHeader();
            this.Date_Time_Channel = new System.Windows.Forms.ColumnHeader();
            this.Temp = new System.Windows.Forms.ColumnHeader();
            this.OffSet = new System.Windows.Forms.ColumnHeader();
            this.mv2_meterModel = new System.Windows.Forms.ColumnHeader();
            this.Logdata_pH = new System.Windows.Forms.ListView();
            this.HeaderReading = new System.Windows.Forms.ColumnHeader();
            this.Mode = new System.Windows.Forms.ColumnHeader();
            this.HeaderDateTime = new System.Windows.Forms.ColumnHeader();
            this.HeaderTemperature = new System.Windows.Forms.ColumnHeader();
            this.HeadermV = new System.Windows.Forms.ColumnHeader();
            this.HeaderSlope1 = new System.Windows.Forms.ColumnHeader();
            this.HeaderMeterModel = new System.Windows.Forms.ColumnHeader();
            this.Logdata_ION_CH2 = new System.Windows.Forms.ListView();
            this.ION2_Reading = new System.Windows.Forms.ColumnHeader();
            this.ION2_SampleID = new System.Windows.Forms.ColumnHeader();
            this.ION2_DateTime = new System.Windows.Forms.ColumnHeader();
            this.ION2_Temp = new System.Windows.Forms.ColumnHeader();
            this.ION2_MV = new System.Windows.Forms.ColumnHeader();
            this.ION2_Slope = new System.Windows.Forms.ColumnHeader();
            this.StdNO = new System.Windows.Forms.ColumnHeader();
            this.ION2_MeterModel = new System.Windows.Forms.ColumnHeader();
            this.Logdata_mV_CH2 = new System.Windows.Forms.ListView();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.Logdata_pH_CH2 = new System.Windows.Forms.ListView();
            this.HeaderReading2 = new System.Windows.Forms.ColumnHeader();
            this.HeaderSampleID = new System.Windows.Forms.ColumnHeader();
            this.HeaderDateTimeChannel = new System.Windows.Forms.ColumnHeader();
            this.HeaderTemperature2 = new System.Windows.Forms.ColumnHeader();
            this.HeadermVReading = new System.Windows.Forms.ColumnHeader();
            this.HeaderOffSet2 = new System.Windows.Forms.ColumnHeader();
            this.HeaderSlope2 = new System.Windows.Forms.ColumnHeader();
            this.HeaderLastSTD2 = new System.Windows.Forms.ColumnHeader();
            this.HeaderMeterModelSerial2 = new System.Windows.Forms.ColumnHeader();
            this.Logdata_OUR_CH3 = new System.Windows.Forms.ListView();
            this.columnHeader42 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader43 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader44 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader45 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader46 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader47 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader49 = new System.Windows.Forms.ColumnHeader();
            this.Logdata_BOD_CH3 = new System.Windows.Forms.ListView();
            this.columnHeader34 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader35 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader36 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader37 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader38 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader39 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader41 = new System.Windows.Forms.ColumnHeader();
            this.Logdata_DO = new System.Windows.Forms.ListView();
            this.HeaderReading3 = new System.Windows.Forms.ColumnHeader();
            this.HeaderSampleID3 = new System.Windows.Forms.ColumnHeader();
            this.HeaderDateTimeChannel3 = new System.Windows.Forms.ColumnHeader();
            this.HeaderTemparature = new System.Windows.Forms.ColumnHeader();
            this.HeaderBarometer = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.HeaderSalinity = new System.Windows.Forms.ColumnHeader();
            this.HeaderMeterModelSL = new System.Windows.Forms.ColumnHeader();
            this.Logdata_TDS = new System.Windows.Forms.ListView();
            this.columnHeader25 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader26 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader27 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader28 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader29 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader30 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader31 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader33 = new System.Windows.Forms.ColumnHeader();
            this.Logdata_SOUR_CH3 = new System.Windows.Forms.ListView();
            this.columnHeader50 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader51 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader52 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader53 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader54 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader55 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader57 = new System.Windows.Forms.ColumnHeader();
            this.Logdata_Sal = new System.Windows.Forms.ListView();
            this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader20 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader21 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader22 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader24 = new System.Windows.Forms.ColumnHeader();
            this.Logdata_Res = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.Logdata_Cond = new System.Windows.Forms.ListView();
            this.HeaderReading4 = new System.Windows.Forms.ColumnHeader();
            this.HeaderSampleID4 = new System.Windows.Forms.ColumnHeader();
            this.HeaderdateTimeChannel4 = new System.Windows.Forms.ColumnHeader();
            this.HeaderTemperature4 = new System.Windows.Forms.ColumnHeader();
            this.HeaderReferenceTemp4 = new System.Windows.Forms.ColumnHeader();
            this.HeaderTempCoeff = new System.Windows.Forms.ColumnHeader();
            this.HeaderCellType = new System.Windows.Forms.ColumnHeader();
            this.HeaderMeterModel4 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // Logdata_ION
            // 
            this.Logdata_ION.AllowColumnReorder = true;
            this.Logdata_ION.BackColor = System.Drawing.Color.LightBlue;
            this.Logdata_ION.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Reading1,
            this.SampleID2,
            this.Datetimechannel3,
            this.Temperature4,
            this.MvMeasurement5,
            this.HeaderSlope6,
            this.MeterModelSerial});
            this.Logdata_ION.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Logdata_ION.ForeColor = System.Drawing.Color.Sienna;
            this.Logdata_ION.FullRowSelect = true;
            this.Logdata_ION.GridLines = true;
            this.Logdata_ION.Location = new System.Drawing.Point(212, 16);
            this.Logdata_ION.MultiSelect = false;
            this.Logdata_ION.Name = "Logdata_ION";
            this.Logdata_ION.Size = new System.Drawing.Size(62, 52);
            this.Logdata_ION.TabIndex = 10;
            this.Logdata_ION.UseCompatibleStateImageBehavior = false;
            this.Logdata_ION.View = System.Windows.Forms.View.Details;
            this.Logdata_ION.Visible = false;
            // 
            // Reading1
            // 
            this.Reading1.Text = "Reading";
            this.Reading1.Width = 83;
            // 
            // SampleID2
            // 
            this.SampleID2.Text = "Mode";
            // 
            // Datetimechannel3
            // 
            this.Datetimechannel3.Text = "Date/Time";
            this.Datetimechannel3.Width = 114;
            // 
            // Temperature4
            // 
            this.Temperature4.Text = "Temperature";
            // 
            // MvMeasurement5
            // 
            this.MvMeasurement5.Text = "mV Measurement";
            // 
            // HeaderSlope6
            // 
            this.HeaderSlope6.Text = "Slope";
            // 
            // MeterModelSerial
            // 
            this.MeterModelSerial.Text = "Meter Model/ Serial No";
            // 
            // Logdata_mV
            // 
            this.Logdata_mV.AllowColumnReorder = true;
            this.Logdata_mV.BackColor = System.Drawing.Color.LightBlue;
            this.Logdata_mV.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Reading,
            this.SampleID,
            this.Date_Time_Channel,
            this.Temp,
            this.OffSet,
            this.mv2_meterModel});
            this.Logdata_mV.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Logdata_mV.ForeColor = System.Drawing.Color.Sienna;
            this.Logdata_mV.FullRowSelect = true;
            this.Logdata_mV.GridLines = true;
            this.Logdata_mV.Location = new System.Drawing.Point(119, 16);
            this.Logdata_mV.MultiSelect = false;
            this.Logdata_mV.Name = "Logdata_mV";
            this.Logdata_mV.Size = new System.Drawing.Size(64, 53);
            this.Logdata_mV.TabIndex = 9;
            this.Logdata_mV.UseCompatibleStateImageBehavior = false;
            this.Logdata_mV.View = System.Windows.Forms.View.Details;
            this.Logdata_mV.Visible = false;
            // 
            // Reading
            // 
            this.Reading.Text = "Reading";
            this.Reading.Width = 83;
            // 
            // SampleID
            // 
            this.SampleID.Text = "Mode";
            // 
            // Date_Time_Channel
            // 
            this.Date_Time_Channel.Text = "Date/Time";
            this.Date_Time_Channel.Width = 114;
            // 
            // Temp
            // 
            this.Temp.Text = "Temperature";
            // 
            // OffSet
            // 
            this.OffSet.Text = "mV OffSet";
            // 
            // mv2_meterModel
            // 
            this.mv2_meterModel.Text = "Meter Model/ Serial No";
            // 
            // Logdata_pH
            // 
            this.Logdata_pH.AllowColumnReorder = true;
            this.Logdata_pH.BackColor = System.Drawing.Color.LightBlue;
            this.Logdata_pH.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.HeaderReading,
            this.Mode,
            this.HeaderDateTime,
            this.HeaderTemperature,
            this.HeadermV,
            this.HeaderSlope1,
            this.HeaderMeterModel});
            this.Logdata_pH.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Logdata_pH.ForeColor = System.Drawing.Color.Sienna;
            this.Logdata_pH.FullRowSelect = true;
            this.Logdata_pH.GridLines = true;
            this.Logdata_pH.Location = new System.Drawing.Point(35, 16);
            this.Logdata_pH.MultiSelect = false;
            this.Logdata_pH.Name = "Logdata_pH";
            this.Logdata_pH.Size = new System.Drawing.Size(62, 52);
            this.Logdata_pH.TabIndex = 8;
            this.Logdata_pH.UseCompatibleStateImageBehavior = false;
            this.Logdata_pH.View = System.Windows.Forms.View.Details;
            this.Logdata_pH.Visible = false;
            // 
            // HeaderReading
            // 
            this.HeaderReading.Text = "Reading";
            this.HeaderReading.Width = 83;
            // 
            // Mode
            // 
            this.Mode.Text = "Mode";
            // 
            // HeaderDateTime
            // 
            this.HeaderDateTime.Text = "Date/Time";
            this.HeaderDateTime.Width = 114;
            // 
            // HeaderTemperature
            // 
            this.HeaderTemperature.Text = "Temperature";
            // 
            // HeadermV
            // 
            this.HeadermV.Text = "mV Reading";
            // 
            // HeaderSlope1
            // 
            this.HeaderSlope1.Text = "Slope";
            // 
            // HeaderMeterModel
            // 
            this.HeaderMeterModel.Text = "Meter Model/ Serial No";
            // 
            // Logdata_ION_CH2
            // 
            this.Logdata_ION_CH2.AllowColumnReorder = true;
            this.Logdata_ION_CH2.BackColor = System.Drawing.Color.LightBlue;
            this.Logdata_ION_CH2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ION2_Reading,
            this.ION2_SampleID,
            this.ION2_DateTime,
            this.ION2_Temp,
            this.ION2_MV,
            this.ION2_Slope,
            this.StdNO,
            this.ION2_MeterModel});
            this.Logdata_ION_CH2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Logdata_ION_CH2.ForeColor = System.Drawing.Color.Sienna;
            this.Logdata_ION_CH2.FullRowSelect = true;
            this.Logdata_ION_CH2.GridLines = true;
            this.Logdata_ION_CH2.Location = new System.Drawing.Point(141, 88);
            this.Logdata_ION_CH2.MultiSelect = false;
            this.Logdata_ION_CH2.Name = "Logdata_ION_CH2";
            this.Logdata_ION_CH2.Size = new System.Drawing.Size(42, 52);
            this.Logdata_ION_CH2.TabIndex = 13;
            this.Logdata_ION_CH2.UseCompatibleStateImageBehavior = false;
            this.Logdata_ION_CH2.View = System.Windows.Forms.View.Details;
            this.Logdata_ION_CH2.Visible = false;
            // 
            // ION2_Reading
            // 
            this.ION2_Reading.Text = "Reading";
            this.ION2_Reading.Width = 83;
            // 
            // ION2_SampleID
            // 
            this.ION2_SampleID.Text = "Sample ID";
            // 
            // ION2_DateTime
            // 
            this.ION2_DateTime.Text = "Date/Time/Channel";
            this.ION2_DateTime.Width = 114;
            // 
            // ION2_Temp
            // 
            this.ION2_Temp.Text = "Temperature";
            // 
            // ION2_MV
            // 
            this.ION2_MV.Text = "mV Measurement";
            // 
            // ION2_Slope
            // 
            this.ION2_Slope.Text = "Slope";
            // 
            // StdNO
            // 
            this.StdNO.DisplayIndex = 7;
            this.StdNO.Text = "Standardization#";
            // 
            // ION2_MeterModel
            // 
            this.ION2_MeterModel.DisplayIndex = 6;
            this.ION2_MeterModel.Text = "Meter Model/ Serial No";
            // 
            // Logdata_mV_CH2
            // 
            this.Logdata_mV_CH2.AllowColumnReorder = true;
            this.Logdata_mV_CH2.BackColor = System.Drawing.Color.LightBlue;
            this.Logdata_mV_CH2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader10,
            this.columnHeader11,
            this.columnHeader12,
            this.columnHeader13,
            this.columnHeader14,
            this.columnHeader15});
            this.Logdata_mV_CH2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Logdata_mV_CH2.ForeColor = System.Drawing.Color.Sienna;
            this.Logdata_mV_CH2.FullRowSelect = true;
            this.Logdata_mV_CH2.GridLines = true;
            this.Logdata_mV_CH2.Location = new System.Drawing.Point(95, 88);
            this.Logdata_mV_CH2.MultiSelect = false;
            this.Logdata_mV_CH2.Name = "Logdata_mV_CH2";
            this.Logdata_mV_CH2.Size = new System.Drawing.Size(42, 52);
            this.Logdata_mV_CH2.TabIndex = 12;
            this.Logdata_mV_CH2.UseCompatibleStateImageBehavior = false;
            this.Logdata_mV_CH2.View = System.Windows.Forms.View.Details;
            this.Logdata_mV_CH2.Visible = false;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "Reading";
            this.columnHeader10.Width = 83;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "Sample ID";
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "Date/Time/Channel";
            this.columnHeader12.Width = 114;
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "Temperature";
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "mV OffSet";
            // 
            // columnHeader15
            // 
            this.columnHeader15.Text = "Meter Model/ Serial No";
            // 
            // Logdata_pH_CH2
            // 
            this.Logdata_pH_CH2.BackColor = System.Drawing.Color.LightBlue;
            this.Logdata_pH_CH2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.HeaderReading2,
            this.HeaderSampleID,
            this.HeaderDateTimeChannel,
            this.HeaderTemperature2,
            this.HeadermVReading,
            this.HeaderOffSet2,
            this.HeaderSlope2,
            this.HeaderLastSTD2,
            this.HeaderMeterModelSerial2});
            this.Logdata_pH_CH2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Logdata_pH_CH2.ForeColor = System.Drawing.Color.Sienna;
            this.Logdata_pH_CH2.FullRowSelect = true;
            this.Logdata_pH_CH2.GridLines = true;
            this.Logdata_pH_CH2.Location = new System.Drawing.Point(35, 88);
            this.Logdata_pH_CH2.MultiSelect = false;
            this.Logdata_pH_CH2.Name = "Logdata_pH_CH2";
            this.Logdata_pH_CH2.Size = new System.Drawing.Size(42, 52);
            this.Logdata_pH_CH2.TabIndex = 11;
            this.Logdata_pH_CH2.UseCompatibleStateImageBehavior = false;
            this.Logdata_pH_CH2.View = System.Windows.Forms.View.Details;
            this.Logdata_pH_CH2.Visible = false;
            // 
            // HeaderReading2
            // 
            this.HeaderReading2.Text = "Reading";
            // 
            // HeaderSampleID
            // 
            this.HeaderSampleID.Text = "Sample ID";
            // 
            // HeaderDateTimeChannel
            // 
            this.HeaderDateTimeChannel.Text = "Date/Time/Channel";
            // 
            // HeaderTemperature2
            // 
            this.HeaderTemperature2.Text = "Temperature";
            // 
            // HeadermVReading
            // 
            this.HeadermVReading.Text = "mV Reading";
            // 
            // HeaderOffSet2
            // 
            this.HeaderOffSet2.Text = "OffSet";
            // 
            // HeaderSlope2
            // 
            this.HeaderSlope2.Text = "Slope";
            // 
            // HeaderLastSTD2
            // 
            this.HeaderLastSTD2.Text = "Last Standardization";
            // 
            // HeaderMeterModelSerial2
            // 
            this.HeaderMeterModelSerial2.Text = "Meter Model/Serial No";
            // 
            // Logdata_OUR_CH3
            // 
            this.Logdata_OUR_CH3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Logdata_OUR_CH3.BackColor = System.Drawing.Color.LightBlue;
            this.Logdata_OUR_CH3.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader42,
            this.columnHeader43,
            this.columnHeader44,
            this.columnHeader45,
            this.columnHeader46,
            this.columnHeader47,
            this.columnHeader49});
            this.Logdata_OUR_CH3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Logdata_OUR_CH3.ForeColor = System.Drawing.Color.Sienna;
            this.Logdata_OUR_CH3.FullRowSelect = true;
            this.Logdata_OUR_CH3.GridLines = true;
            this.Logdata_OUR_CH3.Location = new System.Drawing.Point(119, 155);
            this.Logdata_OUR_CH3.MultiSelect = false;
            this.Logdata_OUR_CH3.Name = "Logdata_OUR_CH3";
            this.Logdata_OUR_CH3.Size = new System.Drawing.Size(62, 52);
            this.Logdata_OUR_CH3.TabIndex = 18;
            this.Logdata_OUR_CH3.UseCompatibleStateImageBehavior = false;
            this.Logdata_OUR_CH3.View = System.Windows.Forms.View.Details;
            this.Logdata_OUR_CH3.Visible = false;
            // 
            // columnHeader42
            // 
            this.columnHeader42.Text = "Reading";
            // 
            // columnHeader43
            // 
            this.columnHeader43.Text = "Mode";
            // 
            // columnHeader44
            // 
            this.columnHeader44.Text = "Date/Time/Channel";
            // 
            // columnHeader45
            // 
            this.columnHeader45.Text = "Temperature";
            // 
            // columnHeader46
            // 
            this.columnHeader46.Text = "Barometer";
            // 
            // columnHeader47
            // 
            this.columnHeader47.Text = "Salinity";
            // 
            // columnHeader49
            // 
            this.columnHeader49.Text = "Meter Model/Serial No";
            // 
            // Logdata_BOD_CH3
            // 
            this.Logdata_BOD_CH3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Logdata_BOD_CH3.BackColor = System.Drawing.Color.LightBlue;
            this.Logdata_BOD_CH3.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader34,
            this.columnHeader35,
            this.columnHeader36,
            this.columnHeader37,
            this.columnHeader38,
            this.columnHeader39,
            this.columnHeader41});
            this.Logdata_BOD_CH3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Logdata_BOD_CH3.ForeColor = System.Drawing.Color.Sienna;
            this.Logdata_BOD_CH3.FullRowSelect = true;
            this.Logdata_BOD_CH3.GridLines = true;
            this.Logdata_BOD_CH3.Location = new System.Drawing.Point(247, 155);
            this.Logdata_BOD_CH3.MultiSelect = false;
            this.Logdata_BOD_CH3.Name = "Logdata_BOD_CH3";
            this.Logdata_BOD_CH3.Size = new System.Drawing.Size(62, 52);
            this.Logdata_BOD_CH3.TabIndex = 16;
            this.Logdata_BOD_CH3.UseCompatibleStateImageBehavior = false;
            this.Logdata_BOD_CH3.View = System.Windows.Forms.View.Details;
            this.Logdata_BOD_CH3.Visible = false;
            // 
            // columnHeader34
            // 
            this.columnHeader34.Text = "Reading";
            // 
            // columnHeader35
            // 
            this.columnHeader35.Text = "Mode";
            // 
            // columnHeader36
            // 
            this.columnHeader36.Text = "Date/Time/Channel";
            // 
            // columnHeader37
            // 
            this.columnHeader37.Text = "Temperature";
            // 
            // columnHeader38
            // 
            this.columnHeader38.Text = "Barometer";
            // 
            // columnHeader39
            // 
            this.columnHeader39.Text = "Salinity";
            // 
            // columnHeader41
            // 
            this.columnHeader41.Text = "Meter Model/Serial No";
            // 
            // Logdata_DO
            // 
            this.Logdata_DO.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Logdata_DO.BackColor = System.Drawing.Color.LightBlue;
            this.Logdata_DO.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.HeaderReading3,
            this.HeaderSampleID3,
            this.HeaderDateTimeChannel3,
            this.HeaderTemparature,
            this.HeaderBarometer,
            this.columnHeader8,
            this.HeaderSalinity,
            this.HeaderMeterModelSL});
            this.Logdata_DO.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Logdata_DO.ForeColor = System.Drawing.Color.Sienna;
            this.Logdata_DO.FullRowSelect = true;
            this.Logdata_DO.GridLines = true;
            this.Logdata_DO.Location = new System.Drawing.Point(35, 155);
            this.Logdata_DO.MultiSelect = false;
            this.Logdata_DO.Name = "Logdata_DO";
            this.Logdata_DO.Size = new System.Drawing.Size(62, 52);
            this.Logdata_DO.TabIndex = 14;
            this.Logdata_DO.UseCompatibleStateImageBehavior = false;
            this.Logdata_DO.View = System.Windows.Forms.View.Details;
            this.Logdata_DO.Visible = false;
            // 
            // HeaderReading3
            // 
            this.HeaderReading3.Text = "Reading";
            // 
            // HeaderSampleID3
            // 
            this.HeaderSampleID3.Text = "Mode";
            // 
            // HeaderDateTimeChannel3
            // 
            this.HeaderDateTimeChannel3.Text = "Date/Time";
            // 
            // HeaderTemparature
            // 
            this.HeaderTemparature.Text = "Temperature";
            // 
            // HeaderBarometer
            // 
            this.HeaderBarometer.Text = "Pressure(Manual)";
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Partial Pressure";
            // 
            // HeaderSalinity
            // 
            this.HeaderSalinity.Text = "Salinity";
            // 
            // HeaderMeterModelSL
            // 
            this.HeaderMeterModelSL.Text = "Meter Model/Serial No";
            // 
            // Logdata_TDS
            // 
            this.Logdata_TDS.BackColor = System.Drawing.Color.LightBlue;
            this.Logdata_TDS.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader25,
            this.columnHeader26,
            this.columnHeader27,
            this.columnHeader28,
            this.columnHeader29,
            this.columnHeader30,
            this.columnHeader31,
            this.columnHeader33});
            this.Logdata_TDS.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Logdata_TDS.ForeColor = System.Drawing.Color.Sienna;
            this.Logdata_TDS.FullRowSelect = true;
            this.Logdata_TDS.GridLines = true;
            this.Logdata_TDS.Location = new System.Drawing.Point(267, 227);
            this.Logdata_TDS.MultiSelect = false;
            this.Logdata_TDS.Name = "Logdata_TDS";
            this.Logdata_TDS.Size = new System.Drawing.Size(42, 52);
            this.Logdata_TDS.TabIndex = 21;
            this.Logdata_TDS.UseCompatibleStateImageBehavior = false;
            this.Logdata_TDS.View = System.Windows.Forms.View.Details;
            this.Logdata_TDS.Visible = false;
            // 
            // columnHeader25
            // 
            this.columnHeader25.Text = "Reading";
            // 
            // columnHeader26
            // 
            this.columnHeader26.Text = "Mode";
            // 
            // columnHeader27
            // 
            this.columnHeader27.Text = "Date/Time";
            // 
            // columnHeader28
            // 
            this.columnHeader28.Text = "Temperature";
            // 
            // columnHeader29
            // 
            this.columnHeader29.Text = "Ref. Temperature";
            // 
            // columnHeader30
            // 
            this.columnHeader30.Text = "Temp Coefficient";
            // 
            // columnHeader31
            // 
            this.columnHeader31.Text = "Cell Constant";
            // 
            // columnHeader33
            // 
            this.columnHeader33.Text = "Meter Model/Serial No";
            // 
            // Logdata_SOUR_CH3
            // 
            this.Logdata_SOUR_CH3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Logdata_SOUR_CH3.BackColor = System.Drawing.Color.LightBlue;
            this.Logdata_SOUR_CH3.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader50,
            this.columnHeader51,
            this.columnHeader52,
            this.columnHeader53,
            this.columnHeader54,
            this.columnHeader55,
            this.columnHeader57});
            this.Logdata_SOUR_CH3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Logdata_SOUR_CH3.ForeColor = System.Drawing.Color.Sienna;
            this.Logdata_SOUR_CH3.FullRowSelect = true;
            this.Logdata_SOUR_CH3.GridLines = true;
            this.Logdata_SOUR_CH3.Location = new System.Drawing.Point(199, 155);
            this.Logdata_SOUR_CH3.MultiSelect = false;
            this.Logdata_SOUR_CH3.Name = "Logdata_SOUR_CH3";
            this.Logdata_SOUR_CH3.Size = new System.Drawing.Size(42, 52);
            this.Logdata_SOUR_CH3.TabIndex = 20;
            this.Logdata_SOUR_CH3.UseCompatibleStateImageBehavior = false;
            this.Logdata_SOUR_CH3.View = System.Windows.Forms.View.Details;
            this.Logdata_SOUR_CH3.Visible = false;
            // 
            // columnHeader50
            // 
            this.columnHeader50.Text = "Reading";
            this.columnHeader50.Width = 191;
            // 
            // columnHeader51
            // 
            this.columnHeader51.Text = "Mode";
            // 
            // columnHeader52
            // 
            this.columnHeader52.Text = "Date/Time/Channel";
            // 
            // columnHeader53
            // 
            this.columnHeader53.Text = "Temperature";
            // 
            // columnHeader54
            // 
            this.columnHeader54.Text = "Barometer";
            // 
            // columnHeader55
            // 
            this.columnHeader55.Text = "Salinity";
            // 
            // columnHeader57
            // 
            this.columnHeader57.Text = "Meter Model/Serial No";
            // 
            // Logdata_Sal
            // 
            this.Logdata_Sal.BackColor = System.Drawing.Color.LightBlue;
            this.Logdata_Sal.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader16,
            this.columnHeader17,
            this.columnHeader18,
            this.columnHeader19,
            this.columnHeader20,
            this.columnHeader21,
            this.columnHeader22,
            this.columnHeader24});
            this.Logdata_Sal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Logdata_Sal.ForeColor = System.Drawing.Color.Sienna;
            this.Logdata_Sal.FullRowSelect = true;
            this.Logdata_Sal.GridLines = true;
            this.Logdata_Sal.Location = new System.Drawing.Point(179, 227);
            this.Logdata_Sal.MultiSelect = false;
            this.Logdata_Sal.Name = "Logdata_Sal";
            this.Logdata_Sal.Size = new System.Drawing.Size(62, 52);
            this.Logdata_Sal.TabIndex = 19;
            this.Logdata_Sal.UseCompatibleStateImageBehavior = false;
            this.Logdata_Sal.View = System.Windows.Forms.View.Details;
            this.Logdata_Sal.Visible = false;
            // 
            // columnHeader16
            // 
            this.columnHeader16.Text = "Reading";
            // 
            // columnHeader17
            // 
            this.columnHeader17.Text = "Mode";
            // 
            // columnHeader18
            // 
            this.columnHeader18.Text = "Date/Time";
            // 
            // columnHeader19
            // 
            this.columnHeader19.Text = "Temperature";
            // 
            // columnHeader20
            // 
            this.columnHeader20.Text = "Ref. Temperature";
            // 
            // columnHeader21
            // 
            this.columnHeader21.Text = "Temp Coefficient";
            // 
            // columnHeader22
            // 
            this.columnHeader22.Text = "Cell Constant";
            // 
            // columnHeader24
            // 
            this.columnHeader24.Text = "Meter Model/Serial No";
            // 
            // Logdata_Res
            // 
            this.Logdata_Res.BackColor = System.Drawing.Color.LightBlue;
            this.Logdata_Res.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader9});
            this.Logdata_Res.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Logdata_Res.ForeColor = System.Drawing.Color.Sienna;
            this.Logdata_Res.FullRowSelect = true;
            this.Logdata_Res.GridLines = true;
            this.Logdata_Res.Location = new System.Drawing.Point(103, 227);
            this.Logdata_Res.MultiSelect = false;
            this.Logdata_Res.Name = "Logdata_Res";
            this.Logdata_Res.Size = new System.Drawing.Size(62, 52);
            this.Logdata_Res.TabIndex = 17;
            this.Logdata_Res.UseCompatibleStateImageBehavior = false;
            this.Logdata_Res.View = System.Windows.Forms.View.Details;
            this.Logdata_Res.Visible = false;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Reading";
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Mode";
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Date/Time";
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Temperature";
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Ref. Temperature";
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Temp Coefficient";
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Cell Constant";
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "Meter Model/Serial No";
            // 
            // Logdata_Cond
            // 
            this.Logdata_Cond.BackColor = System.Drawing.Color.LightBlue;
            this.Logdata_Cond.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.HeaderReading4,
            this.HeaderSampleID4,
            this.HeaderdateTimeChannel4,
            this.HeaderTemperature4,
            this.HeaderReferenceTemp4,
            this.HeaderTempCoeff,
            this.HeaderCellType,
            this.HeaderMeterModel4});
            this.Logdata_Cond.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Logdata_Cond.ForeColor = System.Drawing.Color.Sienna;
            this.Logdata_Cond.FullRowSelect = true;
            this.Logdata_Cond.GridLines = true;
            this.Logdata_Cond.Location = new System.Drawing.Point(35, 227);
            this.Logdata_Cond.MultiSelect = false;
            this.Logdata_Cond.Name = "Logdata_Cond";
            this.Logdata_Cond.Size = new System.Drawing.Size(62, 52);
            this.Logdata_Cond.TabIndex = 15;
            this.Logdata_Cond.UseCompatibleStateImageBehavior = false;
            this.Logdata_Cond.View = System.Windows.Forms.View.Details;
            this.Logdata_Cond.Visible = false;
            // 
            // HeaderReading4
            // 
            this.HeaderReading4.Text = "Reading";
            // 
            // HeaderSampleID4
            // 
            this.HeaderSampleID4.Text = "Mode";
            // 
            // HeaderdateTimeChannel4
            // 
            this.HeaderdateTimeChannel4.Text = "Date/Time";
            // 
            // HeaderTemperature4
            // 
            this.HeaderTemperature4.Text = "Temperature";
            // 
            // HeaderReferenceTemp4
            // 
            this.HeaderReferenceTemp4.Text = "Ref. Temperature";
            // 
            // HeaderTempCoeff
            // 
            this.HeaderTempCoeff.Text = "Temp Coefficient";
            // 
            // HeaderCellType
            // 
            this.HeaderCellType.Text = "Cell Constant";
            // 
            // HeaderMeterModel4
            // 
            this.HeaderMeterModel4.Text = "Meter Model/Serial No";
            // 
            // NorritroUCChannel_Base
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Logdata_TDS);
            this.Controls.Add(this.Logdata_BOD_CH3);
            this.Controls.Add(this.Logdata_Sal);
            this.Controls.Add(this.Logdata_Res);
            this.Controls.Add(this.Logdata_Cond);
            this.Controls.Add(this.Logdata_SOUR_CH3);
            this.Controls.Add(this.Logdata_ION_CH2);
            this.Controls.Add(this.Logdata_OUR_CH3);
            this.Controls.Add(this.Logdata_DO);
            this.Controls.Add(this.Logdata_mV_CH2);
            this.Controls.Add(this.Logdata_pH_CH2);
            this.Controls.Add(this.Logdata_ION);
            this.Controls.Add(this.Logdata_pH);
            this.Controls.Add(this.Logdata_mV);
            this.Name = "NorritroUCChannel_Base";
            this.Size = new System.Drawing.Size(870, 650);
            this.Load += new System.EventHandler(this.NorritroUCChannel_Base_Load);
            this.ResumeLayout(false);

        }
    }
}
