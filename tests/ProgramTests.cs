/*
 * End-to-end tests that drive the running program through one shared ProgramSession. Each test
 * first calls EnsureLive("PH"), then acts the way a user or the meter would: clicking buttons,
 * answering dialogs, picking combo entries or sending the meter a command. It then waits on the UI
 * thread until tables, labels, settings or the status text change. Since every test uses the same
 * form, meter link and static GlobalData, tests that change rates, views, handlers or the port put
 * them back in finally blocks or closing steps, so the next test starts from live pH.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Library.Core;
using ErrorEventArgs = Library.Core.ErrorEventArgs;
using Xunit;

namespace TelveNix.Tests
{
    /// <summary>
    /// xUnit does not run tests in one collection in parallel, so these tests take turns on the
    /// single program instance instead of racing over its form and globals.
    /// </summary>
    [Collection("Program")]
    public class ProgramTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, but every instance reads the same
        /// ProgramSession.Current, so state left by one test is seen by the next.
        /// </summary>
        private readonly ProgramSession session = ProgramSession.Current;

        [Fact]
        public void MeterIsFoundAndItsReadingsReachTheTable()
        {
            // Each test starts with this call so it can run alone or after any other test in the
            // collection.
            session.EnsureLive("PH");
            // The row count is taken before waiting, so the wait below ends only when a new
            // reading arrives, not because of rows left over from earlier tests.
            int rows = session.OnUi(() => session.LiveTable(1, (int)eDATA_MODE.mode_pH).Items.Count);
            session.WaitOnUi(() => session.LiveTable(1, (int)eDATA_MODE.mode_pH).Items.Count > rows);

            session.OnUi(() =>
            {
                Assert.EndsWith("Rev 1.10", session.Form.Text);
                Assert.Equal("AB100", session.FormField<Label>("LABEL_MODEL_NAME").Text);
                Assert.Equal("SN10001", session.FormField<Label>("LABEL_SERIAL_NO").Text);
                Assert.Equal("Requesting data from Device", session.FormField<Label>("LABEL_INFO").Text);
                Assert.True(session.FormField<Button>("BUTTON_START_STOP").Enabled);
                // Index rows is the first row added after the count was taken; for example, with 4
                // rows before, the new reading is Items[4].
                ListViewItem row = session.LiveTable(1, (int)eDATA_MODE.mode_pH).Items[rows];
                Assert.EndsWith("pH", row.SubItems[0].Text);
                Assert.Equal("PH", row.SubItems[1].Text);
                // Column 6 joins the model and serial that the labels above show, as model/serial.
                Assert.Equal("AB100/SN10001", row.SubItems[6].Text);
            });
        }

        [Fact]
        public void ModeChangeOnTheMeterRebuildsTheLayout()
        {
            session.EnsureLive("PH");
            // The meter switches itself to conductivity, and the program must move its live layout
            // from channel 1 to channel 4 without any UI action.
            session.TellMeter("mode COND");
            // A row in the channel 4 COND table shows that the layout was rebuilt and that
            // readings are reaching the new table.
            session.WaitOnUi(() => session.LiveTable(4, (int)eDATA_MODE_CH4.mode_COND).Items.Count > 0);

            session.OnUi(() =>
            {
                SystemData settings = session.FormField<SystemData>("SysDB");
                Assert.True(settings.Channel_4);
                Assert.False(settings.Channel_1);
                Assert.Equal((int)eDATA_MODE_CH4.mode_COND, settings.CurMode_Ch4);
                Assert.Equal("COND", session.LiveTable(4, (int)eDATA_MODE_CH4.mode_COND).Items[0].SubItems[1].Text);
            });
            // Switching back to PH and waiting for Channel_1 restores the layout that later tests
            // expect from EnsureLive("PH").
            session.TellMeter("mode PH");
            session.WaitOnUi(() => session.FormField<SystemData>("SysDB").Channel_1);
        }

        [Fact]
        public void StartPauseStopsAndResumesTheRows()
        {
            session.EnsureLive("PH");
            // The ListView is fetched once and read both before and after the clicks, so the test
            // relies on pausing not replacing the table.
            ListView table = session.OnUi(() => session.LiveTable(1, (int)eDATA_MODE.mode_pH));
            session.WaitOnUi(() => table.Items.Count > 0);

            // The first click pauses, so logging is off and the row count is frozen at this value.
            session.OnUi(() => session.FormField<Button>("BUTTON_START_STOP").PerformClick());
            int paused = session.OnUi(() => table.Items.Count);
            Assert.False(GlobalData.EnableDataLogging);
            // Sleeping seven seconds, more than two periods at the rate of 3 that other tests
            // restore, gives a paused table time to grow if pausing failed.
            Thread.Sleep(7000);
            Assert.Equal(paused, session.OnUi(() => table.Items.Count));

            // The second click resumes; logging turns back on and new rows must follow the paused
            // count.
            session.OnUi(() => session.FormField<Button>("BUTTON_START_STOP").PerformClick());
            Assert.True(GlobalData.EnableDataLogging);
            session.WaitOnUi(() => table.Items.Count > paused);
        }

        [Fact]
        public void MeterThatStopsAnsweringIsReportedAndFoundAgain()
        {
            session.EnsureLive("PH");
            List<ErrorEventArgs.ErrorCode> errors = new List<ErrorEventArgs.ErrorCode>();
            EventHandler<ErrorEventArgs> record = (sender, e) => errors.Add(e.Error);
            // The handler only collects error codes; it is removed in finally so it does not stay
            // attached to the shared DataManager after the test.
            DataManager.CurrentInstance.MeterDisconnectedEvent += record;
            try
            {
                // After "silent" the meter stops answering, and the program has to notice it on
                // its own and set the status text.
                session.TellMeter("silent");
                ProgramSession.WaitUntil(() => session.Status == "Device not responding");
                Assert.Contains(ErrorEventArgs.ErrorCode.ERR_COMM_FAIL, errors);
                Assert.Equal("", session.OnUi(() => session.FormField<Label>("LABEL_MODEL_NAME").Text));
                // While the meter is silent, asking for system information has to fail rather than
                // return stale data.
                Assert.False(DataManager.CurrentInstance.RetrieveSystemInformation(true));

                // "answer" resumes replies, and waiting for "Device connected" leaves the session
                // connected for the tests that follow.
                session.TellMeter("answer");
                ProgramSession.WaitUntil(() => session.Status == "Device connected");
            }
            finally
            {
                DataManager.CurrentInstance.MeterDisconnectedEvent -= record;
            }
        }

        [Fact]
        public void CommunicationSetupAppliesAndSavesThePortOnlyOnOk()
        {
            session.EnsureLive("PH");
            // A path under the session folder with no device behind it, so opening it leads to
            // "COM not available".
            string missing = Path.Combine(session.Folder, "missing");

            session.ClickAndAnswer<CommunicationSettings>("button2", dialog =>
            {
                dialog.Controls.OfType<ComboBox>().First().Text = missing;
                ProgramSession.ButtonOf(dialog, "OK").PerformClick();
            });
            ProgramSession.WaitUntil(() => session.Status == "COM not available");
            // Pressing OK saves the port even though it could not be opened.
            Assert.Contains(missing, File.ReadAllText(session.SettingsFile));

            session.ClickAndAnswer<CommunicationSettings>("button2", dialog =>
            {
                dialog.Controls.OfType<ComboBox>().First().Text = session.MeterLink;
                // Cancel must leave both the in-memory port and the saved settings at the missing
                // path, even though the combo was changed.
                ProgramSession.ButtonOf(dialog, "Cancel").PerformClick();
            });
            Assert.Equal(missing, GlobalData.CommPortToUse);
            Assert.Contains(missing, File.ReadAllText(session.SettingsFile));

            session.ClickAndAnswer<CommunicationSettings>("button2", dialog =>
            {
                dialog.Controls.OfType<ComboBox>().First().Text = session.MeterLink;
                // OK with the real meter link reconnects and writes that port to the settings
                // file, undoing the first step.
                ProgramSession.ButtonOf(dialog, "OK").PerformClick();
            });
            ProgramSession.WaitUntil(() => session.Status == "Device connected");
            Assert.Contains("<SelComPort>" + session.MeterLink + "</SelComPort>", File.ReadAllText(session.SettingsFile));
        }

        [Fact]
        public void UpdateRateSettingAppliesToPollingAndCountdowns()
        {
            session.EnsureLive("PH");
            // The handler is read from a private field of the form so its internal counters can be
            // checked directly.
            MainForm.DataHandler handler = session.FormField<MainForm.DataHandler>("dataHandler");

            session.ClickAndAnswer<UpdateRateSettingDialog>("BUTTON_UPDATE_RATE", dialog =>
            {
                dialog.Controls.OfType<NumericUpDown>().First().Value = 5;
                ProgramSession.ButtonOf(dialog, "OK").PerformClick();
            });
            try
            {
                Assert.Equal(5, GlobalData.UpdateRateToUse);
                Assert.Equal(5, GlobalData.OnlineDataRateToUseOrg);
                // The timeout counter is the rate times 1000 divided by 200; for a rate of 5 that
                // is 5000 / 200 = 25.
                Assert.Equal(5 * 1000 / 200, ProgramSession.Get<int>(OnlineDataManager.CurrentInstance, "COUNTER_TIMEOUT"));
                Assert.Equal(5, ProgramSession.Get<int>(handler, "ch1UpdateCounter"));
                Assert.Contains("<SelUpdateRate>5</SelUpdateRate>", File.ReadAllText(session.SettingsFile));

                // A rate above a minute still brings the next reading.
                ListView table = session.OnUi(() => session.LiveTable(1, (int)eDATA_MODE.mode_pH));
                // A rate of 61 goes past one minute; the check below is that a reading still
                // arrives after it is applied.
                session.ClickAndAnswer<UpdateRateSettingDialog>("BUTTON_UPDATE_RATE", dialog =>
                {
                    dialog.Controls.OfType<NumericUpDown>().First().Value = 61;
                    ProgramSession.ButtonOf(dialog, "OK").PerformClick();
                });
                // The count is taken after the new rate is applied, so only a reading produced
                // under the 61 setting ends the wait.
                int rows = session.OnUi(() => table.Items.Count);
                session.WaitOnUi(() => table.Items.Count > rows, 80);
            }
            finally
            {
                // The rate goes back to 3 whether the checks pass or fail, because later tests
                // share this setting.
                session.ClickAndAnswer<UpdateRateSettingDialog>("BUTTON_UPDATE_RATE", dialog =>
                {
                    dialog.Controls.OfType<NumericUpDown>().First().Value = 3;
                    ProgramSession.ButtonOf(dialog, "OK").PerformClick();
                });
            }
        }

        [Fact]
        public void ChannelCountdownShowsOnePacketPerUpdateRate()
        {
            session.EnsureLive("PH");
            MainForm.DataHandler handler = session.FormField<MainForm.DataHandler>("dataHandler");
            // A fixed channel 1 pH reading, split on commas into the fields that pHMeasRespData is
            // built from.
            string[] reading = "14-12-26,9:00:00,S1,1,PH,7.00,pH,0.0,mV,25.0,C,ATC,98.5,%,0.0,mV".Split(',');
            int shown = 0;
            // Only events for channel 1 are counted.
            MainForm.DataReceivedEventHandler count = e => { if (e.Channel == MainForm.DataReceivedEventArgs.CH1) shown++; };

            // Live measurement is stopped so that only the ten packets sent below can raise
            // events; finally turns it back on.
            CoreComponent.Instance.DisableMeasurement();
            session.Form.OnlineDataReceived += count;
            try
            {
                GlobalData.UpdateRateToUse = 10;
                GlobalData.OnlineDataRateToUse = 2;
                // ResetUpdateRate is called after both rates are set, so the handler's countdowns
                // start from 10 and 2.
                handler.ResetUpdateRate();
                for (int i = 0; i < 10; i++)
                {
                    // The callback is called directly with the same value, 235, passed as both
                    // arguments.
                    handler.Callback(235, new pHMeasRespData(reading, 235));
                }
                // With these settings, ten packets must produce exactly two channel 1 events.
                Assert.Equal(2, shown);
            }
            finally
            {
                session.Form.OnlineDataReceived -= count;
                // The chained assignment puts both rates back to 3 after the direct change above.
                GlobalData.UpdateRateToUse = GlobalData.OnlineDataRateToUse = 3;
                CoreComponent.Instance.EnableMeasurement();
            }
        }

        [Fact]
        public void MeterDataListsTheLogOfTheChosenPair()
        {
            session.EnsureLive("PH");
            NorritroUCReport report = session.FormField<NorritroUCReport>("ReportPage");
            // The report's log view and selection combo are private fields, so they are read
            // through ProgramSession.Get.
            NorritroUCChannel_Base logView = ProgramSession.Get<NorritroUCChannel_Base>(report, "logView");
            ComboBox choice = ProgramSession.Get<ComboBox>(report, "comboSelection");
            try
            {
                // Log data mode lists the meter's stored log for whichever channel and mode pair
                // is picked in the combo below.
                session.OnUi(() => session.FormField<RadioButton>("Radio_LogData").PerformClick());

                session.OnUi(() => choice.SelectedItem = "CH1 pH");
                session.WaitOnUi(() => logView.GetListView(1, (int)eDATA_MODE.mode_pH).Items.Count == 3);
                Assert.Equal("PH", session.OnUi(() => logView.GetListView(1, (int)eDATA_MODE.mode_pH).Items[0].SubItems[1].Text));
                // The pause after each pair lets one load finish before the next selection starts
                // another.
                Thread.Sleep(1000);

                // Channel 2 tables: the standardization number under its own header, then the
                // meter model and serial.
                session.OnUi(() => choice.SelectedItem = "CH2 pH");
                session.WaitOnUi(() => logView.GetListView(2, (int)eDATA_MODE.mode_pH).Items.Count == 3);
                session.OnUi(() =>
                {
                    ListViewItem row = logView.GetListView(2, (int)eDATA_MODE.mode_pH).Items[0];
                    // In channel 2 pH tables, column 7 holds the standardization number and column
                    // 8 holds model/serial.
                    Assert.Equal("1", row.SubItems[7].Text);
                    Assert.Equal("AB100/SN10001", row.SubItems[8].Text);
                });
                Thread.Sleep(1000);

                session.OnUi(() => choice.SelectedItem = "CH2 ION");
                session.WaitOnUi(() => logView.GetListView(2, (int)eDATA_MODE.mode_ION).Items.Count == 1);
                session.OnUi(() =>
                {
                    ListViewItem row = logView.GetListView(2, (int)eDATA_MODE.mode_ION).Items[0];
                    // Channel 2 ION tables put the same two values one column earlier, at 6 and 7.
                    Assert.Equal("1", row.SubItems[6].Text);
                    Assert.Equal("AB100/SN10001", row.SubItems[7].Text);
                });
                Thread.Sleep(1000);

                session.OnUi(() => choice.SelectedItem = "CH4 COND");
                session.WaitOnUi(() => logView.GetListView(4, (int)eDATA_MODE_CH4.mode_COND).Items.Count == 2);
                Thread.Sleep(1000);

                session.OnUi(() => choice.SelectedItem = "CH4 RES");
                // Nothing can be waited on for an empty result, so the test sleeps and then checks
                // that no rows appeared.
                Thread.Sleep(3000);
                Assert.Empty(session.OnUi(() => logView.GetListView(4, (int)eDATA_MODE_CH4.mode_RES).Items.Cast<ListViewItem>().ToList()));
                // Only the main form may be open, so choosing a pair with no log must not open any
                // extra window.
                Assert.Single(session.OnUi(() => Application.OpenForms.Cast<Form>().ToList()));
            }
            finally
            {
                // Switching back to the live view lets later tests find the live tables.
                session.OnUi(() => session.FormField<RadioButton>("LiveData").PerformClick());
            }
        }

        [Fact]
        public void StandardizationDataListsTheCalibrationReport()
        {
            session.EnsureLive("PH");
            NorritroUCReport report = session.FormField<NorritroUCReport>("ReportPage");
            ListView points = ProgramSession.Get<ListView>(report, "calList");
            ComboBox choice = ProgramSession.Get<ComboBox>(report, "comboSelection");
            Label info = ProgramSession.Get<Label>(report, "labelInfo");
            try
            {
                session.OnUi(() => session.FormField<RadioButton>("Radio_CalData").PerformClick());

                session.OnUi(() => choice.SelectedItem = "pH");
                // Waiting for "Point 3" makes sure the third row exists before Items[2] is read.
                session.WaitOnUi(() => points.Items.Cast<ListViewItem>().Any(item => item.Text == "Point 3"));
                Assert.Contains("7.00", session.OnUi(() => points.Items[2].SubItems[1].Text));
                Thread.Sleep(1000);

                session.OnUi(() => choice.SelectedItem = "BOD");
                // A mode with no standardization data puts this text in the info label instead of
                // listing points.
                session.WaitOnUi(() => info.Text == "ERROR No calibration data");
            }
            finally
            {
                session.OnUi(() => session.FormField<RadioButton>("LiveData").PerformClick());
            }
        }

        [Fact]
        public void ViewSavedDataListsTheSavedReadings()
        {
            session.EnsureLive("PH");
            // Waiting for a live row means at least one reading has arrived before the saved view
            // is compared.
            session.WaitOnUi(() => session.LiveTable(1, (int)eDATA_MODE.mode_pH).Items.Count > 0);

            NorritroUCReport report = session.FormField<NorritroUCReport>("ReportPage");
            NorritroUCChannel_Base savedView = ProgramSession.Get<NorritroUCChannel_Base>(report, "savedView");
            try
            {
                session.OnUi(() => session.FormField<RadioButton>("Radio_Online_SavedData").PerformClick());

                // The first saved record for channel 1 pH is taken, and its Column values in order
                // are the expected cell texts.
                string[] saved = FileManager.ReadOnlineData().First(reading => (int)reading.Attribute("Channel") == 1 &&
                    (int)reading.Attribute("Mode") == (int)eDATA_MODE.mode_pH).Elements("Column").Select(column => column.Value).ToArray();
                session.OnUi(() =>
                {
                    ListViewItem first = savedView.GetListView(1, (int)eDATA_MODE.mode_pH).Items[0];
                    // Every cell of the first saved-view row, including the first, must match the
                    // saved columns one for one and in the same order.
                    Assert.Equal(saved, first.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(cell => cell.Text).ToArray());
                });
            }
            finally
            {
                session.OnUi(() => session.FormField<RadioButton>("LiveData").PerformClick());
            }
        }
    }
}
