using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Library.Core;

namespace TelveNix
{
    /// <summary>
    /// The report page: the meter's log (Meter Data), its calibration report (Standardization
    /// data), the readings saved while live data ran (View Saved Data) and their graph. Log
    /// records and saved readings are shown in the same channel tables as the live readings.
    /// </summary>
    public class NorritroUCReport : UserControl
    {
        /// <summary>
        /// The modes CalCommand knows.
        /// </summary>
        private static readonly string[] CalModes = { "pH", "RMV", "ISE", "RDO", "BOD", "OUR", "SOUR", "COND", "RES", "SALT", "TDS" };

        private ComboBox comboSelection;
        private Label labelInfo;
        private NorritroUCChannel_Single logView;
        private NorritroUCChannel_Single savedView;
        private ListView calList;
        private Panel graphPanel;
        private bool calReport;
        private string logParameter = "";
        private int logChannel = 1;
        private int logMode = 1;
        private ReportHandler reportHandler;

        public NorritroUCReport()
        {
            comboSelection = new ComboBox();
            comboSelection.DropDownStyle = ComboBoxStyle.DropDownList;
            comboSelection.Location = new Point(8, 8);
            comboSelection.Width = 160;
            comboSelection.SelectedIndexChanged += new EventHandler(comboSelection_SelectedIndexChanged);
            labelInfo = new Label();
            labelInfo.Location = new Point(180, 11);
            labelInfo.AutoSize = true;
            Panel topPanel = new Panel();
            topPanel.Dock = DockStyle.Top;
            topPanel.Height = 36;
            topPanel.Controls.Add(comboSelection);
            topPanel.Controls.Add(labelInfo);

            logView = new NorritroUCChannel_Single();
            savedView = new NorritroUCChannel_Single();
            calList = new ListView();
            calList.View = View.Details;
            calList.Columns.Add("Item", 200);
            calList.Columns.Add("Value", 600);
            graphPanel = new Panel();
            graphPanel.BackColor = Color.White;
            graphPanel.Paint += new PaintEventHandler(graphPanel_Paint);
            foreach (Control content in new Control[] { logView, savedView, calList, graphPanel })
            {
                content.Dock = DockStyle.Fill;
                content.Visible = false;
                Controls.Add(content);
            }
            Controls.Add(topPanel);

            reportHandler = new ReportHandler(this);
        }

        /// <summary>
        /// The channel and parameter pairs LogCommand parses.
        /// </summary>
        public void Load_Combo_Report_ModeSelection()
        {
            calReport = false;
            comboSelection.Items.Clear();
            for (int nCh = 1; nCh <= 4; nCh++)
            {
                foreach (string parameter in NorritroUCChannel_Single.ModeNames[nCh - 1])
                {
                    comboSelection.Items.Add("CH" + nCh + " " + parameter);
                }
            }
        }

        public void Load_Combo_STD_ModeSelection()
        {
            calReport = true;
            comboSelection.Items.Clear();
            comboSelection.Items.AddRange(CalModes);
        }

        public void ShowLogReport()
        {
            logView.ClearAllTABItems();
            ShowContent(logView, "Choose a channel and parameter.");
        }

        public void ShowCalReport()
        {
            calList.Items.Clear();
            ShowContent(calList, "Choose a mode.");
        }

        /// <summary>
        /// Lists the saved readings, one tab for each channel table they were taken in.
        /// </summary>
        public void ShowOnlineSavedData()
        {
            savedView.ClearAllTABItems();
            List<ListView> shown = new List<ListView>();
            foreach (XElement reading in FileManager.ReadOnlineData())
            {
                int nCh = (int)reading.Attribute("Channel");
                int nMode = (int)reading.Attribute("Mode");
                ListView listview = savedView.GetListView(nCh, nMode);
                if (!shown.Contains(listview))
                {
                    shown.Add(listview);
                    savedView.UpdateListView(nCh, nMode);
                    listview.Items.Clear();
                }
                listview.Items.Add(new ListViewItem(reading.Elements("Column").Select(column => column.Value).ToArray()));
            }
            foreach (ListView listview in shown)
            {
                listview.AutoResizeColumn(2, ColumnHeaderAutoResizeStyle.ColumnContent);
            }
            ShowContent(savedView, shown.Count == 0 ? "No data has been saved." : "");
        }

        /// <summary>
        /// Draws the saved readings of the channel and mode saved last.
        /// </summary>
        public void ShowGraph()
        {
            ShowContent(graphPanel, "");
            graphPanel.Invalidate();
        }

        private void ShowContent(Control content, string info)
        {
            comboSelection.Visible = content == logView || content == calList;
            comboSelection.SelectedIndex = -1;
            labelInfo.Text = info;
            foreach (Control control in new Control[] { logView, savedView, calList, graphPanel })
            {
                control.Visible = control == content;
            }
        }

        private void comboSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = comboSelection.SelectedIndex;
            if (index < 0)
            {
                return;
            }

            labelInfo.Text = "";
            if (calReport)
            {
                calList.Items.Clear();
                OnlineDataManager.CurrentInstance.StartReadingCalData(index < 3 ? 1 : (index < 7 ? 3 : 4), CalModes[index]);
            }
            else
            {
                string[] choice = comboSelection.Text.Split(' ');
                logChannel = int.Parse(choice[0].Substring(2));
                logParameter = choice[1];
                logMode = Array.IndexOf(NorritroUCChannel_Single.ModeNames[logChannel - 1], logParameter) + 1;
                logView.ClearAllTABItems();
                logView.UpdateListView(logChannel, logMode);
                logView.GetListView(logChannel, logMode).Items.Clear();
                OnlineDataManager.CurrentInstance.StartReadingLogData(logChannel, logParameter);
            }
        }

        /// <summary>
        /// LogCommand parses every logged line as the chosen parameter, so only the records
        /// whose mode text is that parameter's are listed.
        /// </summary>
        private bool IsLogMode(string mode)
        {
            switch (logParameter)
            {
                case "pH":
                    return mode == "PH" || mode == "pH";
                case "mV":
                    return mode == "MV" || mode == "RMV";
                case "ION":
                    return mode == "ISE";
                case "DO":
                    return mode.StartsWith("RDO_");
                case "SAL":
                    return mode == "SALT";
                default:
                    return mode == logParameter;
            }
        }

        private void ShowRecord(int respId, IResponseData record)
        {
            if (record is CalResponseData cal)
            {
                ShowCalibration(cal);
                return;
            }

            logView.AddRow(logChannel, logMode, delegate
            {
                if (record is pHMeasRespData ph && IsLogMode(ph.m_pHMeasData.m_strMode))
                {
                    if (respId == pHLogResponseData.CH1_pH_LOG_RESPONSE_ID)
                        logView.AddListItem_pH_Ch1(ph.m_pHMeasData);
                    else
                        logView.AddListItem_pH_Ch2(ph.m_pHMeasData);
                }
                else if (record is mVMeasRespData mv && IsLogMode(mv.m_mVMeasData.m_strMode))
                {
                    if (respId == mVLogResponseData.CH1_mV_LOG_RESPONSE_ID)
                        logView.AddListItem_mV_Ch1(mv.m_mVMeasData);
                    else
                        logView.AddListItem_mV_Ch2(mv.m_mVMeasData);
                }
                else if (record is IonMeasRespData ion && IsLogMode(ion.m_IonMeasData.m_strMode))
                {
                    if (respId == IonLogResponseData.CH1_ION_LOG_RESPONSE_ID)
                        logView.AddListItem_ION_Ch1(ion.m_IonMeasData);
                    else
                        logView.AddListItem_ION_Ch2(ion.m_IonMeasData);
                }
                else if (record is DOMeasRespData dissolvedOxygen && IsLogMode(dissolvedOxygen.m_DOMeasData.m_strMode))
                    logView.AddListItem_DO_Ch3(dissolvedOxygen.m_DOMeasData);
                else if (record is BODMeasRespData bod && IsLogMode(bod.m_BODMeasData.m_strMode))
                    logView.AddListItem_BOD_Ch3(bod.m_BODMeasData);
                else if (record is OURMeasRespData our && IsLogMode(our.m_OURMeasData.m_strMode))
                    logView.AddListItem_OUR_Ch3(our.m_OURMeasData);
                else if (record is SOURMeasRespData sour && IsLogMode(sour.m_SOURMeasData.m_strMode))
                    logView.AddListItem_SOUR_Ch3(sour.m_SOURMeasData);
                else if (record is CondMeasRespData cond && IsLogMode(cond.m_CondMeasData.m_strMode))
                    logView.AddListItem_Cond_Ch4(cond.m_CondMeasData);
                else if (record is ResistMeasRespData res && IsLogMode(res.m_ResistMeasData.m_strMode))
                    logView.AddListItem_Res_Ch4(res.m_ResistMeasData);
                else if (record is TDSMeasRespData tds && IsLogMode(tds.m_TdsMeasData.m_strMode))
                    logView.AddListItem_TDS_Ch4(tds.m_TdsMeasData);
                else if (record is SalMeasRespData sal && IsLogMode(sal.m_SalMeasData.m_strMode))
                    logView.AddListItem_Sal_Ch4(sal.m_SalMeasData);
            });
        }

        private void ShowCalibration(CalResponseData cal)
        {
            calList.Items.Clear();
            if (cal.IsErrorResponse())
            {
                labelInfo.Text = cal.GetErrorWarning().Trim();
                return;
            }

            labelInfo.Text = Join(cal.m_strModel + " / " + cal.m_strSerialNo, cal.m_strDate, cal.m_strTime, cal.m_strMode);
            for (int i = 0; i < cal.m_iCount && i < cal.m_CalData.Length; i++)
            {
                CalResponseData.CalData point = cal.m_CalData[i];
                AddCalRow("Point " + (i + 1), Join(point.m_strCalPointNo, point.m_fPointValue, point.m_fReading + " " + point.m_strUnit,
                    point.m_strMV + " " + point.m_strMVUnit, point.m_fTemperature + " " + point.m_strTempUnit, point.m_strCalType, point.m_fCalFactor));
                AddCalRow("Slope " + (i + 1), point.m_strSlopeNo + " " + point.m_strSlopeUnit);
            }
            AddCalRow("Offset", cal.m_fOffset + " " + cal.m_strOffsetUnit);
            AddCalRow("Average slope", cal.m_strAvgSlope + " " + cal.m_strAvgSlopeUnit);
            AddCalRow("Relative mV", cal.m_fRelMv + " " + cal.m_strRelMvUnit);
            AddCalRow("Absolute mV", cal.m_fAbsMv + " " + cal.m_strAbsMvUnit);
            AddCalRow("Calibration log", cal.m_strCalLogId);
            AddCalRow("Probe serial", cal.m_strRDOProbeSerialNo);
            AddCalRow("Calibration point", Join(cal.m_strRDOCalibPoint, cal.m_strRDOCalPoint));
            AddCalRow("Calibration type", cal.m_strRDOCalType);
            AddCalRow("Calibration saturation", cal.m_strRDOCalibrationSAT + " " + cal.m_strRDOCalibrationSAT_Unit);
            AddCalRow("Zero partial pressure", cal.m_strRDOSetZero_PartialPressure + " " + cal.m_strRDOSetZero_PartialPressure_Unit);
            AddCalRow("Calibration partial pressure", cal.m_strRDOCalibration_PartialPressure + " " + cal.m_strRDOCalibration_PartialPressure_Unit);
            AddCalRow("Solution temperature", cal.m_strRDOTempSol + " " + cal.m_strRDOTempSol_Unit);
            AddCalRow("Barometric pressure", cal.m_strRDOBaroPrssure + " " + cal.m_strRDOBaroPressure_Unit);
            AddCalRow("Salinity", cal.m_strRDOSalinity + " " + cal.m_strRDOSalinity_Unit);
            AddCalRow("Calibration slope", cal.m_strRDOCalibrationSlope + " " + cal.m_strRDOCalibrationSlope_Unit);
            AddCalRow("Calibration number", cal.m_strRDOCalibrationNo);
        }

        private void AddCalRow(string item, string value)
        {
            if (value.Trim().Length > 0)
            {
                calList.Items.Add(new ListViewItem(new string[] { item, value.Trim() }));
            }
        }

        private static string Join(params string[] parts)
        {
            return string.Join("   ", parts.Where(part => part != null && part.Trim().Length > 0).Select(part => part.Trim()));
        }

        private void graphPanel_Paint(object sender, PaintEventArgs e)
        {
            List<XElement> readings = FileManager.ReadOnlineData().ToList();
            if (readings.Count == 0)
            {
                return;
            }

            XElement last = readings[readings.Count - 1];
            int nCh = (int)last.Attribute("Channel");
            int nMode = (int)last.Attribute("Mode");
            List<double> values = new List<double>();
            foreach (XElement reading in readings)
            {
                double value;
                if ((int)reading.Attribute("Channel") == nCh && (int)reading.Attribute("Mode") == nMode &&
                    double.TryParse(((string)reading.Element("Column")).Split(' ')[0], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                {
                    values.Add(value);
                }
            }
            if (values.Count < 2)
            {
                return;
            }

            double min = values.Min();
            double range = Math.Max(values.Max() - min, 1e-9);
            Rectangle area = Rectangle.Inflate(graphPanel.ClientRectangle, -40, -30);
            PointF[] points = values.Select((value, i) => new PointF(area.Left + area.Width * i / (values.Count - 1f),
                area.Bottom - (float)((value - min) / range) * area.Height)).ToArray();
            e.Graphics.DrawRectangle(Pens.Gray, area);
            e.Graphics.DrawLines(Pens.Blue, points);
            e.Graphics.DrawString("CH" + nCh + " " + NorritroUCChannel_Single.ModeNames[nCh - 1][nMode - 1] + ": " + min + " to " + values.Max(),
                Font, Brushes.Black, area.Left, 8);
        }

        /// <summary>
        /// Receives the log records (ids 251 to 264) and calibration reports (266) on the receive
        /// thread and shows them on the UI thread.
        /// </summary>
        private class ReportHandler : ISubscriber
        {
            private NorritroUCReport report;

            public ReportHandler(NorritroUCReport report)
            {
                this.report = report;
                for (int respId = pHLogResponseData.CH1_pH_LOG_RESPONSE_ID; respId <= SalLogResponseData.CH4_SAL_LOG_RESPONSE_ID; respId++)
                {
                    SubscribeFor(respId);
                }
                SubscribeFor(CalResponseData.GET_CAL_RESPONSE_ID);
            }

            public override void Callback(int respId, IResponseData responseData)
            {
                if (report.IsHandleCreated)
                {
                    report.BeginInvoke((MethodInvoker)delegate { report.ShowRecord(respId, responseData); });
                }
            }
        }
    }
}
