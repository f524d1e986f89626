namespace TelveNix
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.TOP_BUTTON_PANEL = new System.Windows.Forms.Panel();
            this.BUTTON_HELP = new System.Windows.Forms.Button();
            this.BUTTON_ABOUT = new System.Windows.Forms.Button();
            this.BUTTON_UPDATE_RATE = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.PANEL_METER_IMAGE = new System.Windows.Forms.Panel();
            this.ReportMenu_Panel = new System.Windows.Forms.Panel();
            this.BUTTON_START_STOP = new System.Windows.Forms.Button();
            this.Group_Box_ReportMenu = new System.Windows.Forms.GroupBox();
            this.Radio_Online_SavedData = new System.Windows.Forms.RadioButton();
            this.LiveData = new System.Windows.Forms.RadioButton();
            this.Radio_Graph = new System.Windows.Forms.RadioButton();
            this.Radio_CalData = new System.Windows.Forms.RadioButton();
            this.Radio_LogData = new System.Windows.Forms.RadioButton();
            this.Measurement_Panel = new System.Windows.Forms.Panel();
            this.Base_Panel = new System.Windows.Forms.Panel();
            this.PANEL_SPLASH = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.LABEL_INFO = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.HEADING_PANEL = new System.Windows.Forms.Panel();
            this.LABEL_MODEL_NAME = new System.Windows.Forms.Label();
            this.LABEL_SERIAL_NO = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.Label_Device_Connection_Status = new System.Windows.Forms.Label();
            this.ProjectName = new System.Windows.Forms.Label();
            this.SerialPort = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.PIXTURE_BOX_XL = new System.Windows.Forms.PictureBox();
            this.PIXTURE_BOX_AB = new System.Windows.Forms.PictureBox();
            this.TOP_BUTTON_PANEL.SuspendLayout();
            this.panel2.SuspendLayout();
            this.ReportMenu_Panel.SuspendLayout();
            this.Group_Box_ReportMenu.SuspendLayout();
            this.Measurement_Panel.SuspendLayout();
            this.Base_Panel.SuspendLayout();
            this.PANEL_SPLASH.SuspendLayout();
            this.panel1.SuspendLayout();
            this.HEADING_PANEL.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PIXTURE_BOX_XL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PIXTURE_BOX_AB)).BeginInit();
            this.SuspendLayout();
            // 
            // TOP_BUTTON_PANEL
            // 
            this.TOP_BUTTON_PANEL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TOP_BUTTON_PANEL.BackColor = System.Drawing.Color.CadetBlue;
            this.TOP_BUTTON_PANEL.Controls.Add(this.BUTTON_HELP);
            this.TOP_BUTTON_PANEL.Controls.Add(this.BUTTON_ABOUT);
            this.TOP_BUTTON_PANEL.Controls.Add(this.BUTTON_UPDATE_RATE);
            this.TOP_BUTTON_PANEL.Controls.Add(this.button2);
            this.TOP_BUTTON_PANEL.Location = new System.Drawing.Point(166, -6);
            this.TOP_BUTTON_PANEL.Name = "TOP_BUTTON_PANEL";
            this.TOP_BUTTON_PANEL.Size = new System.Drawing.Size(1118, 55);
            this.TOP_BUTTON_PANEL.TabIndex = 0;
            // 
            // BUTTON_HELP
            // 
            this.BUTTON_HELP.AccessibleRole = System.Windows.Forms.AccessibleRole.PageTab;
            this.BUTTON_HELP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.BUTTON_HELP.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BUTTON_HELP.Location = new System.Drawing.Point(614, 14);
            this.BUTTON_HELP.Name = "BUTTON_HELP";
            this.BUTTON_HELP.Size = new System.Drawing.Size(189, 24);
            this.BUTTON_HELP.TabIndex = 6;
            this.BUTTON_HELP.Text = "Help";
            this.BUTTON_HELP.UseVisualStyleBackColor = false;
            this.BUTTON_HELP.Click += new System.EventHandler(this.BUTTON_HELP_Click);
            // 
            // BUTTON_ABOUT
            // 
            this.BUTTON_ABOUT.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.BUTTON_ABOUT.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BUTTON_ABOUT.Location = new System.Drawing.Point(895, 14);
            this.BUTTON_ABOUT.Name = "BUTTON_ABOUT";
            this.BUTTON_ABOUT.Size = new System.Drawing.Size(189, 24);
            this.BUTTON_ABOUT.TabIndex = 5;
            this.BUTTON_ABOUT.Text = "About ";
            this.BUTTON_ABOUT.UseVisualStyleBackColor = false;
            this.BUTTON_ABOUT.Click += new System.EventHandler(this.BUTTON_ABOUT_Click);
            // 
            // BUTTON_UPDATE_RATE
            // 
            this.BUTTON_UPDATE_RATE.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.BUTTON_UPDATE_RATE.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BUTTON_UPDATE_RATE.Location = new System.Drawing.Point(333, 14);
            this.BUTTON_UPDATE_RATE.Name = "BUTTON_UPDATE_RATE";
            this.BUTTON_UPDATE_RATE.Size = new System.Drawing.Size(189, 24);
            this.BUTTON_UPDATE_RATE.TabIndex = 3;
            this.BUTTON_UPDATE_RATE.Text = "Update Rate Setting";
            this.BUTTON_UPDATE_RATE.UseVisualStyleBackColor = false;
            this.BUTTON_UPDATE_RATE.Click += new System.EventHandler(this.BUTTON_UPDATE_RATE_Click);
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.button2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button2.Location = new System.Drawing.Point(52, 14);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(189, 24);
            this.button2.TabIndex = 1;
            this.button2.Text = "Communication Setup";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panel2.AutoScroll = true;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.PANEL_METER_IMAGE);
            this.panel2.Controls.Add(this.ReportMenu_Panel);
            this.panel2.Location = new System.Drawing.Point(3, -3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(163, 931);
            this.panel2.TabIndex = 1;
            // 
            // PANEL_METER_IMAGE
            // 
            this.PANEL_METER_IMAGE.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.PANEL_METER_IMAGE.Location = new System.Drawing.Point(2, 5);
            this.PANEL_METER_IMAGE.Name = "PANEL_METER_IMAGE";
            this.PANEL_METER_IMAGE.Size = new System.Drawing.Size(158, 152);
            this.PANEL_METER_IMAGE.TabIndex = 6;
            // 
            // ReportMenu_Panel
            // 
            this.ReportMenu_Panel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ReportMenu_Panel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ReportMenu_Panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ReportMenu_Panel.Controls.Add(this.BUTTON_START_STOP);
            this.ReportMenu_Panel.Controls.Add(this.Group_Box_ReportMenu);
            this.ReportMenu_Panel.Location = new System.Drawing.Point(2, 159);
            this.ReportMenu_Panel.Name = "ReportMenu_Panel";
            this.ReportMenu_Panel.Size = new System.Drawing.Size(184, 551);
            this.ReportMenu_Panel.TabIndex = 4;
            // 
            // BUTTON_START_STOP
            // 
            this.BUTTON_START_STOP.BackColor = System.Drawing.Color.White;
            this.BUTTON_START_STOP.Enabled = false;
            this.BUTTON_START_STOP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BUTTON_START_STOP.Image = ((System.Drawing.Image)(resources.GetObject("BUTTON_START_STOP.Image")));
            this.BUTTON_START_STOP.Location = new System.Drawing.Point(16, 3);
            this.BUTTON_START_STOP.Margin = new System.Windows.Forms.Padding(0);
            this.BUTTON_START_STOP.Name = "BUTTON_START_STOP";
            this.BUTTON_START_STOP.Size = new System.Drawing.Size(110, 87);
            this.BUTTON_START_STOP.TabIndex = 1;
            this.BUTTON_START_STOP.UseVisualStyleBackColor = false;
            this.BUTTON_START_STOP.Click += new System.EventHandler(this.BUTTON_START_STOP_Click);
            this.BUTTON_START_STOP.MouseHover += new System.EventHandler(this.BUTTON_START_STOP_MouseHover);
            // 
            // Group_Box_ReportMenu
            // 
            this.Group_Box_ReportMenu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.Group_Box_ReportMenu.BackColor = System.Drawing.Color.White;
            this.Group_Box_ReportMenu.Controls.Add(this.Radio_Online_SavedData);
            this.Group_Box_ReportMenu.Controls.Add(this.LiveData);
            this.Group_Box_ReportMenu.Controls.Add(this.Radio_Graph);
            this.Group_Box_ReportMenu.Controls.Add(this.Radio_CalData);
            this.Group_Box_ReportMenu.Controls.Add(this.Radio_LogData);
            this.Group_Box_ReportMenu.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Group_Box_ReportMenu.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Group_Box_ReportMenu.Location = new System.Drawing.Point(16, 101);
            this.Group_Box_ReportMenu.Name = "Group_Box_ReportMenu";
            this.Group_Box_ReportMenu.Size = new System.Drawing.Size(110, 487);
            this.Group_Box_ReportMenu.TabIndex = 0;
            this.Group_Box_ReportMenu.TabStop = false;
            this.Group_Box_ReportMenu.Text = " ";
            // 
            // Radio_Online_SavedData
            // 
            this.Radio_Online_SavedData.Appearance = System.Windows.Forms.Appearance.Button;
            this.Radio_Online_SavedData.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Radio_Online_SavedData.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.Radio_Online_SavedData.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.Radio_Online_SavedData.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.Radio_Online_SavedData.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.Radio_Online_SavedData.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Radio_Online_SavedData.Image = ((System.Drawing.Image)(resources.GetObject("Radio_Online_SavedData.Image")));
            this.Radio_Online_SavedData.Location = new System.Drawing.Point(14, 300);
            this.Radio_Online_SavedData.Name = "Radio_Online_SavedData";
            this.Radio_Online_SavedData.Size = new System.Drawing.Size(84, 74);
            this.Radio_Online_SavedData.TabIndex = 4;
            this.Radio_Online_SavedData.UseVisualStyleBackColor = false;
            this.Radio_Online_SavedData.CheckedChanged += new System.EventHandler(this.Radio_Online_SavedData_CheckedChanged);
            this.Radio_Online_SavedData.Click += new System.EventHandler(this.Radio_Online_SavedData_Click);
            this.Radio_Online_SavedData.MouseHover += new System.EventHandler(this.Radio_Online_SavedData_MouseHover);
            // 
            // LiveData
            // 
            this.LiveData.Appearance = System.Windows.Forms.Appearance.Button;
            this.LiveData.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.LiveData.Checked = true;
            this.LiveData.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.LiveData.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.LiveData.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.LiveData.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.LiveData.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.LiveData.Image = ((System.Drawing.Image)(resources.GetObject("LiveData.Image")));
            this.LiveData.Location = new System.Drawing.Point(14, 21);
            this.LiveData.Name = "LiveData";
            this.LiveData.Size = new System.Drawing.Size(84, 74);
            this.LiveData.TabIndex = 3;
            this.LiveData.TabStop = true;
            this.LiveData.UseVisualStyleBackColor = false;
            this.LiveData.CheckedChanged += new System.EventHandler(this.LiveData_CheckedChanged);
            this.LiveData.Click += new System.EventHandler(this.Radio_LiveData_Click_1);
            this.LiveData.MouseHover += new System.EventHandler(this.LiveData_MouseHover);
            // 
            // Radio_Graph
            // 
            this.Radio_Graph.Appearance = System.Windows.Forms.Appearance.Button;
            this.Radio_Graph.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Radio_Graph.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.Radio_Graph.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.Radio_Graph.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.Radio_Graph.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.Radio_Graph.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Radio_Graph.Image = ((System.Drawing.Image)(resources.GetObject("Radio_Graph.Image")));
            this.Radio_Graph.Location = new System.Drawing.Point(38, 408);
            this.Radio_Graph.Name = "Radio_Graph";
            this.Radio_Graph.Size = new System.Drawing.Size(34, 22);
            this.Radio_Graph.TabIndex = 2;
            this.Radio_Graph.UseVisualStyleBackColor = false;
            this.Radio_Graph.Visible = false;
            this.Radio_Graph.Click += new System.EventHandler(this.Radio_Graph_Click);
            this.Radio_Graph.MouseHover += new System.EventHandler(this.Radio_Graph_MouseHover);
            // 
            // Radio_CalData
            // 
            this.Radio_CalData.Appearance = System.Windows.Forms.Appearance.Button;
            this.Radio_CalData.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Radio_CalData.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.Radio_CalData.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.Radio_CalData.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.Radio_CalData.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.Radio_CalData.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Radio_CalData.Image = ((System.Drawing.Image)(resources.GetObject("Radio_CalData.Image")));
            this.Radio_CalData.Location = new System.Drawing.Point(14, 202);
            this.Radio_CalData.Name = "Radio_CalData";
            this.Radio_CalData.Size = new System.Drawing.Size(84, 74);
            this.Radio_CalData.TabIndex = 1;
            this.Radio_CalData.UseVisualStyleBackColor = false;
            this.Radio_CalData.CheckedChanged += new System.EventHandler(this.Radio_CalData_CheckedChanged);
            this.Radio_CalData.Click += new System.EventHandler(this.Radio_CalData_Click);
            this.Radio_CalData.MouseHover += new System.EventHandler(this.Radio_CalData_MouseHover);
            // 
            // Radio_LogData
            // 
            this.Radio_LogData.Appearance = System.Windows.Forms.Appearance.Button;
            this.Radio_LogData.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Radio_LogData.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.Radio_LogData.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.Radio_LogData.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.Radio_LogData.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.Radio_LogData.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Radio_LogData.Image = ((System.Drawing.Image)(resources.GetObject("Radio_LogData.Image")));
            this.Radio_LogData.Location = new System.Drawing.Point(14, 112);
            this.Radio_LogData.Name = "Radio_LogData";
            this.Radio_LogData.Size = new System.Drawing.Size(84, 74);
            this.Radio_LogData.TabIndex = 0;
            this.Radio_LogData.UseVisualStyleBackColor = false;
            this.Radio_LogData.CheckedChanged += new System.EventHandler(this.Radio_LogData_CheckedChanged);
            this.Radio_LogData.Click += new System.EventHandler(this.Radio_LogData_Click_1);
            this.Radio_LogData.MouseHover += new System.EventHandler(this.Radio_LogData_MouseHover);
            // 
            // Measurement_Panel
            // 
            this.Measurement_Panel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Measurement_Panel.AutoScroll = true;
            this.Measurement_Panel.BackColor = System.Drawing.Color.Silver;
            this.Measurement_Panel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Measurement_Panel.Controls.Add(this.Base_Panel);
            this.Measurement_Panel.Location = new System.Drawing.Point(195, 80);
            this.Measurement_Panel.Name = "Measurement_Panel";
            this.Measurement_Panel.Size = new System.Drawing.Size(1089, 658);
            this.Measurement_Panel.TabIndex = 2;
            this.Measurement_Panel.Paint += new System.Windows.Forms.PaintEventHandler(this.Measurement_Panel_Paint);
            // 
            // Base_Panel
            // 
            this.Base_Panel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Base_Panel.Controls.Add(this.PANEL_SPLASH);
            this.Base_Panel.Location = new System.Drawing.Point(12, 4);
            this.Base_Panel.Name = "Base_Panel";
            this.Base_Panel.Size = new System.Drawing.Size(1040, 650);
            this.Base_Panel.TabIndex = 13;
            // 
            // PANEL_SPLASH
            // 
            this.PANEL_SPLASH.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PANEL_SPLASH.BackColor = System.Drawing.Color.White;
            this.PANEL_SPLASH.Controls.Add(this.panel1);
            this.PANEL_SPLASH.Location = new System.Drawing.Point(27, 19);
            this.PANEL_SPLASH.Name = "PANEL_SPLASH";
            this.PANEL_SPLASH.Size = new System.Drawing.Size(991, 608);
            this.PANEL_SPLASH.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(197)))), ((int)(((byte)(192)))));
            this.panel1.Controls.Add(this.LABEL_INFO);
            this.panel1.Location = new System.Drawing.Point(28, 35);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(932, 106);
            this.panel1.TabIndex = 0;
            // 
            // LABEL_INFO
            // 
            this.LABEL_INFO.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LABEL_INFO.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LABEL_INFO.Location = new System.Drawing.Point(340, 34);
            this.LABEL_INFO.Name = "LABEL_INFO";
            this.LABEL_INFO.Size = new System.Drawing.Size(362, 35);
            this.LABEL_INFO.TabIndex = 0;
            this.LABEL_INFO.Text = "SEARCHING FOR DEVICE ....";
            // 
            // panel5
            // 
            this.panel5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panel5.BackColor = System.Drawing.Color.Navy;
            this.panel5.Location = new System.Drawing.Point(166, 71);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(37, 857);
            this.panel5.TabIndex = 1;
            // 
            // HEADING_PANEL
            // 
            this.HEADING_PANEL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.HEADING_PANEL.BackColor = System.Drawing.Color.Navy;
            this.HEADING_PANEL.Controls.Add(this.LABEL_MODEL_NAME);
            this.HEADING_PANEL.Controls.Add(this.LABEL_SERIAL_NO);
            this.HEADING_PANEL.Controls.Add(this.label44);
            this.HEADING_PANEL.Controls.Add(this.Label_Device_Connection_Status);
            this.HEADING_PANEL.Controls.Add(this.ProjectName);
            this.HEADING_PANEL.Controls.Add(this.SerialPort);
            this.HEADING_PANEL.Location = new System.Drawing.Point(165, 47);
            this.HEADING_PANEL.Name = "HEADING_PANEL";
            this.HEADING_PANEL.Size = new System.Drawing.Size(1379, 33);
            this.HEADING_PANEL.TabIndex = 0;
            // 
            // LABEL_MODEL_NAME
            // 
            this.LABEL_MODEL_NAME.AutoSize = true;
            this.LABEL_MODEL_NAME.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LABEL_MODEL_NAME.ForeColor = System.Drawing.Color.Red;
            this.LABEL_MODEL_NAME.Location = new System.Drawing.Point(64, 7);
            this.LABEL_MODEL_NAME.Name = "LABEL_MODEL_NAME";
            this.LABEL_MODEL_NAME.Size = new System.Drawing.Size(28, 18);
            this.LABEL_MODEL_NAME.TabIndex = 6;
            this.LABEL_MODEL_NAME.Text = "----";
            // 
            // LABEL_SERIAL_NO
            // 
            this.LABEL_SERIAL_NO.AutoSize = true;
            this.LABEL_SERIAL_NO.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LABEL_SERIAL_NO.ForeColor = System.Drawing.Color.Red;
            this.LABEL_SERIAL_NO.Location = new System.Drawing.Point(266, 8);
            this.LABEL_SERIAL_NO.Name = "LABEL_SERIAL_NO";
            this.LABEL_SERIAL_NO.Size = new System.Drawing.Size(28, 18);
            this.LABEL_SERIAL_NO.TabIndex = 5;
            this.LABEL_SERIAL_NO.Text = "----";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Font = new System.Drawing.Font("Arial Narrow", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label44.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.label44.Location = new System.Drawing.Point(2, 5);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(53, 20);
            this.label44.TabIndex = 4;
            this.label44.Text = "Model. :";
            // 
            // Label_Device_Connection_Status
            // 
            this.Label_Device_Connection_Status.AutoSize = true;
            this.Label_Device_Connection_Status.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Device_Connection_Status.ForeColor = System.Drawing.Color.Red;
            this.Label_Device_Connection_Status.Location = new System.Drawing.Point(561, 7);
            this.Label_Device_Connection_Status.Name = "Label_Device_Connection_Status";
            this.Label_Device_Connection_Status.Size = new System.Drawing.Size(170, 18);
            this.Label_Device_Connection_Status.TabIndex = 3;
            this.Label_Device_Connection_Status.Text = "Device not responding";
            // 
            // ProjectName
            // 
            this.ProjectName.AutoSize = true;
            this.ProjectName.Font = new System.Drawing.Font("Arial Narrow", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ProjectName.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.ProjectName.Location = new System.Drawing.Point(161, 5);
            this.ProjectName.Name = "ProjectName";
            this.ProjectName.Size = new System.Drawing.Size(95, 20);
            this.ProjectName.TabIndex = 1;
            this.ProjectName.Text = "Serial Number :";
            // 
            // SerialPort
            // 
            this.SerialPort.AutoSize = true;
            this.SerialPort.Font = new System.Drawing.Font("Arial Narrow", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SerialPort.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.SerialPort.Location = new System.Drawing.Point(408, 5);
            this.SerialPort.Name = "SerialPort";
            this.SerialPort.Size = new System.Drawing.Size(138, 20);
            this.SerialPort.TabIndex = 2;
            this.SerialPort.Text = "Communication Status:";
            // 
            // PIXTURE_BOX_XL
            // 
            this.PIXTURE_BOX_XL.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PIXTURE_BOX_XL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.PIXTURE_BOX_XL.Image = global::TelveNix.Properties.Resources.XL150_Front24;
            this.PIXTURE_BOX_XL.Location = new System.Drawing.Point(17, 52);
            this.PIXTURE_BOX_XL.Name = "PIXTURE_BOX_XL";
            this.PIXTURE_BOX_XL.Size = new System.Drawing.Size(110, 144);
            this.PIXTURE_BOX_XL.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.PIXTURE_BOX_XL.TabIndex = 6;
            this.PIXTURE_BOX_XL.TabStop = false;
            // 
            // PIXTURE_BOX_AB
            // 
            this.PIXTURE_BOX_AB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PIXTURE_BOX_AB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.PIXTURE_BOX_AB.Image = global::TelveNix.Properties.Resources.DiamondLogo1;
            this.PIXTURE_BOX_AB.Location = new System.Drawing.Point(73, 2);
            this.PIXTURE_BOX_AB.Name = "PIXTURE_BOX_AB";
            this.PIXTURE_BOX_AB.Size = new System.Drawing.Size(82, 65);
            this.PIXTURE_BOX_AB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.PIXTURE_BOX_AB.TabIndex = 7;
            this.PIXTURE_BOX_AB.TabStop = false;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1284, 738);
            this.Controls.Add(this.Measurement_Panel);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.HEADING_PANEL);
            this.Controls.Add(this.TOP_BUTTON_PANEL);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.Text = "CyberComm 450 Rev 1.10";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.TOP_BUTTON_PANEL.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ReportMenu_Panel.ResumeLayout(false);
            this.Group_Box_ReportMenu.ResumeLayout(false);
            this.Measurement_Panel.ResumeLayout(false);
            this.Base_Panel.ResumeLayout(false);
            this.PANEL_SPLASH.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.HEADING_PANEL.ResumeLayout(false);
            this.HEADING_PANEL.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PIXTURE_BOX_XL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PIXTURE_BOX_AB)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel TOP_BUTTON_PANEL;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel Measurement_Panel;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel HEADING_PANEL;
        private System.Windows.Forms.Label ProjectName;
        private System.Windows.Forms.Label Label_Device_Connection_Status;
        private System.Windows.Forms.Label SerialPort;
        private System.Windows.Forms.Timer timer1;
        private System.IO.Ports.SerialPort serialPort1;
        private System.Windows.Forms.Label LABEL_MODEL_NAME;
        private System.Windows.Forms.Label LABEL_SERIAL_NO;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Panel Base_Panel;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button BUTTON_UPDATE_RATE;
        private System.Windows.Forms.Button BUTTON_HELP;
        private System.Windows.Forms.Button BUTTON_ABOUT;
        private System.Windows.Forms.Panel ReportMenu_Panel;
        private System.Windows.Forms.GroupBox Group_Box_ReportMenu;
        private System.Windows.Forms.RadioButton LiveData;
        private System.Windows.Forms.RadioButton Radio_Graph;
        private System.Windows.Forms.RadioButton Radio_CalData;
        private System.Windows.Forms.RadioButton Radio_LogData;
        private System.Windows.Forms.Panel PANEL_SPLASH;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label LABEL_INFO;
        private System.Windows.Forms.RadioButton Radio_Online_SavedData;
        private System.Windows.Forms.PictureBox PIXTURE_BOX_AB;
        private System.Windows.Forms.PictureBox PIXTURE_BOX_XL;
        private System.Windows.Forms.Button BUTTON_START_STOP;
        private System.Windows.Forms.Panel PANEL_METER_IMAGE;
    }
}
