/*
 * Builds the GETMEAS request and turns the meter's reply into a list of per-channel readings.
 * ParseResponse splits the reply into tokens with Parser.ParseMessage and passes them to
 * TokenizeMeasData. That method strips and stores a header, then walks channels 1 to 3 in order:
 * each channel's reading object consumes tokens from the front of its array, and the rest goes to
 * the next channel. The reading class for each channel comes from the shared DeviceMode.Instance,
 * and the header layout comes from the model in GlobalData.MeterInfo, so both must be set before a
 * reply is parsed. The start time and measurement rate are static and shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Library.Core
{
    /// <summary>
    /// IMeasCommand is used here as a base class: both constructors chain to base(...), two methods
    /// override, and m_RespList comes from it.
    /// </summary>
    public class MeasCommand: IMeasCommand
    {
        #region Attributes

        /// <summary>
        /// Both constructors pass this value to the base constructor as the command's identifier.
        /// </summary>
        public const int MEAS_COMMAND_ID = 533;

        /// <summary>
        /// Static, so one value is shared by every MeasCommand; DateTime(1,1,1,0,0,0) equals
        /// DateTime.MinValue, the same value ResetMeasTime restores.
        /// </summary>
        static DateTime startMeasTime = new DateTime(1,1,1,0,0,0);
        static DateTime thisDataTime = new DateTime(1, 1, 1, 0, 0, 0);
        #endregion

        /// <summary>
        /// The request is the word GETMEAS ended by a carriage return only, with no line feed.
        /// </summary>
        public override string GetCommandString()
        {
            return "GETMEAS\r";
        }

        /// <summary>
        /// default constructor
        /// </summary>
        internal MeasCommand() : base(MeasCommand.MEAS_COMMAND_ID) 
        {
            // The list is created once per instance, and ParseResponse appends to it without
            // clearing, so a second call on the same object returns the earlier readings followed
            // by the new ones.
            m_RespList = new List<IResponseData>();
        }
        /// <summary>
        /// Parser, we parse everything here, but since they are same header, we 
        /// can simply parse them from channel 1
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public override List<IResponseData> ParseResponse(string message)
        {
            // Parse the messages into tokens

            string[] tokens = Parser.ParseMessage(message);
            // Readings are added to m_RespList as a side effect, and the method returns that same
            // list object.
            TokenizeMeasData(tokens);

            return m_RespList;
        }

        /// <summary>
        /// Starts at 3.0 until SetMeasRate changes it; static, so every instance sees the same
        /// rate.
        /// </summary>
        static double measRate = 3.0;
        
        /// <summary>
        /// Sets up the same empty response list as the parameterless constructor.
        /// </summary>
        internal MeasCommand(int mode) : base(MeasCommand.MEAS_COMMAND_ID)
        {
            m_RespList = new List<IResponseData>();
        }

        /// <summary>
        /// Reads the reply from front to back: the header first, then channels 1, 2 and 3, each
        /// working on the tokens the previous channel left. For each reading object, GetLastIndex
        /// is the index of its last token within the array it was given, so the next array starts
        /// one past it. A null remainder ends parsing at once, so a channel that uses up every
        /// token, or whose type has no case, stops all later channels.
        /// </summary>
        private void TokenizeMeasData(string[] tokens)
        {
            // Non-AB replies carry seven header tokens: company, model, serial, revision, user id,
            // date and time.
            int headerSize = 7;
            string[] newData = null;
            string[] dataCh2 = null;
            string[] dataCh3 = null;
            string[] dataCh4 = null;
            // AB replies use a four-token header, and GetMeterModel is read again below to choose
            // the matching field layout.
            if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB)
                headerSize = 4;
            // A reply with no tokens beyond the header, or an AB reply without its mode at
            // tokens[8], yields no readings and leaves the list unchanged.
            if (headerSize >= tokens.Length || (headerSize == 4 && tokens.Length < 9))
                return;

            // One header object is built per reply and handed to SetHeader on every reading made
            // from it.
            BaseMeasData measHeader = new BaseMeasData();

            // For AB, only the model, serial, date and time are read from the header; tokens 2 and
            // 3 are skipped. The CH1 type is then set from tokens[8] by case-insensitive substring
            // tests. The first match wins, so "RMV" is caught by the earlier MV test. A token
            // matching none of them leaves CH1 at whatever an earlier reply or caller stored.
            if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB)
            {
                measHeader.m_strCompany = "";
                measHeader.m_strModel = tokens[0].Trim();
                measHeader.m_strSerialNo = tokens[1].Trim();
                measHeader.m_strRevision = "";
                measHeader.m_strUserId = "";
                // The date is rewritten in place before it is stored. Because headerSize is 4,
                // tokens[4] and tokens[5] also become the first two entries of newData, so channel
                // 1 receives the reformatted date.
                ReformatDate(ref tokens[4]);
                measHeader.m_strDate = tokens[4].Trim();
                measHeader.m_strTime = tokens[5].Trim();

                // The channel 1 type is not read from the device, it is
                // determined by the style of the data received.
                if (tokens[8].ToUpper().Contains("PH"))
                    DeviceMode.Instance.CH1 = (int)MeasType.PH;
                else if (tokens[8].ToUpper().Contains("MV"))
                    DeviceMode.Instance.CH1 = (int)MeasType.MV;
                else if (tokens[8].ToUpper().Contains("RMV"))
                    DeviceMode.Instance.CH1 = (int)MeasType.MV;
                else if (tokens[8].ToUpper().Contains("RDO_PERC"))
                    DeviceMode.Instance.CH1 = (int)MeasType.DO;
                else if (tokens[8].ToUpper().Contains("RDO_PPM"))
                    DeviceMode.Instance.CH1 = (int)MeasType.DO;
                else if (tokens[8].ToUpper().Contains("RDO_MGL"))
                    DeviceMode.Instance.CH1 = (int)MeasType.DO;
                else if (tokens[8].ToUpper().Contains("COND"))
                    DeviceMode.Instance.CH1 = (int)MeasType.COND;
                else if (tokens[8].ToUpper().Contains("TDS"))
                    DeviceMode.Instance.CH1 = (int)MeasType.TDS;
                else if (tokens[8].ToUpper().Contains("SALT"))
                    DeviceMode.Instance.CH1 = (int)MeasType.SALT;
            }
            else
            {
                // The seven tokens map one to one onto the header fields in this order, and the
                // date is kept exactly as sent.
                measHeader.m_strCompany = tokens[0].Trim(); 
                measHeader.m_strModel = tokens[1].Trim();
                measHeader.m_strSerialNo = tokens[2].Trim();
                measHeader.m_strRevision = tokens[3].Trim();
                measHeader.m_strUserId = tokens[4].Trim();
                measHeader.m_strDate = tokens[5].Trim();
                measHeader.m_strTime = tokens[6].Trim();
            }

            // newData is everything after the header; the guard above makes it at least 1 token
            // long for non-AB replies and at least 5 for AB.
            newData = new string[tokens.Length - headerSize];
            Array.Copy(tokens, headerSize, newData, 0, tokens.Length - headerSize);
            
                // Channel 1 dispatch: pH, mV and Ion pass their leftover tokens to channel 2,
                // while COND, RESIST, TDS and SALT pass nothing on. DO and BOD put theirs in
                // dataCh4 rather than dataCh2. NO_VALUE forwards all of newData, and any other
                // value, such as OUR or SOUR, adds no reading.
                switch (DeviceMode.Instance.CH1)
                {
                    case (int)MeasType.PH:
                        // Channel 1 builds this class with the CH1 pH id; channel 2 builds the
                        // same class with the CH2 id.
                        pHMeasRespData measCh1_pH = new pHMeasRespData(newData, pHMeasRespData.CH1_pH_MEAS_RESPONSE_ID);

                        measCh1_pH.m_pHMeasData.SetHeader(measHeader);
                        m_RespList.Add(measCh1_pH);
                        // GetLastIndex is the last token consumed, so the rest begins at
                        // GetLastIndex + 1. With no token left, the next channel gets nothing.
                        if ((newData.Length - (measCh1_pH.GetLastIndex() + 1)) > 0)
                        {
                            // Example: with 8 tokens in newData and GetLastIndex 2, 8 - 3 = 5
                            // tokens are copied from index 3 into dataCh2; with GetLastIndex 7,
                            // nothing is left and dataCh2 stays null.
                            dataCh2 = new string[newData.Length - (measCh1_pH.GetLastIndex() + 1)];
                            Array.Copy(newData, (measCh1_pH.GetLastIndex() + 1), dataCh2, 0, newData.Length - (measCh1_pH.GetLastIndex() + 1));
                        }
                        break;
                    case (int)MeasType.MV:
                        mVMeasRespData measCh1_mV = new mVMeasRespData(newData, mVMeasRespData.CH1_mV_MEAS_RESPONSE_ID);

                        measCh1_mV.m_mVMeasData.SetHeader(measHeader);
                        m_RespList.Add(measCh1_mV);
                        if ((newData.Length - (measCh1_mV.GetLastIndex() + 1)) > 0)
                        {
                            dataCh2 = new string[newData.Length - (measCh1_mV.GetLastIndex() + 1)];
                            Array.Copy(newData, (measCh1_mV.GetLastIndex() + 1), dataCh2, 0, newData.Length - (measCh1_mV.GetLastIndex() + 1));
                        }
                        break;
                    case (int)MeasType.ION:
                        IonMeasRespData measCh1_Ion = new IonMeasRespData(newData, IonMeasRespData.CH1_ION_MEAS_RESPONSE_ID);

                        measCh1_Ion.m_IonMeasData.SetHeader(measHeader);
                        m_RespList.Add(measCh1_Ion);
                        if ((newData.Length - (measCh1_Ion.GetLastIndex() + 1)) > 0)
                        {
                            dataCh2 = new string[newData.Length - (measCh1_Ion.GetLastIndex() + 1)];
                            Array.Copy(newData, (measCh1_Ion.GetLastIndex() + 1), dataCh2, 0, newData.Length - (measCh1_Ion.GetLastIndex() + 1));
                        }
                        break;
                    case (int)MeasType.COND:
                        // This type and the three after it keep no remainder, so dataCh2 stays
                        // null and parsing ends after this one reading.
                        CondMeasRespData measCh1_Cond = new CondMeasRespData(newData, CondMeasRespData.COND_MEAS_RESPONSE_ID);

                        measCh1_Cond.m_CondMeasData.SetHeader(measHeader);
                        m_RespList.Add(measCh1_Cond);
                        break;
                    case (int)MeasType.RESIST:
                        ResistMeasRespData measCh1_Resist = new ResistMeasRespData(newData, ResistMeasRespData.RESIST_MEAS_RESPONSE_ID);

                        measCh1_Resist.m_ResistMeasData.SetHeader(measHeader);
                        m_RespList.Add(measCh1_Resist);
                        break;
                    case (int)MeasType.TDS:
                        TDSMeasRespData measCh1_TDS = new TDSMeasRespData(newData, TDSMeasRespData.TDS_MEAS_RESPONSE_ID);

                        measCh1_TDS.m_TdsMeasData.SetHeader(measHeader);
                        m_RespList.Add(measCh1_TDS);
                        break;
                    case (int)MeasType.SALT:
                        SalMeasRespData measCh1_Sal = new SalMeasRespData(newData, SalMeasRespData.SAL_MEAS_RESPONSE_ID);

                        measCh1_Sal.m_SalMeasData.SetHeader(measHeader);
                        m_RespList.Add(measCh1_Sal);
                        break;
                    case (int)MeasType.DO:
                        // DO and BOD use the same response ids here as on channel 3.
                        DOMeasRespData measCh1_DO = new DOMeasRespData(newData, DOMeasRespData.DO_MEAS_RESPONSE_ID);

                        measCh1_DO.m_DOMeasData.SetHeader(measHeader);
                        m_RespList.Add(measCh1_DO);
                        if ((newData.Length - (measCh1_DO.GetLastIndex() + 1)) > 0)
                        {
                            // The remainder goes to dataCh4 while dataCh2 stays null, so the check
                            // after this switch returns and no later channel is parsed.
                            dataCh4 = new string[newData.Length - (measCh1_DO.GetLastIndex() + 1)];
                            Array.Copy(newData, (measCh1_DO.GetLastIndex() + 1), dataCh4, 0, newData.Length - (measCh1_DO.GetLastIndex() + 1));
                        }
                        break;
                    case (int)MeasType.BOD:
                        BODMeasRespData measCh1_BOD = new BODMeasRespData(newData, BODMeasRespData.BOD_MEAS_RESPONSE_ID);

                        measCh1_BOD.m_BODMeasData.SetHeader(measHeader);
                        m_RespList.Add(measCh1_BOD);
                        if ((newData.Length - (measCh1_BOD.GetLastIndex() + 1)) > 0)
                        {
                            dataCh4 = new string[newData.Length - (measCh1_BOD.GetLastIndex() + 1)];
                            Array.Copy(newData, (measCh1_BOD.GetLastIndex() + 1), dataCh4, 0, newData.Length - (measCh1_BOD.GetLastIndex() + 1));
                        }
                        break;
                    case (int)MeasType.NO_VALUE:
                        // A NO_VALUE channel consumes nothing, so the next channel gets a full
                        // copy of the same tokens.
                        dataCh2 = new string[newData.Length];
                        newData.CopyTo(dataCh2, 0);
                        
                        break;
                }
                // Returns when channel 1 left no tokens or its type had no case; any reading
                // already added stays in the list.
                if (dataCh2 == null)
                    return;
                // Channel 2 handles pH, mV and Ion with their CH2 ids, and NO_VALUE passes
                // everything on; any other CH2 value leaves dataCh3 null and ends parsing.
                switch (DeviceMode.Instance.CH2)
                {
                    case (int)MeasType.PH:
                        pHMeasRespData measCh2_pH = new pHMeasRespData(dataCh2, pHMeasRespData.CH2_pH_MEAS_RESPONSE_ID);

                        measCh2_pH.m_pHMeasData.SetHeader(measHeader);
                        m_RespList.Add(measCh2_pH);
                        if ((dataCh2.Length - (measCh2_pH.GetLastIndex() + 1)) > 0)
                        {
                            dataCh3 = new string[dataCh2.Length - (measCh2_pH.GetLastIndex() + 1)];
                            Array.Copy(dataCh2, (measCh2_pH.GetLastIndex() + 1), dataCh3, 0, dataCh2.Length - (measCh2_pH.GetLastIndex() + 1));
                        }
                        break;
                    case (int)MeasType.MV:
                        mVMeasRespData measCh2_mV = new mVMeasRespData(dataCh2, mVMeasRespData.CH2_mV_MEAS_RESPONSE_ID);

                        measCh2_mV.m_mVMeasData.SetHeader(measHeader);
                        m_RespList.Add(measCh2_mV);
                        if ((dataCh2.Length - (measCh2_mV.GetLastIndex() + 1)) > 0)
                        {
                            dataCh3 = new string[dataCh2.Length - (measCh2_mV.GetLastIndex() + 1)];
                            Array.Copy(dataCh2, (measCh2_mV.GetLastIndex() + 1), dataCh3, 0, dataCh2.Length - (measCh2_mV.GetLastIndex() + 1));
                        }
                        break;
                    case (int)MeasType.ION:
                        IonMeasRespData measCh2_Ion = new IonMeasRespData(dataCh2, IonMeasRespData.CH2_ION_MEAS_RESPONSE_ID);

                        measCh2_Ion.m_IonMeasData.SetHeader(measHeader);
                        m_RespList.Add(measCh2_Ion);
                        if ((dataCh2.Length - (measCh2_Ion.GetLastIndex() + 1)) > 0)
                        {
                            dataCh3 = new string[dataCh2.Length - (measCh2_Ion.GetLastIndex() + 1)];
                            Array.Copy(dataCh2, (measCh2_Ion.GetLastIndex() + 1), dataCh3, 0, dataCh2.Length - (measCh2_Ion.GetLastIndex() + 1));
                        }
                        break;
                    
                    case (int)MeasType.NO_VALUE:
                        dataCh3 = new string[dataCh2.Length];
                        dataCh2.CopyTo(dataCh3, 0);
                        break;
                }
                // Returns when channel 2 used up every token or its type had no case above.
                if (dataCh3 == null)
                    return;
                // Channel 3 handles DO, BOD, OUR and SOUR, each filling dataCh4 with the tokens it
                // leaves, and NO_VALUE copies all of them on.
                switch (DeviceMode.Instance.CH3)
                {
                    case (int)MeasType.DO:
                        DOMeasRespData measCh3_DO = new DOMeasRespData(dataCh3, DOMeasRespData.DO_MEAS_RESPONSE_ID);

                        measCh3_DO.m_DOMeasData.SetHeader(measHeader);
                        m_RespList.Add(measCh3_DO);
                        if ((dataCh3.Length - (measCh3_DO.GetLastIndex() + 1)) > 0)
                        {
                            dataCh4 = new string[dataCh3.Length - (measCh3_DO.GetLastIndex() + 1)];
                            Array.Copy(dataCh3, (measCh3_DO.GetLastIndex() + 1), dataCh4, 0, dataCh3.Length - (measCh3_DO.GetLastIndex() + 1));
                        }
                        break;
                    case (int)MeasType.BOD:
                        BODMeasRespData measCh3_BOD = new BODMeasRespData(dataCh3, BODMeasRespData.BOD_MEAS_RESPONSE_ID);

                        measCh3_BOD.m_BODMeasData.SetHeader(measHeader);
                        m_RespList.Add(measCh3_BOD);
                        if ((dataCh3.Length - (measCh3_BOD.GetLastIndex() + 1)) > 0)
                        {
                            dataCh4 = new string[dataCh3.Length - (measCh3_BOD.GetLastIndex() + 1)];
                            Array.Copy(dataCh3, (measCh3_BOD.GetLastIndex() + 1), dataCh4, 0, dataCh3.Length - (measCh3_BOD.GetLastIndex() + 1));
                        }
                        break;
                    case (int)MeasType.OUR:
                        OURMeasRespData measCh3_OUR = new OURMeasRespData(dataCh3, OURMeasRespData.OUR_MEAS_RESPONSE_ID);

                        measCh3_OUR.m_OURMeasData.SetHeader(measHeader);
                        m_RespList.Add(measCh3_OUR);
                        if ((dataCh3.Length - (measCh3_OUR.GetLastIndex() + 1)) > 0)
                        {
                            dataCh4 = new string[dataCh3.Length - (measCh3_OUR.GetLastIndex() + 1)];
                            Array.Copy(dataCh3, (measCh3_OUR.GetLastIndex() + 1), dataCh4, 0, dataCh3.Length - (measCh3_OUR.GetLastIndex() + 1));
                        }
                        break;
                    case (int)MeasType.SOUR:
                        SOURMeasRespData measCh3_SOUR = new SOURMeasRespData(dataCh3, SOURMeasRespData.SOUR_MEAS_RESPONSE_ID);

                        measCh3_SOUR.m_SOURMeasData.SetHeader(measHeader);

                        m_RespList.Add(measCh3_SOUR);
                        if ((dataCh3.Length - (measCh3_SOUR.GetLastIndex() + 1)) > 0)
                        {
                            dataCh4 = new string[dataCh3.Length - (measCh3_SOUR.GetLastIndex() + 1)];
                           
                            Array.Copy(dataCh3, (measCh3_SOUR.GetLastIndex() + 1), dataCh4, 0, dataCh3.Length - (measCh3_SOUR.GetLastIndex() + 1));
                        }
                        break;
                    case (int)MeasType.NO_VALUE:

                        dataCh4 = new string[dataCh3.Length];
                        dataCh3.CopyTo(dataCh4, 0);
                        break;
                }
                // Returns when channel 3 left nothing for a fourth channel.
                if (dataCh4 == null)
                    return;
                switch (DeviceMode.Instance.CH4)
                {
                    case (int)MeasType.SOUR:
                        break;
                }
        }

        /// <summary>
        /// Reset the clock to zero
        /// </summary>
        public static void ResetMeasTime()
        {
            // Static, so the start time resets for every instance at once.
            startMeasTime = new DateTime(1,1,1,0,0,0);
        }
        /// <summary>
        /// set the measurement rate
        /// </summary>
        /// <param name="rate"></param>
        public static void SetMeasRate(double rate)
        {
            // Any double is stored as given, including zero or a negative value, and the rate is
            // shared by all instances.
            measRate = rate;
        }
        /// <summary>
        /// Rewrites a day-month-year string with a numeric month into one with a three-letter
        /// month, in place: "07-3-24" becomes "07-Mar-24". The result is built from the trimmed
        /// parts, so surrounding spaces, CR and LF are dropped, and any part after the third is
        /// lost ("07-3-24-x" gives "07-Mar-24"). In every other case the argument stays exactly as
        /// passed.
        /// </summary>
        private void ReformatDate(ref string date)
        {
            // AB send data with format dd-M-yy.  In order to to the adjustment, we must convert it
            // to dd-mmm-yy format

            int month;
            string strOut = date;
            string strNewMonth = "";

            try
            {
                string stripped = strOut.Trim(' ', '\r', '\n'); 
                string[] rv = stripped.Split('-');

                // Fewer than three dash-separated parts, such as "07/03/24", leave the date
                // unchanged.
                if (rv.Length >= 3)
                {
                    // A non-numeric month such as "Mar" makes Convert.ToInt32 throw
                    // FormatException, and one too large for an int throws OverflowException; the
                    // catch below takes both and leaves the date unchanged.
                    month = Convert.ToInt32(rv[1]);
                    switch (month)
                    {
                        case 1:
                            strNewMonth = "Jan";
                            break;
                        case 2:
                            strNewMonth = "Feb";
                            break;
                        case 3:
                            strNewMonth = "Mar";
                            break;
                        case 4:
                            strNewMonth = "Apr";
                            break;
                        case 5:
                            strNewMonth = "May";
                            break;
                        case 6:
                            strNewMonth = "Jun";
                            break;
                        case 7:
                            strNewMonth = "Jul";
                            break;
                        case 8:
                            strNewMonth = "Aug";
                            break;
                        case 9:
                            strNewMonth = "Sep";
                            break;
                        case 10:
                            strNewMonth = "Oct";
                            break;
                        case 11:
                            strNewMonth = "Nov";
                            break;
                        case 12:
                            strNewMonth = "Dec";
                            break;
                        default:
                            return; // invalid month parsed, don't parse further
                    }

                    // Only rv[0], the month name and rv[2] are used, so day and year pass through
                    // as the device sent them.
                    date = string.Format("{0}-{1}-{2}", rv[0], strNewMonth, rv[2]);
                }
                else
                {
                    return;
                }
            }
            catch (System.Exception)
            {
                // Since we don't really know what response comes here, just return the original string
            }

        }

        private void AdjustDateTimeAB(ref string date, ref string time)
        {	
        }
    }
}
