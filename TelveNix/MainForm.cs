/*
 * Hosts the main window of a desktop client for a multi-channel measurement meter. It starts the
 * core communication layer, reacts to meter detection and disconnection, and switches the central
 * Base_Panel between live channel views and report pages. Measurement responses arrive through the
 * nested DataHandler subscriber, which stores each payload in a per-channel field on the form,
 * throttles it with a countdown, and raises OnlineDataReceived or ModeUpdateReceived. Those events
 * land in handlers that push the stored payload into the current view or rebuild the view layout.
 * SysDB, read from and written back to XML through FileManager, holds the port, rates and active
 * channel state that all these paths share.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Library.Core;
using System.Threading;


namespace TelveNix
{
    public partial class MainForm : Form
    {
        #region eventHandling

        /// <summary>
        /// Carries only a channel code with each event. CH1 to CH4 mark a fresh measurement stored
        /// for that channel, while NONE marks a device or mode change rather than data, and the
        /// receiving handlers branch on exactly these five values.
        /// </summary>
        public class DataReceivedEventArgs : EventArgs
        {
            /// <summary>
            /// NONE is raised after a new meter identity or a changed channel mode;
            /// DataManager_OnlineDataReceived then clears every channel flag instead of refreshing
            /// a reading.
            /// </summary>
            public const int NONE = 0;
            public const int CH1 = 1;
            public const int CH2 = 2;
            public const int CH3 = 3;
            public const int CH4 = 4;
            private int channel;
            public DataReceivedEventArgs(int ch)
            {
                channel = ch;
            }

            public int Channel { get { return channel; } }
        }
        /// <summary>
        /// Both delegates take only the event args, with no sender; DataHandler raises the form's
        /// events through them directly from its Callback, passing a channel code.
        /// </summary>
        public delegate void DataReceivedEventHandler(MainForm.DataReceivedEventArgs e);
        public delegate void ModeUpdateHandler(MainForm.DataReceivedEventArgs e);
        /// <summary>
        /// This event is passed by ref to OpenCommunicationChannel in MainForm_Load. Its handlers must
        /// therefore be attached in the constructor, before the form loads.
        /// </summary>
        public event EventHandler<ErrorEventArgs> MeterDisconnectedEvent;
        /// <summary>
        /// Raised by DataHandler after it has written the matching per-channel field below, so
        /// handlers read the payload from the form's fields rather than from the args. Both this
        /// and ModeUpdateReceived get their handlers in the constructor.
        /// </summary>
        public event MainForm.DataReceivedEventHandler OnlineDataReceived;
        public event MainForm.ModeUpdateHandler ModeUpdateReceived;
        #endregion

        /// <summary>
        /// The channel view currently docked in Base_Panel. UpdateMode and
        /// DataManager_ModeUpdateReceived set it, the report radio handlers remove it from the
        /// panel, and the online data handler skips display while it is still null.
        /// </summary>
        private NorritroUCChannel_Base g_CurrentView;
        /// <summary>
        /// Four prebuilt layouts for one to four active channels. UpdateMode picks one by counting
        /// the active channels in SysDB, hides the other three, and recreates any that are null
        /// before use.
        /// </summary>
        private NorritroUCChannel_Single View_SChannel;
        private NorritroUCChannel_Dual View_DualChannel;
        private NorritroUCChannel_Tri View_TriChannel;
        private NorritroUCChannel_Quad View_QuChannel;
        /// <summary>
        /// One full-screen list per channel, each built with this form as its parent; the report
        /// radio handlers hide all four whenever a report page is shown.
        /// </summary>
        private NorritroUCFullScreenListCH1 FullScr_List;
        private NorritroUCFullScreenListCH2 FullScr_List2;
        private NorritroUCFullScreenListCH3 FullScr_List3;
        private NorritroUCFullScreenListCH4 FullScr_List4;
        private ExcelExporter ExcelExporthandler;
        private bool[] BtnStateChange;
        private NorritroUCBase currentControl;
        /// <summary>
        /// latestConnectedMeter is the identity from the most recent new SYS response;
        /// lastConnectedMeter is the one already applied to the views. DataHandler compares
        /// incoming identities against lastConnectedMeter to ignore repeats, and the NONE branch of
        /// the online data handler copies latest into last.
        /// </summary>
        private DeviceData latestConnectedMeter;
        private DeviceData lastConnectedMeter;
        /// <summary>
        /// Latest payload per channel and measurement type. DataHandler.Callback writes one of
        /// these and then raises OnlineDataReceived with the channel number; the handler reads the
        /// field for the type DeviceMode reports. Until the first response of a type arrives, its
        /// field stays null.
        /// </summary>
        private pHMeasData pHDataCh1;
        private mVMeasData mVDataCh1;
        private IonMeasData ionDataCh1;
        private pHMeasData pHDataCh2;
        private mVMeasData mVDataCh2;
        private IonMeasData ionDataCh2;
        private DOMeasData doDataCh3;
        private BODMeasData bodDataCh3;
        private OURMeasData ourDataCh3;
        private SOURMeasData sourDataCh3;
        private CondMeasData condDataCh4;
        private ResistMeasData resDataCh4;
        private TDSMeasData tdsDataCh4;
        private SalinityMeasData salDataCh4;
        /// <summary>
        /// Subscriber that receives every core response this form listens to; created in the
        /// constructor and also used by ResetUpdateRate.
        /// </summary>
        private DataHandler dataHandler;
        /// <summary>
        /// Persistent settings and current channel state. It is loaded from XML in the constructor,
        /// changed by DataHandler and the dialogs, and written back by the settings buttons and on
        /// a confirmed user close.
        /// </summary>
        private SystemData SysDB;
        private FileManager AccumFilemanger;
        private System.Windows.Forms.ToolTip norritroToolTip;
        private CommunicationSettings comSettingDialog;

        /// <summary>
        /// Shared report page used by the log, standardization, saved-data and graph radios;
        /// created here and re-created only if it is found null.
        /// </summary>
        private NorritroUCReport ReportPage = new NorritroUCReport();

        /// <summary>
        /// Text shown in Label_Device_Connection_Status. The detection and disconnect handlers set
        /// it and copy it into the label in the same step; MainForm_Load only sets the field.
        /// </summary>
        private string commError = "Device not responding"; 
        /// <summary>
        /// Single revision string reused for the window title, GlobalData.Sw_Rev, the help dialog
        /// and the About dialog, so changing it here changes all of them.
        /// </summary>
        public string SW_REV = "1.10";
        
        /// <summary>
        /// Builds all state before the form loads. Order matters: SysDB must be read before its
        /// values are copied into GlobalData, the core must be initialized before DataHandler
        /// subscribes to it, and every event handler must be attached before MainForm_Load passes
        /// MeterDisconnectedEvent to the core.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            this.Text = "CyberComm 450 Rev " + SW_REV;
            GlobalData.Sw_Rev = SW_REV;
            BtnStateChange = new bool[14];
            SysDB = new SystemData();
            AccumFilemanger = new FileManager(GlobalData.Sw_Rev);
            norritroToolTip = new System.Windows.Forms.ToolTip();

            // ReadSysDB_XML fills SysDB through the ref parameter. The stored channel flags and
            // modes are then forced to off and zero, so every session starts with no active
            // channel until a device mode response sets them again.
            AccumFilemanger.ReadSysDB_XML(ref SysDB);
            SysDB.Channel_1 = false;
            SysDB.Channel_2 = false;
            SysDB.Channel_3 = false;
            SysDB.Channel_4 = false;
            SysDB.CurMode_Ch1 = 0;
            SysDB.CurMode_Ch2 = 0;
            SysDB.CurMode_Ch3 = 0;
            SysDB.CurMode_Ch4 = 0;

            View_SChannel = new NorritroUCChannel_Single();
            View_DualChannel = new NorritroUCChannel_Dual();
            View_TriChannel = new NorritroUCChannel_Tri();
            View_QuChannel = new NorritroUCChannel_Quad();
            currentControl = new NorritroUCBase();

            // A stored port of "USB" is replaced with "COM1" before it reaches GlobalData; any
            // other port name passes through unchanged.
            if (SysDB.SelComPort.CompareTo("USB") == 0)
            {
                SysDB.SelComPort = "COM1";
            }
            // The saved update rate is copied to UpdateRateToUse, OnlineDataRateToUse and
            // OnlineDataRateToUseOrg, so at start all three are equal. DataHandler subtracts
            // OnlineDataRateToUse from a counter reset to UpdateRateToUse, so with equal values
            // every measurement response is forwarded.
            Library.Core.GlobalData.CommPortToUse = SysDB.SelComPort;
            Library.Core.GlobalData.BaudRateToUse = SysDB.SelBaudRate;
            Library.Core.GlobalData.UpdateRateToUse = SysDB.SelUpdateRate;

            Library.Core.GlobalData.OnlineDataRateToUse = SysDB.SelUpdateRate;
            Library.Core.GlobalData.OnlineDataRateToUseOrg = SysDB.SelUpdateRate;
            Library.Core.GlobalData.EnableDataLogging = true;
            comSettingDialog = new CommunicationSettings();

            // The core singleton is initialized here; MainForm_Load later uses the same instance
            // to open the channel and switch modes.
            CoreComponent core = CoreComponent.Instance;
            core.Initialize();
            // DataHandler subscribes to its response ids inside its own constructor, so it starts
            // receiving once created; the form's OnlineDataReceived and ModeUpdateReceived
            // handlers are attached a few lines below.
            dataHandler = new DataHandler(this);
            FullScr_List = new NorritroUCFullScreenListCH1(this);
            FullScr_List2 = new NorritroUCFullScreenListCH2(this);
            FullScr_List3 = new NorritroUCFullScreenListCH3(this);
            FullScr_List4 = new NorritroUCFullScreenListCH4(this);
            ExcelExporthandler = new ExcelExporter();
                

            InitializeListView();

            // Meter detection and disconnection come from several sources: DeviceManager, the
            // form's own event, DataManager, and measurement errors from OnlineDataManager. Every
            // disconnect path ends in DeviceManager_MeterDisconnectedEvent, so one handler owns
            // the reset of labels and the start button.
            DeviceManager.CurrentInstance.MeterDetectedEvent += new EventHandler(DeviceManager_MeterDetectedEvent);
            DeviceManager.CurrentInstance.MeterDisconnectedEvent += new EventHandler<ErrorEventArgs>(DeviceManager_MeterDisconnectedEvent);

            // The form's own event feeds the same disconnect handler. This is the event handed to
            // the core in MainForm_Load.
            this.MeterDisconnectedEvent += new EventHandler<ErrorEventArgs>(this.DeviceManager_MeterDisconnectedEvent);
            DataManager.CurrentInstance.MeterDisconnectedEvent += this.DeviceManager_MeterDisconnectedEvent;
            OnlineDataManager.CurrentInstance.MeasErrorEvent += new EventHandler<ErrorEventArgs>(this.MeasErrorHandler);
            // These two form events are the bridge from DataHandler back into the form; both are
            // raised from DataHandler.Callback.
            this.OnlineDataReceived += DataManager_OnlineDataReceived;
            this.ModeUpdateReceived += DataManager_ModeUpdateReceived;
            AccumFilemanger.WriteHelpFileLocation();            
        }
        
        public void InitializeListView()
        {
            char[] array = SysDB.ToString().ToArray<char>();
        }

        private void Measurement_Panel_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Public entry point that resets all four DataHandler countdowns to UpdateRateToUse, so
        /// the next forwarded reading of each channel is delayed by one full update period.
        /// </summary>
        public void ResetUpdateRate(){
            dataHandler.ResetUpdateRate();
        }

        /// <summary>
        /// Opens the RS232 channel and passes MeterDisconnectedEvent by ref, which is why its
        /// handler is attached in the constructor. On failure only commError changes; the status
        /// label keeps its designer text. Detection mode is entered whether or not the open
        /// succeeded.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            CoreComponent core = CoreComponent.Instance;
            if (!core.OpenCommunicationChannel((int)Protocol.RS232, ref this.MeterDisconnectedEvent))
            {
                commError = "COM not available";
            }
            CoreComponent.Instance.SwitchToDetection();
        }

        private void TABCONTROL_CH1_Selected(object sender, TabControlEventArgs e)
        {

        }

        private void Measurement_panel_layout_Paint(object sender, PaintEventArgs e)
        {

        }

        private void LEFT_PANEL_TAB_Selected(object sender, TabControlEventArgs e)
        {
        }

        /// <summary>
        /// Treats a measurement error exactly like a disconnect by forwarding the same sender and
        /// args. The call is marshalled with Invoke; any exception is written to the console and
        /// shown in an error box instead of propagating to the raiser.
        /// </summary>
        private void MeasErrorHandler(object sender, ErrorEventArgs e)
        {
            this.Invoke((EventHandler)((p, s) =>
            {
                try
                {
                    DeviceManager_MeterDisconnectedEvent(sender, e);
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(ex.Message);
                    if (ex.InnerException != null)
                        System.Console.WriteLine(ex.InnerException.ToString());
                    System.Console.WriteLine(ex.StackTrace);
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }));
        }

        /// <summary>
        /// Runs on the UI thread through Invoke because detection is reported by DeviceManager. It
        /// marks the device connected, and only if GlobalData.MeterInfo is set does it fill the
        /// model and serial labels, switch the core to measurement, enable the start button and
        /// show the meter image.
        /// </summary>
        private void DeviceManager_MeterDetectedEvent(object sender, EventArgs e)
        {
            this.Invoke((EventHandler)((s, p) =>
            {
                try
                {
                    commError = "Device connected";
                    Label_Device_Connection_Status.Text = commError;
                    if (GlobalData.MeterInfo != null)
                    {
                        // The model label shows only the text before the first space of the
                        // trimmed model string, for example "ABC 123" becomes "ABC"; a model
                        // without a space is shown whole.
                        string model = GlobalData.MeterInfo.MeterModel.Trim();
                        int spaceIndex = model.IndexOf(' ');

                        LABEL_MODEL_NAME.Text = spaceIndex < 0 ? model : model.Substring(0, spaceIndex);
                        LABEL_SERIAL_NO.Text = GlobalData.MeterInfo.SerialNo;


                        // Switching the core to measurement is paired with enabling
                        // BUTTON_START_STOP and giving it the running image; the disconnect
                        // handler reverses all three steps.
                        CoreComponent.Instance.SwitchToMeasurement();
                        BUTTON_START_STOP.Enabled = true;
                        BUTTON_START_STOP.Image = TelveNix.Properties.Resources.XL150_Front2;
                        LABEL_INFO.Text = "Requesting data from Device";
                        // Only AB and XL models get a picture. The Contains check stops the panel
                        // from being cleared and refilled when the right picture is already shown;
                        // any other model leaves the panel as it was.
                        if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB)
                        {
                            PANEL_METER_IMAGE.Invoke((EventHandler)((ds, dss) =>
                            {
                                try
                                {
                                    if (!PANEL_METER_IMAGE.Controls.Contains(PIXTURE_BOX_AB))
                                    {
                                        PANEL_METER_IMAGE.Controls.Clear();
                                        PANEL_METER_IMAGE.Controls.Add(PIXTURE_BOX_AB);
                                        PIXTURE_BOX_AB.Dock = System.Windows.Forms.DockStyle.Fill;

                                    }

                                }
                                catch (Exception ex)
                                {
                                    System.Console.WriteLine(ex.Message);
                                    if (ex.InnerException != null)
                                        System.Console.WriteLine(ex.InnerException.ToString());
                                    System.Console.WriteLine(ex.StackTrace);
                                }
                            }));
                        }
                        else if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.XL)
                        {
                            PANEL_METER_IMAGE.Invoke((EventHandler)((ju, dfg) =>
                            {
                                try
                                {
                                    if (!PANEL_METER_IMAGE.Controls.Contains(PIXTURE_BOX_XL))
                                    {
                                        PANEL_METER_IMAGE.Controls.Clear();
                                        PANEL_METER_IMAGE.Controls.Add(PIXTURE_BOX_XL);
                                        PIXTURE_BOX_XL.Dock = System.Windows.Forms.DockStyle.Fill;
                                    }

                                }
                                catch (Exception ex)
                                {
                                    System.Console.WriteLine(ex.Message);
                                    if (ex.InnerException != null)
                                        System.Console.WriteLine(ex.InnerException.ToString());
                                    System.Console.WriteLine(ex.StackTrace);
                                }
                            }));
                        }
                    }
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(ex.Message);
                    if (ex.InnerException != null)
                        System.Console.WriteLine(ex.InnerException.ToString());
                    System.Console.WriteLine(ex.StackTrace);
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }));
        }

        /// <summary>
        /// Resets the UI to the searching state on the UI thread. ERR_COMM_FAIL and ERR_INTERNAL
        /// set different status texts and clear the model and serial labels; any other error code
        /// leaves the labels as they are but still performs the rest of the reset.
        /// </summary>
        private void DeviceManager_MeterDisconnectedEvent(object sender, ErrorEventArgs e)
        {
            this.Invoke((EventHandler)((p, s) =>
            {
                try
                {
                    if (e.Error == ErrorEventArgs.ErrorCode.ERR_COMM_FAIL)
                   {
                     commError = "Device not responding";
                     Label_Device_Connection_Status.Text = commError;
                     LABEL_MODEL_NAME.Text = "";
                     LABEL_SERIAL_NO.Text = "";
                   }
                  else if (e.Error == ErrorEventArgs.ErrorCode.ERR_INTERNAL)
                  {
                     commError = "COM not available";
                     Label_Device_Connection_Status.Text = commError;
                     LABEL_MODEL_NAME.Text = "";
                     LABEL_SERIAL_NO.Text = "";
                   }
                    // Returning the core to detection lets a later MeterDetectedEvent run the
                    // connect path again. The start button is disabled and its image reloaded from
                    // the form's resources, the same source the designer uses for the initial
                    // image.
                    CoreComponent.Instance.SwitchToDetection();
                    BUTTON_START_STOP.Enabled = false;
                    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
                    BUTTON_START_STOP.Image = ((System.Drawing.Image)(resources.GetObject("BUTTON_START_STOP.Image")));
                    // Removing the meter picture here means the detect and mode handlers always
                    // find the panel without their picture and add it again.
                    PANEL_METER_IMAGE.Controls.Clear();
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(ex.Message);
                    if (ex.InnerException != null)
                        System.Console.WriteLine(ex.InnerException.ToString());
                    System.Console.WriteLine(ex.StackTrace);
                    MessageBox.Show(ex.Message,"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }));
        }

        /// <summary>
        /// Rebuilds the live view from SysDB. It counts the active channels, stops with a message
        /// if no meter is known, stops silently if no channel is active, picks the view sized for
        /// that count, refills its tabs for every active channel and makes it g_CurrentView. For
        /// example, Channel_1 and Channel_4 true gives count 2 and the dual view.
        /// </summary>
        public void UpdateMode()
        {
            int count = 0;
            if (SysDB.Channel_1)
            {
                ++count;
            }
            if (SysDB.Channel_2)
            {
                ++count;
            }
            if (SysDB.Channel_3)
            {
                ++count;
            }
            if (SysDB.Channel_4)
            {
                ++count;
            }
            
            // The meter check comes after the count so the message box appears even when no
            // channel is active; with a meter but zero channels the method returns without
            // touching the panel.
            if (GlobalData.MeterInfo == null)
            {
                MessageBox.Show("No meter is connected to display online data.");
                return;
            }
            if (count == 0)
            {
                return;
            }

            // Same picture choice as in the detection handler, repeated here so the image matches
            // the meter whenever the view is rebuilt.
            if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB)
            {
                
                PANEL_METER_IMAGE.Invoke((EventHandler)(delegate(object p, EventArgs s)
                {
                    try
                    {
                        if (!PANEL_METER_IMAGE.Controls.Contains(PIXTURE_BOX_AB))
                        {
                            PANEL_METER_IMAGE.Controls.Clear();
                            PANEL_METER_IMAGE.Controls.Add(PIXTURE_BOX_AB);
                            PIXTURE_BOX_AB.Dock = System.Windows.Forms.DockStyle.Fill;
                        }

                    }
                    catch (Exception ex)
                    {
                        System.Console.WriteLine(ex.Message);
                        if (ex.InnerException != null)
                            System.Console.WriteLine(ex.InnerException.ToString());
                        System.Console.WriteLine(ex.StackTrace);
                    }
                }));
            }
            else if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.XL)
            {
                
                PANEL_METER_IMAGE.Invoke((EventHandler)(delegate(object p, EventArgs s)
                {
                    try
                    {
                        if (!PANEL_METER_IMAGE.Controls.Contains(PIXTURE_BOX_XL))
                        {
                            PANEL_METER_IMAGE.Controls.Clear();
                            PANEL_METER_IMAGE.Controls.Add(PIXTURE_BOX_XL);
                            PIXTURE_BOX_XL.Dock = System.Windows.Forms.DockStyle.Fill;
                        }
                    }
                    catch (Exception ex)
                    {
                        System.Console.WriteLine(ex.Message);
                        if (ex.InnerException != null)
                            System.Console.WriteLine(ex.InnerException.ToString());
                        System.Console.WriteLine(ex.StackTrace);
                    }
                }));
            }
            // Each case follows one pattern with a different view. Only counts 1 to 4 are possible
            // here; the zero case already returned above.
            switch (count)
            {
                case 1:
                    // The view is recreated only if it was set to null; normally it is the
                    // instance built in the constructor, so its earlier tab state survives until
                    // ClearAllTABItems runs below.
                    if (View_SChannel == null)
                    {
                        View_SChannel = new NorritroUCChannel_Single();
                    }
                    // Layout of the form is suspended around the panel swap so adding, docking and
                    // hiding controls does not trigger a relayout at each step.
                    this.SuspendLayout();
                    // Clearing happens only while the splash panel is present, which also drops
                    // any other child such as the report page. Once the splash is gone, earlier
                    // views stay as children of Base_Panel and are hidden through Visible instead
                    // of being removed.
                    Base_Panel.Invoke((EventHandler)(delegate(object p, EventArgs s)
                    {
                        try
                        {
                            /*Handling for Error - Identified for Issue 103 */
                            if (Base_Panel.Controls.Contains(PANEL_SPLASH))
                            {
                                Base_Panel.Controls.Clear();
                            }
                            if (!Base_Panel.Controls.Contains(View_SChannel))
                            {
                                Base_Panel.Controls.Add(View_SChannel);
                            }
                            // Tabs are rebuilt from scratch, one UpdateListView call per active
                            // channel, each with that channel's current mode, so a channel
                            // switched off disappears from the view.
                            View_SChannel.ClearAllTABItems();
                            if (SysDB.Channel_1)
                            {
                                View_SChannel.UpdateListView(1, SysDB.CurMode_Ch1);
                            }
                            if (SysDB.Channel_2)
                            {
                                View_SChannel.UpdateListView(2, SysDB.CurMode_Ch2);

                            }
                            if (SysDB.Channel_3)
                            {
                                View_SChannel.UpdateListView(3, SysDB.CurMode_Ch3);
                            }
                            if (SysDB.Channel_4)
                            {
                                View_SChannel.UpdateListView(4, SysDB.CurMode_Ch4);
                            }
                            View_SChannel.Dock = System.Windows.Forms.DockStyle.Fill;

                            View_SChannel.Focus();
                            // The other three views are hidden before this one is shown and
                            // recorded as g_CurrentView, so only one channel view is visible
                            // inside Base_Panel at any time.
                            View_DualChannel.Visible = false;
                            View_TriChannel.Visible = false;
                            View_QuChannel.Visible = false;
                            View_SChannel.Visible = true;
                            g_CurrentView = View_SChannel;
                            // Pumps pending window messages so the newly shown view paints before
                            // control returns to the caller.
                            Application.DoEvents();

                        }
                        catch (Exception ex)
                        {
                            System.Console.WriteLine(ex.Message);
                            if (ex.InnerException != null)
                                System.Console.WriteLine(ex.InnerException.ToString());
                            System.Console.WriteLine(ex.StackTrace);
                        }
                    }));
                    this.ResumeLayout();
                    break;
                case 2:
                    if (View_DualChannel == null)
                    {
                        View_DualChannel = new NorritroUCChannel_Dual();
                    }
                    this.SuspendLayout();
                    // Same steps as the single-channel case, applied to the dual view.
                    Base_Panel.Invoke((EventHandler)(delegate(object p, EventArgs s)
                    {
                        try
                        {
                            /*Handling for Error - Identified for Issue 103 */
                            if (Base_Panel.Controls.Contains(PANEL_SPLASH))
                            {
                                Base_Panel.Controls.Clear();
                            }
                            if (!Base_Panel.Controls.Contains(View_DualChannel))
                            {
                                Base_Panel.Controls.Add(View_DualChannel);
                            }
                            View_DualChannel.ClearAllTABItems();
                            if (SysDB.Channel_1)
                            {
                                View_DualChannel.UpdateListView(1, SysDB.CurMode_Ch1);
                            }
                            if (SysDB.Channel_2)
                            {
                                View_DualChannel.UpdateListView(2, SysDB.CurMode_Ch2);

                            }
                            if (SysDB.Channel_3)
                            {
                                View_DualChannel.UpdateListView(3, SysDB.CurMode_Ch3);
                            }
                            if (SysDB.Channel_4)
                            {
                                View_DualChannel.UpdateListView(4, SysDB.CurMode_Ch4);
                            }
                            View_DualChannel.Dock = System.Windows.Forms.DockStyle.Fill;

                            View_DualChannel.Focus();
                            View_SChannel.Visible = false;
                            View_TriChannel.Visible = false;
                            View_QuChannel.Visible = false;
                            View_DualChannel.Visible = true;
                            g_CurrentView = View_DualChannel;
                            Application.DoEvents();


                        }
                        catch (Exception ex)
                        {
                            System.Console.WriteLine(ex.Message);
                            if (ex.InnerException != null)
                                System.Console.WriteLine(ex.InnerException.ToString());
                            System.Console.WriteLine(ex.StackTrace);
                        }
                    }));
                    this.ResumeLayout();
                    break;
                case 3:
                    if (View_TriChannel == null)
                    {
                        View_TriChannel = new NorritroUCChannel_Tri();
                    }
                    this.SuspendLayout();
                    // Same steps as the single-channel case, applied to the three-channel view.
                    Base_Panel.Invoke((EventHandler)(delegate(object p, EventArgs s)
                    {
                        try
                        {
                            /*Handling for Error - Identified for Issue 103 */
                            if (Base_Panel.Controls.Contains(PANEL_SPLASH))
                            {
                                Base_Panel.Controls.Clear();
                            }
                            if (!Base_Panel.Controls.Contains(View_TriChannel))
                            {
                                Base_Panel.Controls.Add(View_TriChannel);
                            }

                            View_TriChannel.ClearAllTABItems();
                            if (SysDB.Channel_1)
                            {
                                View_TriChannel.UpdateListView(1, SysDB.CurMode_Ch1);
                            }
                            if (SysDB.Channel_2)
                            {
                                View_TriChannel.UpdateListView(2, SysDB.CurMode_Ch2);

                            }
                            if (SysDB.Channel_3)
                            {
                                View_TriChannel.UpdateListView(3, SysDB.CurMode_Ch3);
                            }
                            if (SysDB.Channel_4)
                            {
                                View_TriChannel.UpdateListView(4, SysDB.CurMode_Ch4);
                            }
                            View_TriChannel.Dock = System.Windows.Forms.DockStyle.Fill;

                            View_TriChannel.Focus();

                            View_SChannel.Visible = false;
                            View_DualChannel.Visible = false;
                            View_QuChannel.Visible = false;
                            View_TriChannel.Visible = true;
                            g_CurrentView = View_TriChannel;
                            Application.DoEvents();
                        }
                        catch (Exception ex)
                        {
                            System.Console.WriteLine(ex.Message);
                            if (ex.InnerException != null)
                                System.Console.WriteLine(ex.InnerException.ToString());
                            System.Console.WriteLine(ex.StackTrace);
                        }
                    }));
                    this.ResumeLayout();
                    break;
                case 4:
                    if (View_QuChannel == null)
                    {
                        View_QuChannel = new NorritroUCChannel_Quad();
                    }
                    this.SuspendLayout();
                    // Same steps as the single-channel case, applied to the four-channel view.
                    Base_Panel.Invoke((EventHandler)(delegate(object p, EventArgs s)
                    {
                        try
                        {
                            /*Handling for Error - Identified for Issue 103 */
                            if (Base_Panel.Controls.Contains(PANEL_SPLASH))
                            {
                                Base_Panel.Controls.Clear();
                            }
                            if (!Base_Panel.Controls.Contains(View_QuChannel))
                            {
                                Base_Panel.Controls.Add(View_QuChannel);
                            }
                            View_QuChannel.ClearAllTABItems();
                            if (SysDB.Channel_1)
                            {
                                View_QuChannel.UpdateListView(1, SysDB.CurMode_Ch1);
                            }
                            if (SysDB.Channel_2)
                            {
                                View_QuChannel.UpdateListView(2, SysDB.CurMode_Ch2);

                            }
                            if (SysDB.Channel_3)
                            {
                                View_QuChannel.UpdateListView(3, SysDB.CurMode_Ch3);
                            }
                            if (SysDB.Channel_4)
                            {
                                View_QuChannel.UpdateListView(4, SysDB.CurMode_Ch4);
                            }

                            View_QuChannel.Dock = System.Windows.Forms.DockStyle.Fill;
                            View_QuChannel.Focus();
                            View_SChannel.Visible = false;
                            View_DualChannel.Visible = false;
                            View_TriChannel.Visible = false;
                            View_QuChannel.Visible = true;
                            g_CurrentView = View_QuChannel;
                            Application.DoEvents();


                        }
                        catch (Exception ex)
                        {
                            System.Console.WriteLine(ex.Message);
                            if (ex.InnerException != null)
                                System.Console.WriteLine(ex.InnerException.ToString());
                            System.Console.WriteLine(ex.StackTrace);
                        }
                    }));
                    this.ResumeLayout();
                    break;
                default:
                    break;
            }
            // Tells the chosen view which of the four channels are active; it runs after the panel
            // swap, on whatever view the switch assigned to g_CurrentView.
            g_CurrentView.SetChannel(SysDB.Channel_1, SysDB.Channel_2, SysDB.Channel_3, SysDB.Channel_4);
            
        }

        /// <summary>
        /// Handles a changed channel mode raised by DataHandler. It refreshes the meter picture and
        /// then rebuilds the view with the same steps as UpdateMode, but without counting channels
        /// and without the meter or zero-channel checks.
        /// </summary>
        private void DataManager_ModeUpdateReceived(MainForm.DataReceivedEventArgs data)
        {
            // The count is fixed at 1, so a mode change always selects the single-channel view
            // regardless of how many SysDB channel flags are true; every active channel is still
            // added as a tab of that view.
            int count = 1;
            
            if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB)
            {
                PANEL_METER_IMAGE.Invoke((EventHandler)(delegate(object p, EventArgs s)
                {
                    try
                    {
                        if (!PANEL_METER_IMAGE.Controls.Contains(PIXTURE_BOX_AB))
                        {
                            PANEL_METER_IMAGE.Controls.Clear();
                            PANEL_METER_IMAGE.Controls.Add(PIXTURE_BOX_AB);
                            PIXTURE_BOX_AB.Dock = System.Windows.Forms.DockStyle.Fill;
                        }

                    }
                    catch (Exception ex)
                    {
                        System.Console.WriteLine(ex.Message);
                        if (ex.InnerException != null)
                            System.Console.WriteLine(ex.InnerException.ToString());
                        System.Console.WriteLine(ex.StackTrace);
                    }
                }));
            }
            else if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.XL)
            {
                PANEL_METER_IMAGE.Invoke((EventHandler)(delegate(object p, EventArgs s)
                {
                    try
                    {   
                        if (!PANEL_METER_IMAGE.Controls.Contains(PIXTURE_BOX_XL))
                        {
                            PANEL_METER_IMAGE.Controls.Clear();
                            PANEL_METER_IMAGE.Controls.Add(PIXTURE_BOX_XL);
                            PIXTURE_BOX_XL.Dock = System.Windows.Forms.DockStyle.Fill;
                        }
                    }
                    catch (Exception ex)
                    {
                        System.Console.WriteLine(ex.Message);
                        if (ex.InnerException != null)
                            System.Console.WriteLine(ex.InnerException.ToString());
                        System.Console.WriteLine(ex.StackTrace);
                    }

                }));
            }

            // Case 1 mirrors case 1 of UpdateMode: clear the splash if present, add the view,
            // rebuild tabs from SysDB, hide the other views and record g_CurrentView.
            switch (count)
            {
                case 1:
                    {
                        if (View_SChannel == null)
                        {
                            View_SChannel = new NorritroUCChannel_Single();

                        }
                        this.SuspendLayout();
                        Base_Panel.Invoke((EventHandler)(delegate(object p, EventArgs s)
                        {
                            try
                            {
                                /*Handling for Error - Identified for Issue 103 */
                                if (Base_Panel.Controls.Contains(PANEL_SPLASH))
                                {
                                    Base_Panel.Controls.Clear();
                                }
                                if (!Base_Panel.Controls.Contains(View_SChannel))
                                {
                                    Base_Panel.Controls.Add(View_SChannel);
                                }

                                View_SChannel.ClearAllTABItems();
                                if (SysDB.Channel_1)
                                {
                                    View_SChannel.UpdateListView(1, SysDB.CurMode_Ch1);
                                }
                                if (SysDB.Channel_2)
                                {
                                    View_SChannel.UpdateListView(2, SysDB.CurMode_Ch2);

                                }
                                if (SysDB.Channel_3)
                                {
                                    View_SChannel.UpdateListView(3, SysDB.CurMode_Ch3);
                                }
                                if (SysDB.Channel_4)
                                {
                                    View_SChannel.UpdateListView(4, SysDB.CurMode_Ch4);
                                }
                                View_SChannel.Dock = System.Windows.Forms.DockStyle.Fill;
                                View_SChannel.Focus();
                                View_DualChannel.Visible = false;
                                View_TriChannel.Visible = false;
                                View_QuChannel.Visible = false;
                                View_SChannel.Visible = true;
                                g_CurrentView = View_SChannel;
                                Application.DoEvents();
                            }
                            catch (Exception ex)
                            {
                                System.Console.WriteLine(ex.Message);
                                if (ex.InnerException != null)
                                    System.Console.WriteLine(ex.InnerException.ToString());
                                System.Console.WriteLine(ex.StackTrace);
                            }
                        }));
                        this.ResumeLayout();
                    }
                    break;
                case 2:
                    {
                        if (View_DualChannel == null)
                        {
                            View_DualChannel = new NorritroUCChannel_Dual();
                        }
                        this.SuspendLayout();
                        Base_Panel.Invoke((EventHandler)(delegate(object p, EventArgs s)
                        {
                            try
                            {
                                /*Handling for Error - Identified for Issue 103 */
                                if (Base_Panel.Controls.Contains(PANEL_SPLASH))
                                {
                                    Base_Panel.Controls.Clear();
                                }
                                if (!Base_Panel.Controls.Contains(View_DualChannel))
                                {
                                    Base_Panel.Controls.Add(View_DualChannel);
                                }

                                View_DualChannel.ClearAllTABItems();
                                if (SysDB.Channel_1)
                                {
                                    View_DualChannel.UpdateListView(1, SysDB.CurMode_Ch1);
                                }
                                if (SysDB.Channel_2)
                                {
                                    View_DualChannel.UpdateListView(2, SysDB.CurMode_Ch2);

                                }
                                if (SysDB.Channel_3)
                                {
                                    View_DualChannel.UpdateListView(3, SysDB.CurMode_Ch3);
                                }
                                if (SysDB.Channel_4)
                                {
                                    View_DualChannel.UpdateListView(4, SysDB.CurMode_Ch4);
                                }
                                View_DualChannel.Dock = System.Windows.Forms.DockStyle.Fill;

                                View_DualChannel.Focus();
                                View_SChannel.Visible = false;
                                View_TriChannel.Visible = false;
                                View_QuChannel.Visible = false;
                                View_DualChannel.Visible = true;
                                g_CurrentView = View_DualChannel;
                                Application.DoEvents();


                            }
                            catch (Exception ex)
                            {
                                System.Console.WriteLine(ex.Message);
                                if (ex.InnerException != null)
                                    System.Console.WriteLine(ex.InnerException.ToString());
                                System.Console.WriteLine(ex.StackTrace);
                            }
                        }));
                        this.ResumeLayout();
                    }
                    break;
                case 3:
                    {
                        if (View_TriChannel == null)
                        {
                            View_TriChannel = new NorritroUCChannel_Tri();
                        }
                        this.SuspendLayout();
                        Base_Panel.Invoke((EventHandler)(delegate(object p, EventArgs s)
                        {
                            try
                            {
                                /*Handling for Error - Identified for Issue 103 */
                                if (Base_Panel.Controls.Contains(PANEL_SPLASH))
                                {
                                    Base_Panel.Controls.Clear();
                                }
                                if (!Base_Panel.Controls.Contains(View_TriChannel))
                                {
                                    Base_Panel.Controls.Add(View_TriChannel);
                                }

                                View_TriChannel.ClearAllTABItems();
                                if (SysDB.Channel_1)
                                {
                                    View_TriChannel.UpdateListView(1, SysDB.CurMode_Ch1);
                                }
                                if (SysDB.Channel_2)
                                {
                                    View_TriChannel.UpdateListView(2, SysDB.CurMode_Ch2);

                                }
                                if (SysDB.Channel_3)
                                {
                                    View_TriChannel.UpdateListView(3, SysDB.CurMode_Ch3);
                                }
                                if (SysDB.Channel_4)
                                {
                                    View_TriChannel.UpdateListView(4, SysDB.CurMode_Ch4);
                                }
                                View_TriChannel.Dock = System.Windows.Forms.DockStyle.Fill;

                                View_TriChannel.Focus();
                                View_SChannel.Visible = false;
                                View_DualChannel.Visible = false;
                                View_QuChannel.Visible = false;
                                View_TriChannel.Visible = true;
                                g_CurrentView = View_TriChannel;
                                Application.DoEvents();

                            }
                            catch (Exception ex)
                            {
                                System.Console.WriteLine(ex.Message);
                                if (ex.InnerException != null)
                                    System.Console.WriteLine(ex.InnerException.ToString());
                                System.Console.WriteLine(ex.StackTrace);
                            }
                        }));

                        this.ResumeLayout();
                    }
                    break;
                case 4:
                    {
                        if (View_QuChannel == null)
                        {
                            View_QuChannel = new NorritroUCChannel_Quad();

                        }
                        this.SuspendLayout();
                        Base_Panel.Invoke((EventHandler)(delegate(object p, EventArgs s)
                        {
                            try
                            {
                                /*Handling for Error - Identified for Issue 103 */
                                if (Base_Panel.Controls.Contains(PANEL_SPLASH))
                                {
                                    Base_Panel.Controls.Clear();
                                }
                                if (!Base_Panel.Controls.Contains(View_QuChannel))
                                {
                                    Base_Panel.Controls.Add(View_QuChannel);
                                }

                                View_QuChannel.ClearAllTABItems();
                                if (SysDB.Channel_1)
                                {
                                    View_QuChannel.UpdateListView(1, SysDB.CurMode_Ch1);
                                }
                                if (SysDB.Channel_2)
                                {
                                    View_QuChannel.UpdateListView(2, SysDB.CurMode_Ch2);

                                }
                                if (SysDB.Channel_3)
                                {
                                    View_QuChannel.UpdateListView(3, SysDB.CurMode_Ch3);
                                }
                                if (SysDB.Channel_4)
                                {
                                    View_QuChannel.UpdateListView(4, SysDB.CurMode_Ch4);
                                }
                                View_QuChannel.Dock = System.Windows.Forms.DockStyle.Fill;

                                View_QuChannel.Focus();

                                View_SChannel.Visible = false;
                                View_DualChannel.Visible = false;
                                View_TriChannel.Visible = false;
                                View_QuChannel.Visible = true;
                                g_CurrentView = View_QuChannel;
                                Application.DoEvents();

                            }
                            catch (Exception ex)
                            {
                                System.Console.WriteLine(ex.Message);
                                if (ex.InnerException != null)
                                    System.Console.WriteLine(ex.InnerException.ToString());
                                System.Console.WriteLine(ex.StackTrace);
                            }
                        }));
                        this.ResumeLayout();
                    }
                    break;
            }
            // Uses the view chosen above, so the active channel set is pushed to the
            // single-channel view after every mode change.
            g_CurrentView.SetChannel(SysDB.Channel_1, SysDB.Channel_2, SysDB.Channel_3, SysDB.Channel_4);

        }

        /// <summary>
        /// Dispatches one stored reading to the current view. The channel code picks the branch,
        /// DeviceMode's type picks which stored field to read, and the user and company names from
        /// that record are copied into SysDB even when no view exists yet.
        /// </summary>
        private void DataManager_OnlineDataReceived(DataReceivedEventArgs data)
        {

            if (data.Channel == DataReceivedEventArgs.CH1)
            {
                // For channel 1 the type comes from DeviceMode.Instance.CH1 and must match the
                // kind of field DataHandler stored last; if they differ, the field for the
                // reported type is read instead, and it may be null until its first response.
                if (DeviceMode.Instance.CH1 == (int)MeasType.PH)
                {
                    SysDB.UserName = pHDataCh1.m_strUserId;
                    SysDB.CompanyName = pHDataCh1.m_strCompany;
                    // The reading is shown only if its mode string matches: "pH" or "PH" for pH,
                    // "MV" or "RMV" for mV, "ISE" for ion. A record tagged with another mode is
                    // dropped here, although its user and company names were already copied.
                    if (g_CurrentView != null && (pHDataCh1.m_strMode == "pH" || pHDataCh1.m_strMode == "PH"))
                    {
                        g_CurrentView.UpdateOnlineData_pH_Ch1(pHDataCh1);
                    }
                }
                else if (DeviceMode.Instance.CH1 == (int)MeasType.MV)
                {
                    SysDB.UserName = mVDataCh1.m_strUserId;
                    SysDB.CompanyName = mVDataCh1.m_strCompany;
                    if (g_CurrentView != null && (mVDataCh1.m_strMode == "MV" || mVDataCh1.m_strMode == "RMV"))
                    {
                        g_CurrentView.UpdateOnlineData_mV_Ch1(mVDataCh1);
                    }
                }
                else if (DeviceMode.Instance.CH1 == (int)MeasType.ION)
                {
                    SysDB.UserName = ionDataCh1.m_strUserId;
                    SysDB.CompanyName = ionDataCh1.m_strCompany;
                    if (g_CurrentView != null && (ionDataCh1.m_strMode == "ISE" || ionDataCh1.m_strMode == "ISE"))
                    {
                        g_CurrentView.UpdateOnlineData_ION_Ch1(ionDataCh1);
                    }
                }
            }
            else if (data.Channel == DataReceivedEventArgs.CH2)
            {
                // Channel 2 reads its type from DeviceMode.Instance.CH2 and passes each reading to
                // the view without checking its mode string.
                if (DeviceMode.Instance.CH2 == (int)MeasType.PH)
                {
                    SysDB.UserName = pHDataCh2.m_strUserId;
                    SysDB.CompanyName = pHDataCh2.m_strCompany;
                    if (g_CurrentView != null)
                    {
                        g_CurrentView.UpdateOnlineData_pH_Ch2(pHDataCh2);
                    }
                }
                else if (DeviceMode.Instance.CH2 == (int)MeasType.MV)
                {
                    SysDB.UserName = mVDataCh2.m_strUserId;
                    SysDB.CompanyName = mVDataCh2.m_strCompany;
                    if (g_CurrentView != null)
                    {
                        g_CurrentView.UpdateOnlineData_mV_Ch2(mVDataCh2);
                    }
                }
                else if (DeviceMode.Instance.CH2 == (int)MeasType.ION)
                {
                    SysDB.UserName = ionDataCh2.m_strUserId;
                    SysDB.CompanyName = ionDataCh2.m_strCompany;
                    if (g_CurrentView != null)
                    {
                        g_CurrentView.UpdateOnlineData_ION_Ch2(ionDataCh2);
                    }
                }
            }
            else if (data.Channel == DataReceivedEventArgs.CH3)
            {
                // The channel 3 and channel 4 branches read the measurement type from
                // DeviceMode.Instance.CH1, the same single field DataHandler's mode switch uses to
                // set every channel. A DO reading is shown only with mode RDO_MGL, RDO_PERC or
                // RDO_PPM; BOD, OUR and SOUR readings are shown unchecked.
                if (DeviceMode.Instance.CH1 == (int)MeasType.DO)
                {
                    SysDB.UserName = doDataCh3.m_strUserId;
                    SysDB.CompanyName = doDataCh3.m_strCompany;
                    if (g_CurrentView != null && (doDataCh3.m_strMode == "RDO_MGL" || doDataCh3.m_strMode == "RDO_PERC" || doDataCh3.m_strMode == "RDO_PPM"))
                    {
                        g_CurrentView.UpdateOnlineData_DO_Ch3(doDataCh3);
                    }
                }
                else if (DeviceMode.Instance.CH1 == (int)MeasType.BOD)
                {
                    SysDB.UserName = bodDataCh3.m_strUserId;
                    SysDB.CompanyName = bodDataCh3.m_strCompany;
                    if (g_CurrentView != null)
                    {
                        g_CurrentView.UpdateOnlineData_BOD_Ch3(bodDataCh3);
                    }
                }
                else if (DeviceMode.Instance.CH1 == (int)MeasType.OUR)
                {
                    SysDB.UserName = ourDataCh3.m_strUserId;
                    SysDB.CompanyName = ourDataCh3.m_strCompany;
                    if (g_CurrentView != null)
                    {
                        g_CurrentView.UpdateOnlineData_OUR_Ch3(ourDataCh3);
                    }
                }
                else if (DeviceMode.Instance.CH1 == (int)MeasType.SOUR)
                {
                    SysDB.UserName = sourDataCh3.m_strUserId;
                    SysDB.CompanyName = sourDataCh3.m_strCompany;
                    if (g_CurrentView != null)
                    {
                        g_CurrentView.UpdateOnlineData_SOUR_Ch3(sourDataCh3);
                    }
                }
            }
            else if (data.Channel == DataReceivedEventArgs.CH4)
            {
                // Conductivity, salinity and TDS readings must carry the matching mode string
                // ("COND", "SALT", "TDS") to be shown; resistivity readings go to the view without
                // a mode check.
                if (DeviceMode.Instance.CH1 == (int)MeasType.COND)
                {
                    SysDB.UserName = condDataCh4.m_strUserId;
                    SysDB.CompanyName = condDataCh4.m_strCompany;
                    if (g_CurrentView != null && (condDataCh4.m_strMode == "COND" || condDataCh4.m_strMode == "COND"))
                    {
                        g_CurrentView.UpdateOnlineData_COND_Ch4(condDataCh4);
                    }
                }
                else if (DeviceMode.Instance.CH1 == (int)MeasType.RESIST)
                {
                    SysDB.UserName = resDataCh4.m_strUserId;
                    SysDB.CompanyName = resDataCh4.m_strCompany;
                    if (g_CurrentView != null)
                    {
                        g_CurrentView.UpdateOnlineData_RES_Ch4(resDataCh4);
                    }
                }
                else if (DeviceMode.Instance.CH1 == (int)MeasType.SALT)
                {
                    SysDB.UserName = salDataCh4.m_strUserId;
                    SysDB.CompanyName = salDataCh4.m_strCompany;
                    if (g_CurrentView != null && (salDataCh4.m_strMode == "SALT" || salDataCh4.m_strMode == "SALT"))
                    {
                        g_CurrentView.UpdateOnlineData_SAL_Ch4(salDataCh4);
                    }
                }
                else if (DeviceMode.Instance.CH1 == (int)MeasType.TDS)
                {
                    SysDB.UserName = tdsDataCh4.m_strUserId;
                    SysDB.CompanyName = tdsDataCh4.m_strCompany;
                    if (g_CurrentView != null && (tdsDataCh4.m_strMode == "TDS" || tdsDataCh4.m_strMode == "TDS"))
                    {
                        g_CurrentView.UpdateOnlineData_TDS_Ch4(tdsDataCh4);
                    }
                }
            }
            else if (data.Channel == DataReceivedEventArgs.NONE)
            {
                // NONE signals a new meter identity or a changed mode, so all channel flags are
                // cleared until the next device mode response sets them.
                SysDB.Channel_1 = false;
                SysDB.Channel_2 = false;
                SysDB.Channel_3 = false;
                SysDB.Channel_4 = false;
                this.Invoke((EventHandler)(delegate(object p, EventArgs s)
                {
                    try
                    {
                        // Copying latest into last marks this identity as applied, so DataHandler
                        // ignores further SYS responses for the same device. The views are then
                        // told the model of that meter.
                        lastConnectedMeter = latestConnectedMeter;
                        if (lastConnectedMeter != null)
                        {
                            Update_ModelData(lastConnectedMeter.GetMeterModel());
                        }
                    }
                    catch (Exception ex)
                    {
                        System.Console.WriteLine(ex.Message);
                        if (ex.InnerException != null)
                            System.Console.WriteLine(ex.InnerException.ToString());
                        System.Console.WriteLine(ex.StackTrace);
                        MessageBox.Show(ex.Message,"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }));
            }
        }

        /// <summary>
        /// Busy flag with its own lock, used to allow at most one asynchronous run of the online
        /// data handler at a time. isRunning is set by UpdateDataAsync under the lock and cleared
        /// by UpdateDoneCallback under the same lock.
        /// </summary>
        private class UpdateArg
        {
            private readonly object _sync = new object();
            private bool updateIsRunning;
            public object sync { get { return this._sync; } }
            public bool isRunning { get { return this.updateIsRunning; } set { this.updateIsRunning = value; } }
            /// <summary>
            /// Completion callback of BeginInvoke. It recovers the delegate from the AsyncResult so
            /// it can call EndInvoke, which ends the call and rethrows any exception from it, and
            /// only after that clears the busy flag.
            /// </summary>
            public void UpdateDoneCallback(IAsyncResult ar)
            {
                var ar2 = (System.Runtime.Remoting.Messaging.AsyncResult)ar;
                var caller = (MainForm.DataReceivedEventHandler)(ar2.AsyncDelegate);

                // finishes the async operation
                caller.EndInvoke(ar);

                // marks the control as "not busy"
                lock (this.sync)
                {
                    this.updateIsRunning = false;
                }
            }
        }

        /// <summary>
        /// Starts DataManager_OnlineDataReceived on a thread-pool thread through delegate
        /// BeginInvoke. The check and the set of isRunning happen inside one lock, so two callers
        /// cannot both start a run; a second call while one is running throws
        /// InvalidOperationException instead of queuing.
        /// </summary>
        private void UpdateDataAsync(DataReceivedEventArgs eventArg, UpdateArg arg)
        {
            var caller = new MainForm.DataReceivedEventHandler(DataManager_OnlineDataReceived);
            var callback = new AsyncCallback(arg.UpdateDoneCallback);

            lock (arg.sync)
            {
                if (arg.isRunning)
                {
                    throw new InvalidOperationException("The control is currently busy.");
                }

                // The AsyncOperation is passed as the BeginInvoke state object; the callback above
                // does not read it.
                var asyncOp = AsyncOperationManager.CreateOperation(null);

                // starts the async job
                caller.BeginInvoke(eventArg, callback, asyncOp);

                arg.isRunning = true;
            }
        }

        /// <summary>
        /// Core subscriber that turns raw responses into form state. Mode responses update the
        /// SysDB channel flags and raise ModeUpdateReceived on a change, SYS responses record a new
        /// meter identity, and measurement responses are throttled per channel before being stored
        /// on the parent and announced through OnlineDataReceived.
        /// </summary>
        public class DataHandler : Library.Core.ISubscriber
        {
            private MainForm myParent;
            /// <summary>
            /// One countdown per channel, shared by all measurement types on that channel; for
            /// example a pH and an mV response on channel 1 both draw from ch1UpdateCounter.
            /// </summary>
            private int ch1UpdateCounter;
            private int ch2UpdateCounter;
            private int ch3UpdateCounter;
            private int ch4UpdateCounter;

            /// <summary>
            /// Subscribes to the system, device mode and all fourteen measurement response ids;
            /// Callback receives only these ids, and any other id falls to its default branch.
            /// </summary>
            public DataHandler(MainForm parent)
            {
                myParent = parent;

                SubscribeFor(SysResponseData.SYS_RESPONSE_ID);
                SubscribeFor(DeviceModeResponseData.DEVICE_MODE_RESPONSE_ID);
                SubscribeFor(pHMeasRespData.CH1_pH_MEAS_RESPONSE_ID);
                SubscribeFor(mVMeasRespData.CH1_mV_MEAS_RESPONSE_ID);
                SubscribeFor(IonMeasRespData.CH1_ION_MEAS_RESPONSE_ID);
                SubscribeFor(pHMeasRespData.CH2_pH_MEAS_RESPONSE_ID);
                SubscribeFor(mVMeasRespData.CH2_mV_MEAS_RESPONSE_ID);
                SubscribeFor(IonMeasRespData.CH2_ION_MEAS_RESPONSE_ID);
                SubscribeFor(DOMeasRespData.DO_MEAS_RESPONSE_ID);
                SubscribeFor(BODMeasRespData.BOD_MEAS_RESPONSE_ID);
                SubscribeFor(OURMeasRespData.OUR_MEAS_RESPONSE_ID);
                SubscribeFor(SOURMeasRespData.SOUR_MEAS_RESPONSE_ID);
                SubscribeFor(CondMeasRespData.COND_MEAS_RESPONSE_ID);
                SubscribeFor(ResistMeasRespData.RESIST_MEAS_RESPONSE_ID);
                SubscribeFor(TDSMeasRespData.TDS_MEAS_RESPONSE_ID);
                SubscribeFor(SalMeasRespData.SAL_MEAS_RESPONSE_ID);
                
                // Counters start at zero, so the first response on each channel is forwarded at
                // once: 0 minus a positive OnlineDataRateToUse is already at or below zero.
                ch1UpdateCounter = 0;
                ch2UpdateCounter = 0;
                ch3UpdateCounter = 0;
                ch4UpdateCounter = 0;
            }


            /// <summary>
            /// Dispatches on the response id. Every measurement case casts responseData to the type
            /// matching its id, so a payload of another type under that id would throw
            /// InvalidCastException here.
            /// </summary>
            public override void Callback(int respId, IResponseData responseData)
            {
                int tempCh1Mode;
                int tempCh2Mode;
                int tempCh3Mode;
                int tempCh4Mode;

                switch (respId)
                {
                    // The current modes are snapshotted first so the change check below can tell
                    // whether this response altered anything.
                    case DeviceModeResponseData.DEVICE_MODE_RESPONSE_ID:
                        tempCh1Mode = myParent.SysDB.CurMode_Ch1;
                        tempCh2Mode = myParent.SysDB.CurMode_Ch2;
                        tempCh3Mode = myParent.SysDB.CurMode_Ch3;
                        tempCh4Mode = myParent.SysDB.CurMode_Ch4;
                        DeviceModeResponseData modRespData = (DeviceModeResponseData)responseData;
                        // Only the CH1 field of the mode response is read. Its type chooses which
                        // channel becomes active: pH, mV and ion enable channel 1, conductivity,
                        // resistivity, salinity and TDS enable channel 4, and DO, SOUR, OUR and
                        // BOD enable channel 3. Each case switches the other two of these channels
                        // off and zeroes their modes.
                        switch (modRespData.CH1)
                        {
                            // Channel_2 is never changed by this switch; only its mode is zeroed,
                            // so its flag keeps whatever value it had before.
                            case (int)MeasType.PH:
                                myParent.SysDB.Channel_1 = true;
                                myParent.SysDB.CurMode_Ch1 = (int)eDATA_MODE.mode_pH;
                                myParent.SysDB.Channel_4 = false;
                                myParent.SysDB.Channel_3 = false;
                                myParent.SysDB.CurMode_Ch2 = 0;
                                myParent.SysDB.CurMode_Ch3 = 0;
                                myParent.SysDB.CurMode_Ch4 = 0;
                                break;
                            case (int)MeasType.MV:
                                myParent.SysDB.Channel_1 = true;
                                myParent.SysDB.CurMode_Ch1 = (int)eDATA_MODE.mode_mV;
                                myParent.SysDB.Channel_4 = false;
                                myParent.SysDB.Channel_3 = false;
                                myParent.SysDB.CurMode_Ch2 = 0;
                                myParent.SysDB.CurMode_Ch3 = 0;
                                myParent.SysDB.CurMode_Ch4 = 0;
                                break;
                            case (int)MeasType.ION:
                                myParent.SysDB.Channel_1 = true;
                                myParent.SysDB.CurMode_Ch1 = (int)eDATA_MODE.mode_ION;
                                myParent.SysDB.Channel_4 = false;
                                myParent.SysDB.Channel_3 = false;
                                myParent.SysDB.CurMode_Ch2 = 0;
                                myParent.SysDB.CurMode_Ch3 = 0;
                                myParent.SysDB.CurMode_Ch4 = 0;
                                break;
                            case (int)MeasType.COND:
                                myParent.SysDB.Channel_4 = true;
                                myParent.SysDB.CurMode_Ch4 = (int)eDATA_MODE_CH4.mode_COND;
                                myParent.SysDB.Channel_1 = false;
                                myParent.SysDB.Channel_3 = false;
                                myParent.SysDB.CurMode_Ch2 = 0;
                                myParent.SysDB.CurMode_Ch3 = 0;
                                myParent.SysDB.CurMode_Ch1 = 0;
                                break;
                            case (int)MeasType.RESIST:
                                myParent.SysDB.Channel_4 = true;
                                myParent.SysDB.CurMode_Ch4 = (int)eDATA_MODE_CH4.mode_RES;
                                myParent.SysDB.Channel_1 = false;
                                myParent.SysDB.Channel_3 = false;
                                myParent.SysDB.CurMode_Ch2 = 0;
                                myParent.SysDB.CurMode_Ch3 = 0;
                                myParent.SysDB.CurMode_Ch1 = 0;
                                break;
                            case (int)MeasType.SALT:
                                myParent.SysDB.Channel_4 = true;
                                myParent.SysDB.CurMode_Ch4 = (int)eDATA_MODE_CH4.mode_SAL;
                                myParent.SysDB.Channel_1 = false;
                                myParent.SysDB.Channel_3 = false;
                                myParent.SysDB.CurMode_Ch2 = 0;
                                myParent.SysDB.CurMode_Ch3 = 0;
                                myParent.SysDB.CurMode_Ch1 = 0;
                                break;
                            case (int)MeasType.TDS:
                                myParent.SysDB.Channel_4 = true;
                                myParent.SysDB.CurMode_Ch4 = (int)eDATA_MODE_CH4.mode_TDS;
                                myParent.SysDB.Channel_1 = false;
                                myParent.SysDB.Channel_3 = false;
                                myParent.SysDB.CurMode_Ch2 = 0;
                                myParent.SysDB.CurMode_Ch3 = 0;
                                myParent.SysDB.CurMode_Ch1 = 0;
                                break;
                            case (int)MeasType.DO:
                                myParent.SysDB.Channel_3 = true;
                                myParent.SysDB.CurMode_Ch3 = (int)eDATA_MODE_CH3.mode_DO;
                                myParent.SysDB.Channel_1 = false;
                                myParent.SysDB.Channel_4 = false;
                                myParent.SysDB.CurMode_Ch2 = 0;
                                myParent.SysDB.CurMode_Ch4 = 0;
                                myParent.SysDB.CurMode_Ch1 = 0;
                                break;
                            case (int)MeasType.SOUR:
                                myParent.SysDB.Channel_3 = true;
                                myParent.SysDB.CurMode_Ch3 = (int)eDATA_MODE_CH3.mode_SOUR;
                                myParent.SysDB.Channel_1 = false;
                                myParent.SysDB.Channel_4 = false;
                                myParent.SysDB.CurMode_Ch2 = 0;
                                myParent.SysDB.CurMode_Ch4 = 0;
                                myParent.SysDB.CurMode_Ch1 = 0;
                                break;
                            case (int)MeasType.OUR:
                                myParent.SysDB.Channel_3 = true;
                                myParent.SysDB.CurMode_Ch3 = (int)eDATA_MODE_CH3.mode_OUR;
                                myParent.SysDB.Channel_1 = false;
                                myParent.SysDB.Channel_4 = false;
                                myParent.SysDB.CurMode_Ch2 = 0;
                                myParent.SysDB.CurMode_Ch4 = 0;
                                myParent.SysDB.CurMode_Ch1 = 0;
                                break;
                            case (int)MeasType.BOD:
                                myParent.SysDB.Channel_3 = true;
                                myParent.SysDB.CurMode_Ch3 = (int)eDATA_MODE_CH3.mode_BOD;
                                myParent.SysDB.Channel_1 = false;
                                myParent.SysDB.Channel_4 = false;
                                myParent.SysDB.CurMode_Ch2 = 0;
                                myParent.SysDB.CurMode_Ch4 = 0;
                                myParent.SysDB.CurMode_Ch1 = 0;
                                break;
                            default: // INVALID: All are '0'
                                break;
                        }
                        // Only a real change raises ModeUpdateReceived; repeated identical mode
                        // responses do nothing. For example, a first pH response after start turns
                        // CurMode_Ch1 from 0 to mode_pH and triggers one view rebuild.
                        if (tempCh1Mode != myParent.SysDB.CurMode_Ch1 || tempCh2Mode != myParent.SysDB.CurMode_Ch2 || tempCh3Mode != myParent.SysDB.CurMode_Ch3 || tempCh4Mode != myParent.SysDB.CurMode_Ch4)
                        {
                            myParent.ModeUpdateReceived(new DataReceivedEventArgs(DataReceivedEventArgs.NONE));
                            // After a mode change all countdowns restart from the full update
                            // rate, so each channel's next reading waits one full period before it
                            // is forwarded.
                            ch1UpdateCounter = GlobalData.UpdateRateToUse;
                            ch2UpdateCounter = GlobalData.UpdateRateToUse;
                            ch3UpdateCounter = GlobalData.UpdateRateToUse;
                            ch4UpdateCounter = GlobalData.UpdateRateToUse;
                        }
                        break;
                    // Builds a DeviceData from the system response. If it is the same device as
                    // lastConnectedMeter nothing happens; otherwise it becomes
                    // latestConnectedMeter, its model, revision and serial go into SysDB, and NONE
                    // is raised so the form applies the new model.
                    case SysResponseData.SYS_RESPONSE_ID:
                        SysResponseData sysRespData = (SysResponseData)responseData;

                        DeviceData device = new DeviceData();
                        device.MeterModel = sysRespData.m_strModel;
                        device.SerialNo = sysRespData.m_strSerialNo;
                        device.SoftwareRevision = sysRespData.m_strRevisionNo;
                        device.ReceivedData = sysRespData.m_sessionData;

                        // lastConnectedMeter is null until the first identity has been applied, so
                        // the very first SYS response always passes this check.
                        if (myParent.lastConnectedMeter != null && myParent.lastConnectedMeter.IsSameDevice(device))
                        {
                            break;
                        }
                        // The previous latest identity moves into lastConnectedMeter here; the
                        // form's NONE branch later overwrites it with the new one.
                        myParent.lastConnectedMeter = myParent.latestConnectedMeter;
                        myParent.latestConnectedMeter = device;
                        myParent.SysDB.MeterModel = device.MeterModel;
                        myParent.SysDB.swRevision = device.SoftwareRevision;
                        myParent.SysDB.SerialNumber = device.SerialNo;

                        myParent.OnlineDataReceived(new DataReceivedEventArgs(DataReceivedEventArgs.NONE));

                        break;
                    // Throttling: each response subtracts OnlineDataRateToUse, and once the
                    // counter is at or below zero the payload is stored and announced and the
                    // counter refills to UpdateRateToUse. With UpdateRateToUse 10 and
                    // OnlineDataRateToUse 2 the counter goes 8, 6, 4, 2, 0, so every fifth
                    // response is forwarded.
                    case pHMeasRespData.CH1_pH_MEAS_RESPONSE_ID:
                        ch1UpdateCounter -= GlobalData.OnlineDataRateToUse;
                        if (ch1UpdateCounter <= 0)
                        {
                            pHMeasRespData measPHRespData = (pHMeasRespData)responseData;
                            // The payload is stored on the parent before the event is raised,
                            // because the handler reads it from this field and not from the args.
                            myParent.pHDataCh1 = measPHRespData.m_pHMeasData;
                            myParent.OnlineDataReceived(new DataReceivedEventArgs(DataReceivedEventArgs.CH1));
                            ch1UpdateCounter = GlobalData.UpdateRateToUse;
                        }
                        break;
                    case mVMeasRespData.CH1_mV_MEAS_RESPONSE_ID:
                        ch1UpdateCounter -= GlobalData.OnlineDataRateToUse;
                        if (ch1UpdateCounter <= 0)
                        {
                            mVMeasRespData measMVRespData = (mVMeasRespData)responseData;
                            myParent.mVDataCh1 = measMVRespData.m_mVMeasData;
                            myParent.OnlineDataReceived(new DataReceivedEventArgs(DataReceivedEventArgs.CH1));
                            ch1UpdateCounter = GlobalData.UpdateRateToUse;
                        }
                        break;
                    case IonMeasRespData.CH1_ION_MEAS_RESPONSE_ID:
                        ch1UpdateCounter -= GlobalData.OnlineDataRateToUse;
                        if (ch1UpdateCounter <= 0)
                        {
                            IonMeasRespData ionMeasRespData = (IonMeasRespData)responseData;
                            myParent.ionDataCh1 = ionMeasRespData.m_IonMeasData;
                            myParent.OnlineDataReceived(new DataReceivedEventArgs(DataReceivedEventArgs.CH1));
                            ch1UpdateCounter = GlobalData.UpdateRateToUse;
                        }
                        break;
                    // Channel 2 cases use the same countdown scheme with ch2UpdateCounter.
                    case pHMeasRespData.CH2_pH_MEAS_RESPONSE_ID:
                        ch2UpdateCounter -= GlobalData.OnlineDataRateToUse;
                        if (ch2UpdateCounter <= 0)
                        {
                            pHMeasRespData measPHRespData = (pHMeasRespData)responseData;
                            myParent.pHDataCh2 = measPHRespData.m_pHMeasData;
                            myParent.OnlineDataReceived(new DataReceivedEventArgs(DataReceivedEventArgs.CH2));
                            ch2UpdateCounter = GlobalData.UpdateRateToUse;
                        }
                        break;
                    case mVMeasRespData.CH2_mV_MEAS_RESPONSE_ID:
                        ch2UpdateCounter -= GlobalData.OnlineDataRateToUse;
                        if (ch2UpdateCounter <= 0)
                        {
                            mVMeasRespData measMVRespData = (mVMeasRespData)responseData;
                            myParent.mVDataCh2 = measMVRespData.m_mVMeasData;
                            myParent.OnlineDataReceived(new DataReceivedEventArgs(DataReceivedEventArgs.CH2));
                            ch2UpdateCounter = GlobalData.UpdateRateToUse;
                        }
                        break;
                    case IonMeasRespData.CH2_ION_MEAS_RESPONSE_ID:
                        ch2UpdateCounter -= GlobalData.OnlineDataRateToUse;
                        if (ch2UpdateCounter <= 0)
                        {
                            IonMeasRespData ionMeasRespData = (IonMeasRespData)responseData;
                            myParent.ionDataCh2 = ionMeasRespData.m_IonMeasData;
                            myParent.OnlineDataReceived(new DataReceivedEventArgs(DataReceivedEventArgs.CH2));
                            ch2UpdateCounter = GlobalData.UpdateRateToUse;
                        }
                        break;
                    // DO, BOD, OUR and SOUR responses share ch3UpdateCounter, so mixed responses
                    // on channel 3 draw down one countdown.
                    case DOMeasRespData.DO_MEAS_RESPONSE_ID:
                        ch3UpdateCounter -= GlobalData.OnlineDataRateToUse;
                        if (ch3UpdateCounter <= 0)
                        {
                            DOMeasRespData doMeasRespData = (DOMeasRespData)responseData;
                            myParent.doDataCh3 = doMeasRespData.m_DOMeasData;
                            myParent.OnlineDataReceived(new DataReceivedEventArgs(DataReceivedEventArgs.CH3));
                            ch3UpdateCounter = GlobalData.UpdateRateToUse;
                        }
                        break;
                    case BODMeasRespData.BOD_MEAS_RESPONSE_ID:
                        ch3UpdateCounter -= GlobalData.OnlineDataRateToUse;
                        if (ch3UpdateCounter <= 0)
                        {
                            BODMeasRespData bodMeasRespData = (BODMeasRespData)responseData;
                            myParent.bodDataCh3 = bodMeasRespData.m_BODMeasData;
                            myParent.OnlineDataReceived(new DataReceivedEventArgs(DataReceivedEventArgs.CH3));
                            ch3UpdateCounter = GlobalData.UpdateRateToUse;
                        }
                        break;
                    case OURMeasRespData.OUR_MEAS_RESPONSE_ID:
                        ch3UpdateCounter -= GlobalData.OnlineDataRateToUse;
                        if (ch3UpdateCounter <= 0)
                        {
                            OURMeasRespData ourMeasRespData = (OURMeasRespData)responseData;
                            myParent.ourDataCh3 = ourMeasRespData.m_OURMeasData;
                            myParent.OnlineDataReceived(new DataReceivedEventArgs(DataReceivedEventArgs.CH3));
                            ch3UpdateCounter = GlobalData.UpdateRateToUse;
                        }
                        break;
                    case SOURMeasRespData.SOUR_MEAS_RESPONSE_ID:
                        ch3UpdateCounter -= GlobalData.OnlineDataRateToUse;
                        if (ch3UpdateCounter <= 0)
                        {
                            SOURMeasRespData sourMeasRespData = (SOURMeasRespData)responseData;
                            myParent.sourDataCh3 = sourMeasRespData.m_SOURMeasData;
                            myParent.OnlineDataReceived(new DataReceivedEventArgs(DataReceivedEventArgs.CH3));
                            ch3UpdateCounter = GlobalData.UpdateRateToUse;
                        }
                        break;
                    // Conductivity, resistivity, TDS and salinity share ch4UpdateCounter in the
                    // same way.
                    case CondMeasRespData.COND_MEAS_RESPONSE_ID:
                        ch4UpdateCounter -= GlobalData.OnlineDataRateToUse;
                        if (ch4UpdateCounter <= 0)
                        {
                            CondMeasRespData condMeasRespData = (CondMeasRespData)responseData;
                            myParent.condDataCh4 = condMeasRespData.m_CondMeasData;
                            myParent.OnlineDataReceived(new DataReceivedEventArgs(DataReceivedEventArgs.CH4));
                            ch4UpdateCounter = GlobalData.UpdateRateToUse;
                        }
                        break;
                    case ResistMeasRespData.RESIST_MEAS_RESPONSE_ID:
                        ch4UpdateCounter -= GlobalData.OnlineDataRateToUse;
                        if (ch4UpdateCounter <= 0)
                        {
                            ResistMeasRespData resistMeasRespData = (ResistMeasRespData)responseData;
                            myParent.resDataCh4 = resistMeasRespData.m_ResistMeasData;
                            myParent.OnlineDataReceived(new DataReceivedEventArgs(DataReceivedEventArgs.CH4));
                            ch4UpdateCounter = GlobalData.UpdateRateToUse;
                        }
                        break;
                    case TDSMeasRespData.TDS_MEAS_RESPONSE_ID:
                        ch4UpdateCounter -= GlobalData.OnlineDataRateToUse;
                        if (ch4UpdateCounter <= 0)
                        {
                            TDSMeasRespData tdsMeasRespData = (TDSMeasRespData)responseData;
                            myParent.tdsDataCh4 = tdsMeasRespData.m_TdsMeasData;
                            myParent.OnlineDataReceived(new DataReceivedEventArgs(DataReceivedEventArgs.CH4));
                            ch4UpdateCounter = GlobalData.UpdateRateToUse;
                        }
                        break;
                    case SalMeasRespData.SAL_MEAS_RESPONSE_ID:
                        ch4UpdateCounter -= GlobalData.OnlineDataRateToUse;
                        if (ch4UpdateCounter <= 0)
                        {
                            SalMeasRespData salMeasRespData = (SalMeasRespData)responseData;
                            myParent.salDataCh4 = salMeasRespData.m_SalMeasData;
                            myParent.OnlineDataReceived(new DataReceivedEventArgs(DataReceivedEventArgs.CH4));
                            ch4UpdateCounter = GlobalData.UpdateRateToUse;
                        }
                        break;
                    default:
                        break;
                }
            }
            /// <summary>
            /// Refills all four countdowns to UpdateRateToUse; called through
            /// MainForm.ResetUpdateRate.
            /// </summary>
            public void ResetUpdateRate(){
                ch1UpdateCounter = GlobalData.UpdateRateToUse;
                ch2UpdateCounter = GlobalData.UpdateRateToUse;
                ch3UpdateCounter = GlobalData.UpdateRateToUse;
                ch4UpdateCounter = GlobalData.UpdateRateToUse;
            }
        }

        private void label37_Click(object sender, EventArgs e)
        {
        }

        private void textBox_mV_ch2_TextChanged(object sender, EventArgs e)
        {
        }

        private void Chk_MinMax_Click(object sender, EventArgs e)
        {
        }

        private void BUTTON_EXP_EXCEL_CH3_Click(object sender, EventArgs e)
        {

        }

        private void LiveData_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returns to live data: measurement is re-enabled and the report page hidden but left in
        /// Base_Panel. Without a meter the splash panel is put back if absent, and UpdateMode then
        /// shows its no-meter message and returns before touching the views.
        /// </summary>
        private void Radio_LiveData_Click_1(object sender, EventArgs e)
        {
            CoreComponent.Instance.EnableMeasurement();
            ReportPage.Visible = false;
            // The splash is added only when missing, so clicking Live Data repeatedly without a
            // meter does not add it twice.
            if (GlobalData.MeterInfo == null && !Base_Panel.Controls.Contains(PANEL_SPLASH))
            {   
                Base_Panel.Controls.Add(PANEL_SPLASH);
            }
            this.UpdateMode();
        }

        /// <summary>
        /// Opens the logged data report. A meter is required; measurement is stopped before the
        /// report is loaded, the splash or current view is taken out of Base_Panel, and the shared
        /// report page is docked in their place.
        /// </summary>
        private void Radio_LogData_Click_1(object sender, EventArgs e)
        {
            if (GlobalData.MeterInfo == null)
            {
                MessageBox.Show("Please connect the meter to retrieve logged data.");
                return;
            }
            CoreComponent.Instance.DisableMeasurement();
            if (ReportPage == null)
            {
                ReportPage = new NorritroUCReport();
            }
            // The combo box is loaded with log modes before the page is shown; the standardization
            // handler loads a different set into the same page.
            ReportPage.Load_Combo_Report_ModeSelection();
             this.SuspendLayout();
            /*Handling for Error - Identified for Issue 103 */
            
            if (Base_Panel.Controls.Contains(PANEL_SPLASH))
            {
                // Clearing on the splash removes every child, while removing g_CurrentView takes
                // out only the active view; other hidden channel views stay in the panel.
                Base_Panel.Controls.Clear();
            }
            if (Base_Panel.Controls.Contains(g_CurrentView))
            {
                Base_Panel.Controls.Remove(g_CurrentView);
            }             
            
            if (!Base_Panel.Controls.Contains(ReportPage))
            {
                Base_Panel.Controls.Add(ReportPage);
            }
            ReportPage.Dock = System.Windows.Forms.DockStyle.Fill;
            ReportPage.Focus();
            this.ResumeLayout();
            // All four full-screen lists are hidden before the report is filled, and the page is
            // made visible last, after ShowLogReport has run.
            FullScr_List.Visible = false;
            FullScr_List2.Visible = false;
            FullScr_List3.Visible = false;
            FullScr_List4.Visible = false;
            ReportPage.ShowLogReport();
            ReportPage.Visible = true;
        }

        /// <summary>
        /// Same panel swap as the log report, but it loads the standardization modes and calls
        /// ShowCalReport; a meter is also required.
        /// </summary>
        private void Radio_CalData_Click(object sender, EventArgs e)
        {
            if (GlobalData.MeterInfo == null)
            {
                MessageBox.Show("Please connect the meter to retrieve standardization data.");
                return;
            }
            CoreComponent.Instance.DisableMeasurement();
            if (ReportPage == null)
            {
                ReportPage = new NorritroUCReport();
            }
            ReportPage.Load_Combo_STD_ModeSelection();
            this.SuspendLayout();
            /*Handling for Error - Identified for Issue 103 */
            if (Base_Panel.Controls.Contains(PANEL_SPLASH))
            {
                Base_Panel.Controls.Clear();
            }
            if (Base_Panel.Controls.Contains(g_CurrentView))
            {
                Base_Panel.Controls.Remove(g_CurrentView);
            }

            if (!Base_Panel.Controls.Contains(ReportPage))
            {
                Base_Panel.Controls.Add(ReportPage);
            }
            ReportPage.Dock = System.Windows.Forms.DockStyle.Fill;
            ReportPage.Focus();
            this.ResumeLayout();
            FullScr_List.Visible = false;
            FullScr_List2.Visible = false;
            FullScr_List3.Visible = false;
            FullScr_List4.Visible = false;
            ReportPage.ShowCalReport();
            ReportPage.Visible = true;
        }

        /// <summary>
        /// Shows saved online data with the same panel swap as the other reports; unlike the log
        /// and standardization reports it needs no connected meter.
        /// </summary>
        private void Radio_Online_SavedData_Click(object sender, EventArgs e)
        {
            CoreComponent.Instance.DisableMeasurement();
            if (ReportPage == null)
            {
                ReportPage = new NorritroUCReport();
            }
            this.SuspendLayout();
            /*Handling for Error - Identified for Issue 103 */
            if (Base_Panel.Controls.Contains(PANEL_SPLASH))
            {
                Base_Panel.Controls.Clear();
            }
            if (Base_Panel.Controls.Contains(g_CurrentView))
            {
                Base_Panel.Controls.Remove(g_CurrentView);
            }
            
            if (!Base_Panel.Controls.Contains(ReportPage))
            {
                Base_Panel.Controls.Add(ReportPage);
            }
            ReportPage.Dock = System.Windows.Forms.DockStyle.Fill;
            ReportPage.Focus();
            this.ResumeLayout();
            FullScr_List.Visible = false;
            FullScr_List2.Visible = false;
            FullScr_List3.Visible = false;
            FullScr_List4.Visible = false;
            ReportPage.ShowOnlineSavedData();
            ReportPage.Visible = true;
        }

        /// <summary>
        /// Graph page with the same panel swap; the designer creates this radio button hidden, so
        /// it is shown only if its Visible flag is set elsewhere.
        /// </summary>
        private void Radio_Graph_Click(object sender, EventArgs e)
        {
            CoreComponent.Instance.DisableMeasurement();
            if (ReportPage == null)
            {
                ReportPage = new NorritroUCReport();
            }
            this.SuspendLayout();
            /*Handling for Error - Identified for Issue 103 */
            if (Base_Panel.Controls.Contains(PANEL_SPLASH))
            {
                Base_Panel.Controls.Clear();
            }
            if (Base_Panel.Controls.Contains(g_CurrentView))
            {
                Base_Panel.Controls.Remove(g_CurrentView);
            }
           
            if (!Base_Panel.Controls.Contains(ReportPage))
            {
                Base_Panel.Controls.Add(ReportPage);
            }
            ReportPage.Dock = System.Windows.Forms.DockStyle.Fill;
            ReportPage.Focus();
            this.ResumeLayout();
            FullScr_List.Visible = false;
            FullScr_List2.Visible = false;
            FullScr_List3.Visible = false;
            FullScr_List4.Visible = false;
            ReportPage.ShowGraph();
            ReportPage.Visible = true;
        }

        private void Radio_LogData_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only when the communication dialog returns OK are the port and baud rate copied from
        /// GlobalData into SysDB and saved to XML; Cancel leaves the stored settings unchanged.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (comSettingDialog.ShowDialog() == DialogResult.OK)
            {
                SysDB.SelComPort = GlobalData.CommPortToUse;
                SysDB.SelBaudRate = GlobalData.BaudRateToUse;
                AccumFilemanger.WriteSysDB_XML(SysDB);
            }
        }

        /// <summary>
        /// The dialog receives this form, which exposes the public ResetUpdateRate. On OK the
        /// current UpdateRateToUse is saved as the stored rate; OnlineDataRateToUse is not written
        /// back here.
        /// </summary>
        private void BUTTON_UPDATE_RATE_Click(object sender, EventArgs e)
        {

            UpdateRateSettingDialog updtdlg = new UpdateRateSettingDialog(this);
            if (updtdlg.ShowDialog() == DialogResult.OK)
            {
                SysDB.SelUpdateRate = GlobalData.UpdateRateToUse;
                AccumFilemanger.WriteSysDB_XML(SysDB);
            }
        }

        /// <summary>
        /// Shows the About dialog with the revision.
        /// </summary>
        private void BUTTON_ABOUT_Click(object sender, EventArgs e)
        {
            // Writes the revision into the dialog's label before showing it modally.
            AboutDialog a = new AboutDialog();
            a.label4.Text = ": Rev " + SW_REV;
            a.ShowDialog();
        }

        private void Radio_Online_SavedData_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void Radio_CalData_CheckedChanged(object sender, EventArgs e)
        {

        }
        public OfficeInitThread OfficeInitObject;
        private Thread MsOfficeThread;
        /// <summary>
        /// Applies a meter model to all four channel views, creating any that are null first so
        /// none miss the update, and then shows the AB or XL picture; any other model value leaves
        /// the picture panel unchanged.
        /// </summary>
        private void Update_ModelData(int nModel)
        {
            if (View_SChannel == null)
            {
                View_SChannel = new NorritroUCChannel_Single();
            }
            if (View_DualChannel == null)
            {
                View_DualChannel = new NorritroUCChannel_Dual();
            }
            if (View_TriChannel == null)
            {
                View_TriChannel = new NorritroUCChannel_Tri();
            }
            if (View_QuChannel == null)
            {
                View_QuChannel = new NorritroUCChannel_Quad();
            }
            View_SChannel.UpdateModel(nModel);
            View_DualChannel.UpdateModel(nModel);
            View_TriChannel.UpdateModel(nModel);
            View_QuChannel.UpdateModel(nModel);
            switch (nModel)
            {
                case DeviceData.AB:
                    PANEL_METER_IMAGE.Invoke((EventHandler)(delegate(object p, EventArgs s)
                    {
                        try
                        {
                            if (!PANEL_METER_IMAGE.Controls.Contains(PIXTURE_BOX_AB))
                            {
                                
                                 PANEL_METER_IMAGE.Controls.Clear();
                                 PANEL_METER_IMAGE.Controls.Add(PIXTURE_BOX_AB);
                                 PIXTURE_BOX_AB.Dock = System.Windows.Forms.DockStyle.Fill;
                            }
                          
                        }
                        catch (Exception ex)
                {
                    System.Console.WriteLine(ex.Message);
                    if (ex.InnerException != null)
                        System.Console.WriteLine(ex.InnerException.ToString());
                    System.Console.WriteLine(ex.StackTrace);
                }
                     }));
                    break;
                case DeviceData.XL:
                    PANEL_METER_IMAGE.Invoke((EventHandler)(delegate(object p, EventArgs s)
                    {
                        try
                        {
                            if (!PANEL_METER_IMAGE.Controls.Contains(PIXTURE_BOX_XL))
                            {
                                PANEL_METER_IMAGE.Controls.Clear();
                                PANEL_METER_IMAGE.Controls.Add(PIXTURE_BOX_XL);
                                PIXTURE_BOX_XL.Dock = System.Windows.Forms.DockStyle.Fill;
                            }
                        }
                        catch (Exception ex)
                {
                    System.Console.WriteLine(ex.Message);
                    if (ex.InnerException != null)
                        System.Console.WriteLine(ex.InnerException.ToString());
                    System.Console.WriteLine(ex.StackTrace);
                }
                     }));
                    break;

            }
        }


        /// <summary>
        /// Opens the help dialog modally with the revision string.
        /// </summary>
        private void BUTTON_HELP_Click(object sender, EventArgs e)
        {
            HelpDialog h = new HelpDialog(GlobalData.Sw_Rev);
            
            h.ShowDialog();            
        }
        /// <summary>
        /// Toggles live updating of the current view. Pausing turns the view's updates and data
        /// logging off, marks logging as paused and restores the stopped image; resuming turns
        /// updates and logging on and shows the running image. Before any view exists, clicks do
        /// nothing.
        /// </summary>
        private void BUTTON_START_STOP_Click(object sender, EventArgs e)
        {
            if (g_CurrentView != null)
            {
                if (g_CurrentView.EnableUpdate)
                {
                    g_CurrentView.EnableUpdate = false;
                    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
                    BUTTON_START_STOP.Image = ((System.Drawing.Image)(resources.GetObject("BUTTON_START_STOP.Image")));
                    GlobalData.EnableDataLogging = false;
                    GlobalData.IsDataLoggingPause = true;

                }
                else
                {
                    GlobalData.EnableDataLogging = true;
                    g_CurrentView.EnableUpdate = true;
                    BUTTON_START_STOP.Image = TelveNix.Properties.Resources.XL150_Front2;
                }
            }                           
        }
        /// <summary>
        /// Tooltip text for each button is shown on hover with the shared ToolTip created in the
        /// constructor.
        /// </summary>
        private void BUTTON_START_STOP_MouseHover(object sender, EventArgs e)
        {
            norritroToolTip.Show("      Start/Pause Online Data Update ", BUTTON_START_STOP);
        }

        private void LiveData_MouseHover(object sender, EventArgs e)
        {
            norritroToolTip.Show("       Live Data ", LiveData);
        }

        private void Radio_LogData_MouseHover(object sender, EventArgs e)
        {
            norritroToolTip.Show("       Meter Data ", Radio_LogData);
        }

        private void Radio_Graph_MouseHover(object sender, EventArgs e)
        {
            norritroToolTip.Show("       View Graph", Radio_Graph);
        }

        private void Radio_CalData_MouseHover(object sender, EventArgs e)
        {
            norritroToolTip.Show("        Standardization data ", Radio_CalData);
        }

        private void Radio_Online_SavedData_MouseHover(object sender, EventArgs e)
        {
            norritroToolTip.Show("       View Saved Data ", Radio_Online_SavedData);
        }
        
        /* Handling for Error - Identified for Issue 75  */
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user close asks for confirmation and saves state; every other close reason
            // passes through without a prompt or save.
            switch (e.CloseReason)
            {
                case CloseReason.None:
                    break;
                case CloseReason.WindowsShutDown:
                    break;
                case CloseReason.MdiFormClosing:
                    break;
                // Cancel sets e.Cancel so the form stays open. On OK the channel flags and modes
                // are cleared before SysDB is written, so the saved file never records an active
                // channel.
                case CloseReason.UserClosing:
                    DialogResult b = MessageBox.Show("Are you sure you want to close ?", "Important", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (b == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                    else if (b == DialogResult.No)
                    {
                        e.Cancel = true;
                        return;
                    }
                    SysDB.Channel_1 = false;
                    SysDB.Channel_2 = false;
                    SysDB.Channel_3 = false;
                    SysDB.Channel_4 = false;
                    SysDB.CurMode_Ch1 = 0;
                    SysDB.CurMode_Ch2 = 0;
                    SysDB.CurMode_Ch3 = 0;
                    SysDB.CurMode_Ch4 = 0;
                    AccumFilemanger.WriteSysDB_XML(SysDB);
                    break;
                case CloseReason.TaskManagerClosing:
                    break;
                case CloseReason.FormOwnerClosing:
                    break;
                case CloseReason.ApplicationExitCall:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// After the window has closed, the core measurement layer is disposed; this runs for every
        /// close reason, including ones that skipped saving SysDB.
        /// </summary>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {            
            CoreComponent.Instance.DisposeMeasurement();
        }
    }
}
