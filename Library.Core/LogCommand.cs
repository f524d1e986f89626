/*
 * Turns a meter's GETLOG reply into typed log records. LogCommand builds the request and keeps the
 * channel and parameter passed with it; ParseResponse then splits the reply into lines, tokenizes
 * each one with Parser.ParseMessage and builds a record class chosen by that channel and
 * parameter, each with a fixed id. Each log class extends a measurement class: its constructor
 * first hands Parser.LogRecordTokens(tokens, width) to the base, which maps measurement fields by
 * position, and then fills the header fields from the leading tokens. Token positions depend on
 * the meter model, which GlobalData.MeterInfo reports anew at each check.
 * GetCommandString(String[]) must run before ParseResponse, because ParseResponse reads the stored
 * channel and parameter.
 */
using System;
using System.Collections.Generic;

namespace Library.Core
{
    /// <summary>
    /// Maps a split SOUR measurement line by fixed positions and keeps every value as a trimmed
    /// string. Index 13 is read, so at least 14 tokens are needed; fewer throws
    /// IndexOutOfRangeException before any error flag can be set.
    /// </summary>
    public class SOURMeasRespData : IResponseData
    {
        /// <summary>
        /// Id for a live SOUR measurement; SOURLogResponseData passes its own id, 260, to this same
        /// constructor instead.
        /// </summary>
        public const int SOUR_MEAS_RESPONSE_ID = 244;
        public SOURMeasData m_SOURMeasData;

        #region Constructors
        public SOURMeasRespData(String[] tokens, int id)
            : base(id)
        {
            m_SOURMeasData = new SOURMeasData();
            m_SOURMeasData.m_strMode = tokens[4].Trim();
            m_SOURMeasData.m_strSampleId = tokens[0].Trim();
            m_SOURMeasData.m_fConcentrationValue = tokens[1].Trim();
            m_SOURMeasData.m_strConcentrationUnit = tokens[2].Trim();
            m_SOURMeasData.m_fCurrentValue = tokens[3].Trim();
            m_SOURMeasData.m_strCurrentUnit = tokens[4].Trim();
            m_SOURMeasData.m_fTempValue = tokens[5].Trim();
            // The temperature unit joins tokens 6 and 7 with no separator; for example, "deg" and
            // "C" become "degC".
            m_SOURMeasData.m_strTempUnit = tokens[6].Trim() + tokens[7].Trim();
            m_SOURMeasData.m_fPressureValue = tokens[8].Trim();
            m_SOURMeasData.m_strPressureUnit = tokens[9].Trim();
            m_SOURMeasData.m_fSalinityValue = tokens[10].Trim();
            m_SOURMeasData.m_strSalinityUnit = tokens[11].Trim();
            m_SOURMeasData.m_strChannel = tokens[12].Trim();
            m_SOURMeasData.m_strStdNo = tokens[13].Trim();
            // Records the highest token index this layout reads, which GetLastIndex returns; it is
            // 13 however many tokens arrived.
            m_SOURMeasData.m_LastIndex = 13;
        }

        public int GetLastIndex()
        {
            return m_SOURMeasData.m_LastIndex;
        }
        #endregion
    }

    /// <summary>
    /// A SOUR record from the log download: the measurement fields follow a seven-token header of
    /// company, model, serial, revision, user, date and time.
    /// </summary>
    public class SOURLogResponseData : SOURMeasRespData
    {
        public const int CH3_SOUR_LOG_RESPONSE_ID = 260;

        #region Constructors
        /// <summary>
        /// The base constructor runs before this body, so the measurement fields are mapped from
        /// Parser.LogRecordTokens(tokens, 7) first. The body then reads the header from the
        /// original, unshortened array.
        /// </summary>
        public SOURLogResponseData
        (
            String[] tokens,
            int id
        )
            : base(Parser.LogRecordTokens(tokens, 7), id)
        {
            //7 is the index for Mode information i.e. Company, ParamName, Model, Serial No,Revision No
            //UserID,Date,Time,  and so on - Acc to protocol
            if (tokens.Length < 7)
            {
                // On a short line the inherited errResponse flag is set, and each token is
                // appended to errorWarning after a space; tokens {"ERR","03"} add " ERR 03". The
                // header fields stay unset.
                errResponse = true;
                for (int i = 0; i < tokens.Length; ++i)
                {
                    errorWarning += " " + tokens[i];
                }
                return;
            }
            // Header values are stored as they arrive, without the Trim applied to the measurement
            // fields.
            m_SOURMeasData.m_strCompany = tokens[0];
            m_SOURMeasData.m_strModel = tokens[1];
            m_SOURMeasData.m_strSerialNo = tokens[2];
            m_SOURMeasData.m_strRevision = tokens[3];
            m_SOURMeasData.m_strUserId = tokens[4];
            m_SOURMeasData.m_strDate = tokens[5];
            m_SOURMeasData.m_strTime = tokens[6];
        }
        #endregion

    }

    /// <summary>
    /// Maps a conductivity measurement line. Two positional layouts exist, chosen by whether the
    /// meter model is AB.
    /// </summary>
    public class CondMeasRespData : IResponseData
    {
        public const int COND_MEAS_RESPONSE_ID = 245;
        public CondMeasData m_CondMeasData;

        #region Constructors
        public CondMeasRespData(String[] tokens, int id)
            : base(id)
        {
            // The model is checked on each construction, so one process can parse lines from
            // either layout.
            m_CondMeasData = new CondMeasData();
            // AB lines use a different token layout from the other meters: the sample id
            // is at 2, the mode at 4 and the value at 5.
            if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB)
            {
                m_CondMeasData.m_strMode = tokens[4].Trim();
                m_CondMeasData.m_strSampleId = tokens[2].Trim();
                m_CondMeasData.m_fConductivityValue = tokens[5].Trim();
                m_CondMeasData.m_strConductivityUnit = tokens[6].Trim();
                m_CondMeasData.m_fConductanceValue = tokens[7].Trim();
                // The AB branch sets the conductance unit to an empty string, and token 8 is not
                // read.
                m_CondMeasData.m_strConductanceUnit = "";
                m_CondMeasData.m_fTempValue = tokens[9].Trim();
                // Wraps the second temperature token in parentheses; "C" and "ATC" become
                // "C(ATC)".
                m_CondMeasData.m_strTempUnit = tokens[10].Trim() + "(" + tokens[11].Trim() + ")";
                m_CondMeasData.m_fTempCoeffValue = tokens[12].Trim();
                m_CondMeasData.m_strTempCoeffUnit = tokens[13].Trim();
                m_CondMeasData.m_fTempRefValue = tokens[14].Trim();
                m_CondMeasData.m_strTempRefUnit = tokens[15].Trim();
                m_CondMeasData.m_fCellConstValue = tokens[16].Trim();
                m_CondMeasData.m_strCellConstUnit = tokens[17].Trim();
                m_CondMeasData.m_fStdFactorValue = tokens[18].Trim();
                // The AB layout reads up to token 18, so it needs 19 tokens. This branch sets
                // neither the channel nor the standard number.
                m_CondMeasData.m_LastIndex = 18;
            }
            else
            {
                // The other layout starts the sample id at token 0 and reads up to token 16, so it
                // needs 17 tokens.
                m_CondMeasData.m_strSampleId = tokens[0].Trim();
                m_CondMeasData.m_fConductivityValue = tokens[1].Trim();
                m_CondMeasData.m_strConductivityUnit = tokens[2].Trim();
                m_CondMeasData.m_fConductanceValue = tokens[3].Trim();
                m_CondMeasData.m_strConductanceUnit = tokens[4].Trim();
                m_CondMeasData.m_fTempValue = tokens[5].Trim();
                m_CondMeasData.m_strTempUnit = tokens[6].Trim() + tokens[7].Trim();
                m_CondMeasData.m_fTempCoeffValue = tokens[8].Trim();
                m_CondMeasData.m_strTempCoeffUnit = tokens[9].Trim();
                m_CondMeasData.m_fTempRefValue = tokens[10].Trim();
                m_CondMeasData.m_strTempRefUnit = tokens[11].Trim();
                m_CondMeasData.m_fCellConstValue = tokens[12].Trim();
                m_CondMeasData.m_strCellConstUnit = tokens[13].Trim();
                m_CondMeasData.m_fStdFactorValue = tokens[14].Trim();
                m_CondMeasData.m_strChannel = tokens[15].Trim();
                m_CondMeasData.m_strStdNo = tokens[16].Trim();
                m_CondMeasData.m_LastIndex = 16;
            }
        }

        /// <summary>
        /// Returns 18 or 16, depending on which branch built the record.
        /// </summary>
        public int GetLastIndex()
        {
            return m_CondMeasData.m_LastIndex;
        }
        #endregion
    }

    /// <summary>
    /// A conductivity log record. The header is four tokens on AB meters (model, serial, date,
    /// time) and seven on others.
    /// </summary>
    public class CondLogResponseData : CondMeasRespData
    {
        public const int CH4_COND_LOG_RESPONSE_ID = 261;

        #region Constructors
        /// <summary>
        /// The header width handed to LogRecordTokens and the branch taken in the body both come
        /// from the same AB model check, made once for the base argument and again in the body.
        /// </summary>
        public CondLogResponseData
        (
            String[] tokens,
            int id
        )
            //7 is the index for Mode information i.e. Company, ParamName, Model, Serial No,Revision No
            //UserID,Date,Time,  and so on - Acc to protocol
            : base(Parser.LogRecordTokens(tokens, (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB) ? 4 : 7), id)
        {
            if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB)
            {
                // The AB header has four fields, so fewer than four tokens is treated as an error
                // line.
                if (tokens.Length < 4)
                {
                    errResponse = true;
                    for (int i = 0; i < tokens.Length; ++i)
                    {
                        errorWarning += " " + tokens[i];
                    }
                    return;
                }
                // The AB header has no company, revision or user id, so these fields are set to
                // empty strings rather than left null.
                m_CondMeasData.m_strCompany = "";
                m_CondMeasData.m_strModel = tokens[0];
                m_CondMeasData.m_strSerialNo = tokens[1];
                m_CondMeasData.m_strRevision = "";
                m_CondMeasData.m_strUserId = "";
                m_CondMeasData.m_strDate = tokens[2];
                m_CondMeasData.m_strTime = tokens[3];
            }
            else
            {
                // Non-AB headers must supply all seven fields, from company through time.
                if (tokens.Length < 7)
                {
                    errResponse = true;
                    for (int i = 0; i < tokens.Length; ++i)
                    {
                        errorWarning += " " + tokens[i];
                    }
                    return;
                }
                m_CondMeasData.m_strCompany = tokens[0];
                m_CondMeasData.m_strModel = tokens[1];
                m_CondMeasData.m_strSerialNo = tokens[2];
                m_CondMeasData.m_strRevision = tokens[3];
                m_CondMeasData.m_strUserId = tokens[4];
                m_CondMeasData.m_strDate = tokens[5];
                m_CondMeasData.m_strTime = tokens[6];
            }
        }
        #endregion
    }

    /// <summary>
    /// A parsed resistivity measurement line. In the AB layout the field positions also
    /// depend on the response id.
    /// </summary>
    public class ResistMeasRespData : IResponseData
    {
        /// <summary>
        /// In the AB layout the constructor compares the passed id with this value to choose where
        /// the later fields sit.
        /// </summary>
        public const int RESIST_MEAS_RESPONSE_ID = 246;
        public ResistMeasData m_ResistMeasData;

        #region Constructors
        public ResistMeasRespData(String[] tokens, int id)
            : base(id)
        {
            // Unlike the conductivity, TDS and salinity AB layouts, the resistivity AB layout
            // keeps the sample id and the next eleven fields at tokens 0 to 11, the same as the
            // other layout.
            m_ResistMeasData = new ResistMeasData();
            if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB)
            {
                m_ResistMeasData.m_strMode = tokens[4].Trim();
                m_ResistMeasData.m_strSampleId = tokens[0].Trim();
                m_ResistMeasData.m_fResistivityValue = tokens[1].Trim();
                m_ResistMeasData.m_strResistivityUnit = tokens[2].Trim();
                m_ResistMeasData.m_fConductanceValue = tokens[3].Trim();
                m_ResistMeasData.m_strConductanceUnit = tokens[4].Trim();
                m_ResistMeasData.m_fTempValue = tokens[5].Trim();
                m_ResistMeasData.m_strTempUnit = tokens[6].Trim() + tokens[7].Trim();
                m_ResistMeasData.m_fTempCoeffValue = tokens[8].Trim();
                m_ResistMeasData.m_strTempCoeffUnit = tokens[9].Trim();
                m_ResistMeasData.m_fTempRefValue = tokens[10].Trim();
                m_ResistMeasData.m_strTempRefUnit = tokens[11].Trim();
                // With the measurement id 246, a channel token sits at 12, which moves the cell
                // constant, its unit and the standard number to 13–15. Any other id, such as 262
                // from ResistLogResponseData, has no channel token, so these fields come from
                // 12–14.
                if (id == ResistMeasRespData.RESIST_MEAS_RESPONSE_ID)
                {
                    m_ResistMeasData.m_strChannel = tokens[12].Trim();
                    m_ResistMeasData.m_fCellConstValue = tokens[13].Trim();
                    m_ResistMeasData.m_strCellConstUnit = tokens[14].Trim();
                    m_ResistMeasData.m_strStdNo = tokens[15].Trim();
                    m_ResistMeasData.m_LastIndex = 15;
                }
                else
                {
                    m_ResistMeasData.m_fCellConstValue = tokens[12].Trim();
                    m_ResistMeasData.m_strCellConstUnit = tokens[13].Trim();
                    m_ResistMeasData.m_strStdNo = tokens[14].Trim();
                    m_ResistMeasData.m_LastIndex = 15;
                }

            }
            else
            {
                // The other layout needs 17 tokens. Only this branch reads a standard factor
                // (token 14).
                m_ResistMeasData.m_strSampleId = tokens[0].Trim();
                m_ResistMeasData.m_fResistivityValue = tokens[1].Trim();
                m_ResistMeasData.m_strResistivityUnit = tokens[2].Trim();
                m_ResistMeasData.m_fConductanceValue = tokens[3].Trim();
                m_ResistMeasData.m_strConductanceUnit = tokens[4].Trim();
                m_ResistMeasData.m_fTempValue = tokens[5].Trim();
                m_ResistMeasData.m_strTempUnit = tokens[6].Trim() + tokens[7].Trim();
                m_ResistMeasData.m_fTempCoeffValue = tokens[8].Trim();
                m_ResistMeasData.m_strTempCoeffUnit = tokens[9].Trim();
                m_ResistMeasData.m_fTempRefValue = tokens[10].Trim();
                m_ResistMeasData.m_strTempRefUnit = tokens[11].Trim();
                m_ResistMeasData.m_fCellConstValue = tokens[12].Trim();
                m_ResistMeasData.m_strCellConstUnit = tokens[13].Trim();
                m_ResistMeasData.m_fStdFactorValue = tokens[14].Trim();
                m_ResistMeasData.m_strChannel = tokens[15].Trim();
                m_ResistMeasData.m_strStdNo = tokens[16].Trim();
                m_ResistMeasData.m_LastIndex = 16;
            }
        }

        /// <summary>
        /// Returns 15 for either AB sub-layout and 16 for the other layout.
        /// </summary>
        public int GetLastIndex()
        {
            return m_ResistMeasData.m_LastIndex;
        }
        #endregion
    }

    /// <summary>
    /// Its id, 262, is passed on to the base, where the AB layout uses it to pick the positions
    /// without a channel.
    /// </summary>
    public class ResistLogResponseData : ResistMeasRespData
    {
        public const int CH4_RESIST_LOG_RESPONSE_ID = 262;

        #region Constructors
        public ResistLogResponseData
        (
            String[] tokens,
            int id
        )
            //7 is the index for Mode information i.e. Company, ParamName, Model, Serial No,Revision No
            //UserID,Date,Time,  and so on - Acc to protocol
            : base(Parser.LogRecordTokens(tokens, (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB) ? 4 : 7), id)
        {
            // The AB header is four tokens and the other header seven, matching the width passed
            // to LogRecordTokens above.
            if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB)
            {
                if (tokens.Length < 4)
                {
                    errResponse = true;
                    for (int i = 0; i < tokens.Length; ++i)
                    {
                        errorWarning += " " + tokens[i];
                    }
                    return;
                }
                // Fields absent from the AB header are blanked instead of being left null.
                m_ResistMeasData.m_strCompany = "";
                m_ResistMeasData.m_strModel = tokens[0];
                m_ResistMeasData.m_strSerialNo = tokens[1];
                m_ResistMeasData.m_strRevision = "";
                m_ResistMeasData.m_strUserId = "";
                m_ResistMeasData.m_strDate = tokens[2];
                m_ResistMeasData.m_strTime = tokens[3];
            }
            else
            {
                if (tokens.Length < 7)
                {
                    errResponse = true;
                    for (int i = 0; i < tokens.Length; ++i)
                    {
                        errorWarning += " " + tokens[i];
                    }
                    return;
                }
                m_ResistMeasData.m_strCompany = tokens[0];
                m_ResistMeasData.m_strModel = tokens[1];
                m_ResistMeasData.m_strSerialNo = tokens[2];
                m_ResistMeasData.m_strRevision = tokens[3];
                m_ResistMeasData.m_strUserId = tokens[4];
                m_ResistMeasData.m_strDate = tokens[5];
                m_ResistMeasData.m_strTime = tokens[6];
            }
        }
        #endregion
    }

    /// <summary>
    /// Maps a TDS measurement line, with separate AB and non-AB positions.
    /// </summary>
    public class TDSMeasRespData : IResponseData
    {
        public const int TDS_MEAS_RESPONSE_ID = 247;
        public TDSMeasData m_TdsMeasData;

        #region Constructors
        public TDSMeasRespData(String[] tokens, int id)
            : base(id)
        {
            m_TdsMeasData = new TDSMeasData();
            if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB)
            {
                m_TdsMeasData.m_strMode = tokens[4].Trim();
                m_TdsMeasData.m_strSampleId = tokens[2].Trim();
                m_TdsMeasData.m_fTDSValue = tokens[5].Trim();
                m_TdsMeasData.m_strTDSUnit = tokens[6].Trim();
                m_TdsMeasData.m_fConductanceValue = tokens[7].Trim();
                m_TdsMeasData.m_strConductanceUnit = tokens[8].Trim();
                m_TdsMeasData.m_fTempValue = tokens[9].Trim();
                // Wraps the second temperature token in parentheses; "C" and "ATC" become
                // "C(ATC)".
                m_TdsMeasData.m_strTempUnit = tokens[10].Trim() + "(" + tokens[11].Trim() + ")";
                m_TdsMeasData.m_fTempCoeffValue = tokens[12].Trim();
                m_TdsMeasData.m_strTempCoeffUnit = tokens[13].Trim();
                m_TdsMeasData.m_fTempRefValue = tokens[14].Trim();
                m_TdsMeasData.m_strTempRefUnit = tokens[15].Trim();
                m_TdsMeasData.m_strChannel = tokens[3].Trim();
                m_TdsMeasData.m_fCellConstValue = tokens[16].Trim();
                m_TdsMeasData.m_strCellConstUnit = tokens[17].Trim();
                m_TdsMeasData.m_fStdFactorValue = tokens[18].Trim();
                m_TdsMeasData.m_strStdNo = tokens[18].Trim();
                // The AB layout reads up to token 18, so it needs 19 tokens.
                m_TdsMeasData.m_LastIndex = 18;
            }
            else
            {
                // The non-AB positions match the other non-AB measurement classes; 17 tokens are
                // needed.
                m_TdsMeasData.m_strSampleId = tokens[0].Trim();
                m_TdsMeasData.m_fTDSValue = tokens[1].Trim();
                m_TdsMeasData.m_strTDSUnit = tokens[2].Trim();
                m_TdsMeasData.m_fConductanceValue = tokens[3].Trim();
                m_TdsMeasData.m_strConductanceUnit = tokens[4].Trim();
                m_TdsMeasData.m_fTempValue = tokens[5].Trim();
                m_TdsMeasData.m_strTempUnit = tokens[6].Trim() + tokens[7].Trim();
                m_TdsMeasData.m_fTempCoeffValue = tokens[8].Trim();
                m_TdsMeasData.m_strTempCoeffUnit = tokens[9].Trim();
                m_TdsMeasData.m_fTempRefValue = tokens[10].Trim();
                m_TdsMeasData.m_strTempRefUnit = tokens[11].Trim();
                m_TdsMeasData.m_fCellConstValue = tokens[12].Trim();
                m_TdsMeasData.m_strCellConstUnit = tokens[13].Trim();
                m_TdsMeasData.m_fStdFactorValue = tokens[14].Trim();
                m_TdsMeasData.m_strChannel = tokens[15].Trim();
                m_TdsMeasData.m_strStdNo = tokens[16].Trim();
                m_TdsMeasData.m_LastIndex = 16;
            }
        }

        /// <summary>
        /// Returns 18 for AB lines and 16 otherwise.
        /// </summary>
        public int GetLastIndex()
        {
            return m_TdsMeasData.m_LastIndex;
        }
        #endregion

    }

    /// <summary>
    /// A TDS log record; the header handling is the same as in the conductivity and resistivity log
    /// classes.
    /// </summary>
    public class TDSLogResponseData : TDSMeasRespData
    {
        public const int CH4_TDS_LOG_RESPONSE_ID = 263;

        #region Constructors
        public TDSLogResponseData
        (
            String[] tokens,
            int id
        )
            //7 is the index for Mode information i.e. Company, ParamName, Model, Serial No,Revision No
            //UserID,Date,Time,  and so on - Acc to protocol
            : base(Parser.LogRecordTokens(tokens, (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB) ? 4 : 7), id)
        {
            // The model decides both the header width given to the base and which header fields
            // are read here.
            if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB)
            {
                if (tokens.Length < 4)
                {
                    errResponse = true;
                    for (int i = 0; i < tokens.Length; ++i)
                    {
                        errorWarning += " " + tokens[i];
                    }
                    return;
                }
                // Blank strings stand for the company, revision and user id that AB headers lack.
                m_TdsMeasData.m_strCompany = "";
                m_TdsMeasData.m_strModel = tokens[0];
                m_TdsMeasData.m_strSerialNo = tokens[1];
                m_TdsMeasData.m_strRevision = "";
                m_TdsMeasData.m_strUserId = "";
                m_TdsMeasData.m_strDate = tokens[2];
                m_TdsMeasData.m_strTime = tokens[3];
            }
            else
            {
                if (tokens.Length < 7)
                {
                    errResponse = true;
                    for (int i = 0; i < tokens.Length; ++i)
                    {
                        errorWarning += " " + tokens[i];
                    }
                    return;
                }
                m_TdsMeasData.m_strCompany = tokens[0];
                m_TdsMeasData.m_strModel = tokens[1];
                m_TdsMeasData.m_strSerialNo = tokens[2];
                m_TdsMeasData.m_strRevision = tokens[3];
                m_TdsMeasData.m_strUserId = tokens[4];
                m_TdsMeasData.m_strDate = tokens[5];
                m_TdsMeasData.m_strTime = tokens[6];
            }
        }
        #endregion
    }

    /// <summary>
    /// Maps a salinity measurement line, with separate AB and non-AB positions.
    /// </summary>
    public class SalMeasRespData : IResponseData
    {
        public const int SAL_MEAS_RESPONSE_ID = 248;
        public SalinityMeasData m_SalMeasData;

        #region Constructors
        public SalMeasRespData
        (
            String[] tokens,
            int id
        )
            : base(id)
        {
            m_SalMeasData = new SalinityMeasData();
            if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB)
            {
                // In the AB layout the sample id is at 2, the mode at 4 and the salinity value at
                // 5.
                m_SalMeasData.m_strMode = tokens[4].Trim();
                m_SalMeasData.m_strSampleId = tokens[2].Trim();
                m_SalMeasData.m_fSalinityValue = tokens[5].Trim();
                m_SalMeasData.m_strSalinityUnit = tokens[6].Trim();
                m_SalMeasData.m_fConductanceValue = tokens[7].Trim();
                m_SalMeasData.m_strConductanceUnit = tokens[8].Trim();
                m_SalMeasData.m_fTempValue = tokens[9].Trim();
                // Wraps the second temperature token in parentheses; "C" and "ATC" become
                // "C(ATC)".
                m_SalMeasData.m_strTempUnit = tokens[10].Trim() + "(" + tokens[11].Trim() + ")";
                // The AB salinity layout has no temperature-coefficient unit token. The reference
                // temperature is at 13–14, and every later field sits one index lower than in the
                // TDS AB layout. m_strTempCoeffUnit and the channel are never set here.
                m_SalMeasData.m_fTempCoeffValue = tokens[12].Trim();
                m_SalMeasData.m_fTempRefValue = tokens[13].Trim();
                m_SalMeasData.m_strTempRefUnit = tokens[14].Trim();
                m_SalMeasData.m_fCellConstValue = tokens[15].Trim();
                m_SalMeasData.m_strCellConstUnit = tokens[16].Trim();
                m_SalMeasData.m_fStdFactorValue = tokens[17].Trim();
                m_SalMeasData.m_strStdNo = tokens[17].Trim();
                // The AB layout reads up to token 17, so it needs 18 tokens.
                m_SalMeasData.m_LastIndex = 17;
            }
            else
            {
                // The other layout needs 17 tokens, from the sample id at 0 to the standard number
                // at 16.
                m_SalMeasData.m_strSampleId = tokens[0].Trim();
                m_SalMeasData.m_fSalinityValue = tokens[1].Trim();
                m_SalMeasData.m_strSalinityUnit = tokens[2].Trim();
                m_SalMeasData.m_fConductanceValue = tokens[3].Trim();
                m_SalMeasData.m_strConductanceUnit = tokens[4].Trim();
                m_SalMeasData.m_fTempValue = tokens[5].Trim();
                m_SalMeasData.m_strTempUnit = tokens[6].Trim() + tokens[7].Trim();
                m_SalMeasData.m_fTempCoeffValue = tokens[8].Trim();
                m_SalMeasData.m_strTempCoeffUnit = tokens[9].Trim();
                m_SalMeasData.m_fTempRefValue = tokens[10].Trim();
                m_SalMeasData.m_strTempRefUnit = tokens[11].Trim();
                m_SalMeasData.m_fCellConstValue = tokens[12].Trim();
                m_SalMeasData.m_strCellConstUnit = tokens[13].Trim();
                m_SalMeasData.m_fStdFactorValue = tokens[14].Trim();
                m_SalMeasData.m_strChannel = tokens[15].Trim();
                m_SalMeasData.m_strStdNo = tokens[16].Trim();
                m_SalMeasData.m_LastIndex = 16;
            }
        }

        /// <summary>
        /// Returns 17 for AB lines and 16 otherwise.
        /// </summary>
        public int GetLastIndex()
        {
            return m_SalMeasData.m_LastIndex;
        }
        #endregion
    }

    /// <summary>
    /// A salinity log record. The header is four tokens on AB meters and seven on others.
    /// </summary>
    public class SalLogResponseData : SalMeasRespData
    {
        public const int CH4_SAL_LOG_RESPONSE_ID = 264;

        #region Constructors
        public SalLogResponseData
        (
            String[] tokens,
            int id
        )
            //7 is the index for Mode information i.e. Company, ParamName, Model, Serial No,Revision No
            //UserID,Date,Time,  and so on - Acc to protocol
            : base(Parser.LogRecordTokens(tokens, (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB) ? 4 : 7), id)
        {
            // The model is checked again here, in line with the width already given to
            // LogRecordTokens.
            if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB)
            {
                if (tokens.Length < 4)
                {
                    errResponse = true;
                    for (int i = 0; i < tokens.Length; ++i)
                    {
                        errorWarning += " " + tokens[i];
                    }
                    return;
                }
                // Blank strings stand for the company, revision and user id that AB headers lack.
                m_SalMeasData.m_strCompany = "";
                m_SalMeasData.m_strModel = tokens[0];
                m_SalMeasData.m_strSerialNo = tokens[1];
                m_SalMeasData.m_strRevision = "";
                m_SalMeasData.m_strUserId = "";
                m_SalMeasData.m_strDate = tokens[2];
                m_SalMeasData.m_strTime = tokens[3];
            }
            else
            {
                if (tokens.Length < 7)
                {
                    errResponse = true;
                    for (int i = 0; i < tokens.Length; ++i)
                    {
                        errorWarning += " " + tokens[i];
                    }
                    return;
                }
                m_SalMeasData.m_strCompany = tokens[0];
                m_SalMeasData.m_strModel = tokens[1];
                m_SalMeasData.m_strSerialNo = tokens[2];
                m_SalMeasData.m_strRevision = tokens[3];
                m_SalMeasData.m_strUserId = tokens[4];
                m_SalMeasData.m_strDate = tokens[5];
                m_SalMeasData.m_strTime = tokens[6];
            }
        }
        #endregion
    }

    /// <summary>
    /// Holds the channel, the parameter and a list of response records across one request and its
    /// reply.
    /// </summary>
    public class LogCommand : ILogCommand
    {
        public const int LOG_COMMAND_ID = 538;

        #region Constructors
        /// <summary>
        /// The response list is created only here, so every call to ParseResponse on this object
        /// adds to the same list.
        /// </summary>
        internal LogCommand()
            : base(LogCommand.LOG_COMMAND_ID)
        {
            m_RespList = new List<IResponseData>();
        }
        #endregion

        #region Abstract Methods
        /// <summary>
        /// The overload without arguments returns an empty string; a GETLOG request is built only
        /// by the overload that takes arguments.
        /// </summary>
        public override String GetCommandString()
        {
            return "";
        }

        /// <summary>
        /// Needs at least two arguments: a channel such as "CH4" and a parameter such as "COND".
        /// Both are stored for ParseResponse. The request text is "GETLOG\r" whatever they are.
        /// </summary>
        public override String GetCommandString(String[] arguments)
        {
            channel = arguments[0];
            parameter = arguments[1];
            String strCmd = "GETLOG\r";
            return strCmd;
        }

        /// <summary>
        /// Splits the reply on '\n' and builds one record per line, with the type and id fixed by
        /// the stored channel and parameter. If that pair matches no branch, nothing is added. The
        /// list is not cleared, so a second call returns earlier records as well.
        /// </summary>
        public override List<IResponseData> ParseResponse(String message)
        {
            //"CH1   pH                         09:10  24-SEP-15> CH2   pH                         09:10  24-SEP-15> CH3   DO     5.85 mg/L    14:25  24-SEP-15> CH4   Cond    981.67 uS/cm at  25.00 C    14:25  24-SEP-15>"
            String strLine;
            int iIndex = 0;
            int iPrevIndex = 0;
            int j = 0;
            String[] tokens;
            String trimMsg = message;
            // j is reset to 0 in every pass, so the loop runs while at least two characters
            // remain. For "ab\r\ncd" the first pass yields "ab\r" and leaves "cd", and the second
            // pass yields "cd" and leaves "".
            while (j < trimMsg.Length - 1)
            {
                // Drops leading spaces, line breaks and '>' prompt characters, so blank lines and
                // prompts between records never reach the tokenizer.
                trimMsg = trimMsg.TrimStart(new char[] { ' ', '\r', '\n', '>' });
                // iPrevIndex is 0 at this point in every pass, so the search always starts at the
                // front of what remains.
                iIndex = trimMsg.IndexOf('\n', iPrevIndex);
                if (iIndex == -1)
                {
                    // With no newline left, the whole remainder is taken as the last line.
                    iIndex = trimMsg.Length;
                }
                // Since the start is 0, the length iIndex takes the text up to but not including
                // '\n'; a '\r' just before it stays in strLine.
                strLine = trimMsg.Substring(iPrevIndex, iIndex);
                // When a newline was found, the cut is made one character past it.
                if (iIndex == trimMsg.Length)
                    iPrevIndex = iIndex;
                else
                    iPrevIndex = iIndex + 1;

                // j is where the next line starts in what is left of the message, which is its
                // front, as each line is cut off below; the loop goes on while text is left.
                j = 0;
                // The text consumed by this line, including its newline, is removed so that the
                // next pass starts at the following line.
                if (iPrevIndex >= trimMsg.Length)
                {
                    trimMsg = "";
                }
                else
                {
                    trimMsg = trimMsg.Substring(iPrevIndex);
                }
                iPrevIndex = 0;
                // An unset channel throws NullReferenceException here. The strings must match
                // exactly, for example "CH1" rather than "ch1".
                if (channel.CompareTo("CH1") == 0)
                {
                    if (parameter.CompareTo("pH") == 0)//pH
                    {
                        // Each branch tokenizes the line the same way; only the record class and
                        // id differ.
                        tokens = Parser.ParseMessage(strLine);
                        // The record ids are fixed per channel and parameter. Callers tell
                        // channels apart by these ids, because pH, mV and ION share a record
                        // type across CH1 and CH2.
                        m_RespList.Add(new pHLogResponseData(tokens, pHLogResponseData.CH1_pH_LOG_RESPONSE_ID));
                    }
                    else if (parameter.CompareTo("mV") == 0)
                    {
                        tokens = Parser.ParseMessage(strLine);
                        m_RespList.Add(new mVLogResponseData(tokens, mVLogResponseData.CH1_mV_LOG_RESPONSE_ID));
                    }
                    else if (parameter.CompareTo("ION") == 0)
                    {
                        tokens = Parser.ParseMessage(strLine);
                        m_RespList.Add(new IonLogResponseData(tokens, IonLogResponseData.CH1_ION_LOG_RESPONSE_ID));
                    }
                }
                else if (channel.CompareTo("CH2") == 0)
                {
                    if (parameter.CompareTo("pH") == 0)//pH
                    {
                        tokens = Parser.ParseMessage(strLine);
                        m_RespList.Add(new pHLogResponseData(tokens, pHLogResponseData.CH2_pH_LOG_RESPONSE_ID));
                    }
                    else if (parameter.CompareTo("mV") == 0)
                    {
                        tokens = Parser.ParseMessage(strLine);
                        m_RespList.Add(new mVLogResponseData(tokens, mVLogResponseData.CH2_mV_LOG_RESPONSE_ID));
                    }
                    else if (parameter.CompareTo("ION") == 0)
                    {
                        tokens = Parser.ParseMessage(strLine);
                        m_RespList.Add(new IonLogResponseData(tokens, IonLogResponseData.CH2_ION_LOG_RESPONSE_ID));
                    }
                }
                else if (channel.CompareTo("CH3") == 0)
                {
                    // CH3 accepts the parameters DO, BOD, OUR and SOUR.
                    if (parameter.CompareTo("DO") == 0)//DO
                    {
                        tokens = Parser.ParseMessage(strLine);
                        m_RespList.Add(new DOLogResponseData(tokens, DOLogResponseData.CH3_DO_LOG_RESPONSE_ID));
                    }
                    else if (parameter.CompareTo("BOD") == 0)
                    {
                        tokens = Parser.ParseMessage(strLine);
                        m_RespList.Add(new BODLogResponseData(tokens, BODLogResponseData.CH3_BOD_LOG_RESPONSE_ID));
                    }
                    else if (parameter.CompareTo("OUR") == 0)
                    {
                        tokens = Parser.ParseMessage(strLine);
                        m_RespList.Add(new OURLogResponseData(tokens, OURLogResponseData.CH3_OUR_LOG_RESPONSE_ID));
                    }
                    else if (parameter.CompareTo("SOUR") == 0)
                    {
                        tokens = Parser.ParseMessage(strLine);
                        m_RespList.Add(new SOURLogResponseData(tokens, SOURLogResponseData.CH3_SOUR_LOG_RESPONSE_ID));
                    }
                }
                else if (channel.CompareTo("CH4") == 0)
                {
                    // CH4 matches the literal strings COND, RES, SAL and TDS, not the names of the
                    // numeric constants below.
                    if (parameter.CompareTo("COND") == 0)
                    {
                        tokens = Parser.ParseMessage(strLine);
                        m_RespList.Add(new CondLogResponseData(tokens, CondLogResponseData.CH4_COND_LOG_RESPONSE_ID));
                    }
                    else if (parameter.CompareTo("RES") == 0)
                    {
                        tokens = Parser.ParseMessage(strLine);
                        m_RespList.Add(new ResistLogResponseData(tokens, ResistLogResponseData.CH4_RESIST_LOG_RESPONSE_ID));
                    }
                    else if (parameter.CompareTo("SAL") == 0)
                    {
                        tokens = Parser.ParseMessage(strLine);
                        m_RespList.Add(new SalLogResponseData(tokens, SalLogResponseData.CH4_SAL_LOG_RESPONSE_ID));
                    }
                    else if (parameter.CompareTo("TDS") == 0)
                    {
                        tokens = Parser.ParseMessage(strLine);
                        m_RespList.Add(new TDSLogResponseData(tokens, TDSLogResponseData.CH4_TDS_LOG_RESPONSE_ID));
                    }
                }
            }
            // The returned object is the list this command holds, not a copy.
            return m_RespList;
        }
        #endregion

        /// <summary>
        /// Set only by GetCommandString(String[]); both stay null until that call.
        /// </summary>
        private String channel;
        private String parameter;
        /// <summary>
        /// Parameter codes numbered 1 to 11; ParseResponse matches parameter strings, not these
        /// numbers.
        /// </summary>
        public const int PH = 1;
        public const int MV = 2;
        public const int ION = 3;
        public const int DO = 4;
        public const int BOD = 5;
        public const int OUR = 6;
        public const int SOUR = 7;
        public const int CONDUCTIVITY = 8;
        public const int RESISTIVITY = 9;
        public const int TDS = 10;
        public const int SALINITY = 11;
        /// <summary>
        /// Unlike the parameter codes, these are instance fields, so each LogCommand has its own
        /// writable copy.
        /// </summary>
        public int CH1 = 1;
        public int CH2 = 2;
        public int CH3 = 3;
        public int CH4 = 4;
    }

    /// <summary>
    /// Describes a signed-in or anonymous user through public fields and three flags.
    /// </summary>
    public class UserInfo
    {
        /// <summary>
        /// A new user has every flag false, and the name and id are null.
        /// </summary>
        public UserInfo()
        {
            IsAdminUser = false;
            isAnonymousUser = false;
            IsNewUser = false;
        }

        /// <summary>
        /// Builds a new object on each read, so a caller changing one instance leaves later ones
        /// unchanged.
        /// </summary>
        public static UserInfo AnonymousUser
        {
            get
            {
                UserInfo anonUser = new UserInfo();
                anonUser.UserName = "Anonymous User";
                // Every instance returned by this property carries this same fixed id string.
                anonUser.UserId = "62d7c9ec-33eb-4b35-a34c-3f0468a09c6b";
                anonUser.isAnonymousUser = true;
                return anonUser;
            }
        }

        /// <summary>
        /// Private and written only in AnonymousUser, so IsAnonymousUser is true only for objects
        /// that property builds.
        /// </summary>
        private bool isAnonymousUser;
        public bool IsAnonymousUser
        {
            get { return isAnonymousUser; }
        }

        public string UserName;

        public string UserId;

        public bool IsAdminUser;

        public bool IsNewUser;
    }

    /// <summary>
    /// Carries one error code to event handlers.
    /// </summary>
    public class ErrorEventArgs : System.EventArgs
    {
        /// <summary>
        /// Only NONE has an explicit value. The rest follow implicitly as 1 to 4, so inserting a
        /// member renumbers every member after it.
        /// </summary>
        public enum ErrorCode
        {
            NONE = 0,
            DATA_NOT_AVAILABLE_ERROR,
            METER_DISCONNECTED,
            /// <summary>
            /// A connected meter stopped answering.
            /// </summary>
            ERR_COMM_FAIL,
            /// <summary>
            /// The port could not be opened or written.
            /// </summary>
            ERR_INTERNAL,
        }

        /// <summary>
        /// A new instance reports NONE, because an enum field defaults to 0.
        /// </summary>
        public ErrorCode Error
        {
            get;
            set;
        }
    }

}
