/*
 * Holds one two-channel reading reply as strings. CommonData carries the header values, and
 * MultiChannel1_2_pH_pH fills them and its own per-channel values from one comma-separated
 * message. The constructor splits the message with Parser.ParseMessage and copies tokens from
 * fixed positions, skipping the tokens between them, and the second channel's block sits eighteen
 * positions after the first. Nothing is checked or converted, so every property holds raw token
 * text that its setter can later replace.
 */
namespace Library.Core
{
    /// <summary>
    /// Plain holder for header values; each starts as the empty string until a subclass or caller
    /// sets it.
    /// </summary>
    public class CommonData
    {
        private string companyName = string.Empty;
        private string deviceModel = string.Empty;
        private string userId = string.Empty;
        private string meterSerialNo = string.Empty;
        private string swRevision = string.Empty;
        private string dateString = string.Empty;
        private string timeString = string.Empty;
        private string ampm = string.Empty;

        public string Company
        {
            get { return companyName; }
            set { companyName = value; }
        }

        public string DeviceModel
        {
            get { return deviceModel; }
            set { deviceModel = value; }
        }

        public string UserId
        {
            get { return userId; }
            set { userId = value; }
        }

        public string MeterSerialNo
        {
            get { return meterSerialNo; }
            set { meterSerialNo = value; }
        }

        public string SwRevision
        {
            get { return swRevision; }
            set { swRevision = value; }
        }

        public string DateString
        {
            get { return dateString; }
            set { dateString = value; }
        }

        public string TimeString
        {
            get { return timeString; }
            set { timeString = value; }
        }

        public string AmPm
        {
            get { return ampm; }
            set { ampm = value; }
        }
    }

    /// <summary>
    /// Adds two channel blocks of reading values to the CommonData header, all set once by the
    /// constructor from token positions.
    /// </summary>
    public class MultiChannel1_2_pH_pH : CommonData
    {
        /// <summary>
        /// The split message, kept after the constructor has copied its values into the fields.
        /// </summary>
        private string[] m_tokens;
        private string sampleIdCh1 = string.Empty;
        private string phCh1 = string.Empty;
        private string phUnitCh1 = string.Empty;
        private string mvCh1 = string.Empty;
        private string mvUnitCh1 = string.Empty;
        private string tempCh1 = string.Empty;
        private string tempUnitCh1 = string.Empty;
        private string offsetCh1 = string.Empty;
        private string offsetUnitCh1 = string.Empty;
        private string channel1 = string.Empty;
        private string standardizationCh1 = string.Empty;
        private string sampleIdCh2 = string.Empty;
        private string phCh2 = string.Empty;
        private string phUnitCh2 = string.Empty;
        private string mvCh2 = string.Empty;
        private string mvUnitCh2 = string.Empty;
        private string tempCh2 = string.Empty;
        private string tempUnitCh2 = string.Empty;
        private string offsetCh2 = string.Empty;
        private string offsetUnitCh2 = string.Empty;
        private string channel2 = string.Empty;
        private string standardizationCh2 = string.Empty;

        /// <summary>
        /// The highest index read is 50, so the message must split into at least 51 tokens, or an
        /// IndexOutOfRangeException is thrown.
        /// </summary>
        public MultiChannel1_2_pH_pH(string message)
        {
            // ParseMessage trims trailing commas, spaces and carriage returns before splitting on
            // commas; it returns null for a null or empty message, which makes the next line throw
            // NullReferenceException.
            m_tokens = Parser.ParseMessage(message);

            // Header values come from positions 1, 2, 5, 8 and 11 to 14; tokens 0, 3, 4, 6, 7, 9,
            // 10 and 15 are not read.
            this.Company = m_tokens[1];
            this.DeviceModel = m_tokens[2];
            this.UserId = m_tokens[5];
            this.MeterSerialNo = m_tokens[8];
            this.SwRevision = m_tokens[11];
            this.DateString = m_tokens[12];
            this.TimeString = m_tokens[13];
            this.AmPm = m_tokens[14];

            // The channel 1 block runs from 16 to 32, mostly as value and unit pairs with one
            // unread token before each. Setting sampleIdCh1 directly matches going through its
            // property, whose setter only stores.
            this.sampleIdCh1 = m_tokens[16];
            this.PhCh1 = m_tokens[18];
            this.PhUnitCh1 = m_tokens[19];
            this.MvCh1 = m_tokens[21];
            this.MvUnitCh1 = m_tokens[22];
            this.TempCh1 = m_tokens[24];
            this.TempUnitCh1 = m_tokens[25];
            this.OffsetCh1 = m_tokens[27];
            this.OffsetUnitCh1 = m_tokens[28];
            this.Channel1 = m_tokens[30];
            this.StandardizationCh1 = m_tokens[32];

            // Channel 2 repeats channel 1's layout shifted by 18: sample id 16 becomes 34, pH 18
            // becomes 36 and standardization 32 becomes 50.
            this.sampleIdCh2 = m_tokens[34];
            this.PhCh2 = m_tokens[36];
            this.PhUnitCh2 = m_tokens[37];
            this.MvCh2 = m_tokens[39];
            this.MvUnitCh2 = m_tokens[40];
            this.TempCh2 = m_tokens[42];
            this.TempUnitCh2 = m_tokens[43];
            this.OffsetCh2 = m_tokens[45];
            this.OffsetUnitCh2 = m_tokens[46];
            this.Channel2 = m_tokens[48];
            this.StandardizationCh2 = m_tokens[50];
        }

        #region Public Properties
        /// <summary>
        /// These properties store and return values unchanged, so a value set after construction
        /// replaces the parsed text.
        /// </summary>
        public string SampleIdCh1
        {
            get { return sampleIdCh1; }
            set { sampleIdCh1 = value; }
        }

        public string PhCh1
        {
            get { return phCh1; }
            set { phCh1 = value; }
        }

        public string PhUnitCh1
        {
            get { return phUnitCh1; }
            set { phUnitCh1 = value; }
        }

        public string MvCh1
        {
            get { return mvCh1; }
            set { mvCh1 = value; }
        }

        public string MvUnitCh1
        {
            get { return mvUnitCh1; }
            set { mvUnitCh1 = value; }
        }

        public string TempCh1
        {
            get { return tempCh1; }
            set { tempCh1 = value; }
        }

        public string TempUnitCh1
        {
            get { return tempUnitCh1; }
            set { tempUnitCh1 = value; }
        }

        public string OffsetCh1
        {
            get { return offsetCh1; }
            set { offsetCh1 = value; }
        }

        public string OffsetUnitCh1
        {
            get { return offsetUnitCh1; }
            set { offsetUnitCh1 = value; }
        }

        public string Channel1
        {
            get { return channel1; }
            set { channel1 = value; }
        }

        public string StandardizationCh1
        {
            get { return standardizationCh1; }
            set { standardizationCh1 = value; }
        }

        public string SampleIdCh2
        {
            get { return sampleIdCh2; }
            set { sampleIdCh2 = value; }
        }

        public string PhCh2
        {
            get { return phCh2; }
            set { phCh2 = value; }
        }

        public string PhUnitCh2
        {
            get { return phUnitCh2; }
            set { phUnitCh2 = value; }
        }

        public string MvCh2
        {
            get { return mvCh2; }
            set { mvCh2 = value; }
        }

        public string MvUnitCh2
        {
            get { return mvUnitCh2; }
            set { mvUnitCh2 = value; }
        }

        public string TempCh2
        {
            get { return tempCh2; }
            set { tempCh2 = value; }
        }

        public string TempUnitCh2
        {
            get { return tempUnitCh2; }
            set { tempUnitCh2 = value; }
        }

        public string OffsetCh2
        {
            get { return offsetCh2; }
            set { offsetCh2 = value; }
        }

        public string OffsetUnitCh2
        {
            get { return offsetUnitCh2; }
            set { offsetUnitCh2 = value; }
        }

        public string Channel2
        {
            get { return channel2; }
            set { channel2 = value; }
        }

        public string StandardizationCh2
        {
            get { return standardizationCh2; }
            set { standardizationCh2 = value; }
        }
        #endregion
    }
}
