using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Library.Core;
using Xunit;

namespace TelveNix.Tests
{
    [Collection("Library")]
    public class LibraryTests
    {
        private const string SystemReply = "AB100 Stand-in Meter,SN10001,1.00,14-12-26,9:00:00";

        private class Recorder : ISubscriber
        {
            public List<IResponseData> Received = new List<IResponseData>();

            public Recorder(int responseId)
            {
                SubscribeFor(responseId);
            }

            public override void Callback(int respId, IResponseData responseData)
            {
                Received.Add(responseData);
            }
        }

        /// <summary>
        /// Parses a reply and hands each response on, as DataManager does with the channel's text.
        /// </summary>
        private static void HandOn(ICommand command, string reply)
        {
            foreach (IResponseData response in command.ParseResponse(reply).ToArray())
            {
                ObserversList.Instance.Notify(response);
            }
            command.ClearAllResponses();
        }

        [Fact]
        public void SystemReplyThroughSysCommandReportsTheMeter()
        {
            int detected = 0;
            DeviceManager.CurrentInstance.MeterDetectedEvent += (sender, e) => detected++;

            HandOn(CommandFactory.GetSystemCommand(), SystemReply);
            // The same meter, its reply read after a prompt.
            HandOn(CommandFactory.GetSystemCommand(), "\r\n> " + SystemReply);

            Assert.Equal(1, detected);
            Assert.True(DeviceManager.CurrentInstance.IsDeviceConnected());
            Assert.Equal("AB100 Stand-in Meter", GlobalData.MeterInfo.MeterModel);
            Assert.Equal("SN10001", GlobalData.MeterInfo.SerialNo);
            Assert.Equal(DeviceData.AB, GlobalData.MeterInfo.GetMeterModel());
        }

        [Fact]
        public void RepliesGoOnlyToSubscribersOfTheirId()
        {
            Recorder modes = new Recorder(DeviceModeResponseData.DEVICE_MODE_RESPONSE_ID);

            HandOn(CommandFactory.GetDeviceCurrModeCommand(), "10,0,0,0");
            ObserversList.Instance.Notify(new ModeResponseData(new string[] { "TDS", "4" }));

            DeviceModeResponseData mode = (DeviceModeResponseData)Assert.Single(modes.Received);
            Assert.Equal((int)MeasType.TDS, mode.CH1);
            Assert.Equal(0, mode.CH4);
            Assert.Equal((int)MeasType.TDS, DeviceMode.Instance.CH1);

            Recorder channels = new Recorder(ChannelResponseData.CHANNEL_RESPONSE_ID);
            IChannelCommand setChannels = (IChannelCommand)CommandFactory.GetSetChannelCommand();
            Assert.Equal("SETCHNL 1 3\r", setChannels.GetCommandString(new string[] { "1", "3" }));
            HandOn(setChannels, "2,CH1,CH3");
            Assert.Equal(new int[] { 1, 3 }, ((ChannelResponseData)Assert.Single(channels.Received)).m_nChannels);
        }

        [Fact]
        public void CalibrationErrorReplyCarriesItsWarning()
        {
            GlobalData.MeterInfo = new DeviceData { MeterModel = "AB100 Stand-in Meter" };
            ICalCommand command = (ICalCommand)CommandFactory.GetCalCommand();

            Assert.Equal("GETCAL BOD\r", command.GetCommandString(new string[] { "CH3", "BOD" }));
            CalResponseData reply = (CalResponseData)Assert.Single(command.ParseResponse("ERROR,No calibration data"));

            Assert.True(reply.IsErrorResponse());
            Assert.Equal(" ERROR No calibration data", reply.GetErrorWarning());

            // A longer message is still shorter than the report's header.
            command.ClearAllResponses();
            reply = (CalResponseData)Assert.Single(command.ParseResponse("ERROR,No calibration,data for,this,mode,yet"));
            Assert.True(reply.IsErrorResponse());
            Assert.Equal(" ERROR No calibration data for this mode yet", reply.GetErrorWarning());
        }

        [Fact]
        public void ShortLogLinesBecomeErrorRecords()
        {
            GlobalData.MeterInfo = new DeviceData { MeterModel = "AB100 Stand-in Meter" };
            string[][] pairs =
            {
                new string[] { "CH1", "pH" }, new string[] { "CH2", "mV" }, new string[] { "CH2", "ION" },
                new string[] { "CH3", "DO" }, new string[] { "CH3", "BOD" }, new string[] { "CH3", "OUR" },
                new string[] { "CH3", "SOUR" }, new string[] { "CH4", "COND" }, new string[] { "CH4", "RES" },
                new string[] { "CH4", "TDS" }, new string[] { "CH4", "SAL" }
            };
            foreach (string[] pair in pairs)
            {
                ILogCommand command = (ILogCommand)CommandFactory.GetLogCommand();
                command.GetCommandString(pair);
                IResponseData record = Assert.Single(command.ParseResponse("ERROR,No log data"));
                Assert.True(record.IsErrorResponse(), pair[1]);
                Assert.Equal(" ERROR No log data", record.GetErrorWarning());
            }

            // The pH header of this model reads the date and time at tokens 4 and 5.
            ILogCommand pH = (ILogCommand)CommandFactory.GetLogCommand();
            pH.GetCommandString(new string[] { "CH1", "pH" });
            Assert.True(Assert.Single(pH.ParseResponse("AB100,SN10001,14-12-26,9:00:00,14-12-26")).IsErrorResponse());
        }

        [Fact]
        public void LiveReplyGivesOneReadingPerActiveChannel()
        {
            GlobalData.MeterInfo = new DeviceData { MeterModel = "AB100 Stand-in Meter" };
            ICommand command = CommandFactory.GetMeasCommand();

            // Cut before its mode keyword, the reply gives no reading.
            Assert.Empty(command.ParseResponse("AB100,SN10001,1.00,0,14-12-26,9:00:00"));

            // Channel 1 takes every token, so channel 2 has no reading in this reply.
            DeviceMode.Instance.CH2 = (int)MeasType.PH;
            try
            {
                List<IResponseData> readings = command.ParseResponse("AB100,SN10001,1.00,0,14-12-26,9:00:00,S1,1,PH,7.00,pH,0.0,mV,25.0,C,ATC,98.5,%,0.0");
                Assert.Equal("7.00", ((pHMeasRespData)Assert.Single(readings)).m_pHMeasData.m_fpHValue);
            }
            finally
            {
                DeviceMode.Instance.CH2 = (int)MeasType.NO_VALUE;
            }
        }

        [DllImport("libc")]
        private static extern int openpty(out int master, out int slave, IntPtr name, IntPtr termios, IntPtr size);

        [DllImport("libc")]
        private static extern IntPtr ttyname(int fd);

        [DllImport("libc")]
        private static extern int tcgetattr(int fd, byte[] termios);

        [DllImport("libc")]
        private static extern void cfmakeraw(byte[] termios);

        [DllImport("libc")]
        private static extern int tcsetattr(int fd, int when, byte[] termios);

        [DllImport("libc")]
        private static extern IntPtr write(int fd, byte[] text, IntPtr count);

        [DllImport("libc")]
        private static extern int close(int fd);

        /// <summary>
        /// What a meter on the other end of the serial line sends, one chunk at a time.
        /// </summary>
        private static void MeterSends(int master, string chunk)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(chunk);
            write(master, bytes, (IntPtr)bytes.Length);
            Thread.Sleep(300);
        }

        [Fact]
        public void SerialChannelFramesRepliesAsTheyArrive()
        {
            GlobalData.MeterInfo = new DeviceData { MeterModel = "AB100 Stand-in Meter" };
            int master, slave;
            Assert.Equal(0, openpty(out master, out slave, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero));
            byte[] termios = new byte[256];
            tcgetattr(slave, termios);
            cfmakeraw(termios);
            tcsetattr(slave, 0, termios);
            string port = GlobalData.CommPortToUse;
            GlobalData.CommPortToUse = Marshal.PtrToStringAnsi(ttyname(slave));

            RS232CommunicationChannel channel = new RS232CommunicationChannel();
            List<string> received = new List<string>();
            AutoResetEvent ready = new AutoResetEvent(false);
            channel.DataReceived += e => received.Add(e.ReceivedData);
            channel.ReadyForNextCommandEvent += (sender, e) => ready.Set();
            channel.Open();
            try
            {
                string[] log = Enumerable.Range(1, 3).Select(n =>
                    "AB100,SN10001,14-12-26,9:0" + n + ":00,14-12-26,9:0" + n + ":00,S" + n + ",1,PH,7.0" + n + ",pH,0.0,mV,25.0,C,ATC,98.5,%,0.0,mV," + n).ToArray();

                // The echo and the first line in one chunk, the second line split over two.
                channel.SendMessage("GETLOG\r");
                MeterSends(master, "GETLOG\r\n" + log[0] + "\r\n" + log[1].Substring(0, 20));
                MeterSends(master, log[1].Substring(20) + "\r\n" + log[2] + "\r\n>");
                Assert.True(ready.WaitOne(3000));

                ILogCommand command = (ILogCommand)CommandFactory.GetLogCommand();
                command.GetCommandString(new string[] { "CH1", "pH" });
                List<IResponseData> records = new List<IResponseData>();
                foreach (string text in received)
                {
                    records.AddRange(command.ParseResponse(text));
                    command.ClearAllResponses();
                }
                Assert.Equal(new string[] { "1", "2", "3" }, records.Select(record => ((pHMeasRespData)record).m_pHMeasData.m_strStdNo));

                // A reply of the echo and the prompt alone still ends the exchange.
                channel.SendMessage("SETREMOTE\r");
                MeterSends(master, "SETREMOTE\r\n>");
                Assert.True(ready.WaitOne(3000));
            }
            finally
            {
                channel.CloseChannel();
                GlobalData.CommPortToUse = port;
                close(master);
                close(slave);
            }
        }

        [Fact]
        public void TwoChannelPhReportIsParsed()
        {
            string[] tokens = new string[51];
            for (int i = 0; i < tokens.Length; i++)
            {
                tokens[i] = "t" + i;
            }
            tokens[2] = "AB100";
            tokens[18] = "7.01";
            tokens[36] = "4.02";
            tokens[50] = "S2";

            MultiChannel1_2_pH_pH report = new MultiChannel1_2_pH_pH(string.Join(",", tokens) + ",\r");

            Assert.Equal("AB100", report.DeviceModel);
            Assert.Equal("7.01", report.PhCh1);
            Assert.Equal("4.02", report.PhCh2);
            Assert.Equal("S2", report.StandardizationCh2);
        }

        [Fact]
        public void SettingsRoundTripThroughFileManager()
        {
            System.Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "telvenix-settings-" + System.Guid.NewGuid().ToString("N")));
            FileManager files = new FileManager("test");

            SystemData settings = new SystemData();
            files.ReadSysDB_XML(ref settings);
            Assert.Equal("COM1", settings.SelComPort);
            Assert.Equal("9600", settings.SelBaudRate);
            Assert.Equal(3, settings.SelUpdateRate);

            settings.SelComPort = "/tmp/meter";
            settings.SelBaudRate = "19200";
            settings.SelUpdateRate = 5;
            files.WriteSysDB_XML(settings);

            SystemData read = new SystemData();
            files.ReadSysDB_XML(ref read);
            Assert.Equal("/tmp/meter", read.SelComPort);
            Assert.Equal("19200", read.SelBaudRate);
            Assert.Equal(5, read.SelUpdateRate);
        }
    }
}
