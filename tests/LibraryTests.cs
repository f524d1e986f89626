using System.Collections.Generic;
using System.IO;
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
            HandOn(CommandFactory.GetSystemCommand(), SystemReply);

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
        }

        [Fact]
        public void ShortLogLineFailsItsParser()
        {
            GlobalData.MeterInfo = new DeviceData { MeterModel = "AB100 Stand-in Meter" };
            ILogCommand command = (ILogCommand)CommandFactory.GetLogCommand();
            command.GetCommandString(new string[] { "CH1", "pH" });

            // DataManager drops a reply whose parser throws, so a short line lists nothing.
            Assert.ThrowsAny<System.Exception>(() => command.ParseResponse("AB100,SN10001,14-12-26"));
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
            files.ReadSysDB_XLM(ref settings);
            Assert.Equal("COM1", settings.SelComPort);
            Assert.Equal("9600", settings.SelBaudRate);
            Assert.Equal(3, settings.SelUpdateRate);

            settings.SelComPort = "/tmp/meter";
            settings.SelBaudRate = "19200";
            settings.SelUpdateRate = 5;
            files.WriteSysDB_XML(settings);

            SystemData read = new SystemData();
            files.ReadSysDB_XLM(ref read);
            Assert.Equal("/tmp/meter", read.SelComPort);
            Assert.Equal("19200", read.SelBaudRate);
            Assert.Equal(5, read.SelUpdateRate);
        }
    }
}
