namespace TelveNix
{
    /// <summary>
    /// The settings MainForm keeps between runs; FileManager stores them as XML.
    /// </summary>
    public class SystemData
    {
        public bool Channel_1;
        public bool Channel_2;
        public bool Channel_3;
        public bool Channel_4;
        public int CurMode_Ch1;
        public int CurMode_Ch2;
        public int CurMode_Ch3;
        public int CurMode_Ch4;
        public string SelComPort = "COM1";
        public string SelBaudRate = "9600";
        public int SelUpdateRate = 3;
        public string UserName = "";
        public string CompanyName = "";
        public string MeterModel = "";
        public string swRevision = "";
        public string SerialNumber = "";
    }
}
