/*
 * Maps a tokenized ion measurement reply onto a new IonMeasData, using one of two fixed layouts
 * chosen by the meter model in GlobalData.MeterInfo at construction. IonLogResponseData passes the
 * tokens returned by Parser.LogRecordTokens through this constructor, and GetLastIndex returns 14
 * or 10 depending on the layout.
 */
using System;

namespace Library.Core
{
	public class IonMeasRespData : IResponseData
	{
		public const int CH1_ION_MEAS_RESPONSE_ID = 239;

		public const int CH2_ION_MEAS_RESPONSE_ID = 240;

		public IonMeasData m_IonMeasData;

		public IonMeasRespData(string[] tokens, int id)
			: base(id)
		{
			m_IonMeasData = new IonMeasData();
			if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB)
			{
				m_IonMeasData.m_strMode = tokens[4].Trim();
				m_IonMeasData.m_strSampleId = tokens[2].Trim();
				m_IonMeasData.m_fIonValue = tokens[5].Trim();
				m_IonMeasData.m_strIonUnit = tokens[6].Trim();
				m_IonMeasData.m_fmVValue = tokens[7].Trim();
				m_IonMeasData.m_strmVUnit = tokens[8].Trim();
				m_IonMeasData.m_fTempValue = tokens[9].Trim();
				m_IonMeasData.m_strTempUnit = tokens[10].Trim() + "(" + tokens[11].Trim() + ")";
				// Contains is a case-sensitive substring test. With tokens[12] "95" and tokens[13]
				// "NA" the slope is "95", while tokens[13] "X" gives "95X". This layout needs at
				// least 15 tokens.
				if (tokens[13].Trim().Contains("NA"))
				{
					m_IonMeasData.m_strSlope = tokens[12].Trim();
				}
				else
				{
					m_IonMeasData.m_strSlope = tokens[12].Trim() + tokens[13].Trim();
				}
				m_IonMeasData.m_strStdNo = tokens[14].Trim();
				m_IonMeasData.m_LastIndex = 14;
			}
			else
			{
				// For other models the reply needs at least 11 tokens. Mode and mV unit both take
				// tokens[4], and the temperature unit joins tokens[6] and tokens[7] with no
				// separator.
				m_IonMeasData.m_strMode = tokens[4].Trim();
				m_IonMeasData.m_strSampleId = tokens[0].Trim();
				m_IonMeasData.m_fIonValue = tokens[1].Trim();
				m_IonMeasData.m_strIonUnit = tokens[2].Trim();
				m_IonMeasData.m_fmVValue = tokens[3].Trim();
				m_IonMeasData.m_strmVUnit = tokens[4].Trim();
				m_IonMeasData.m_fTempValue = tokens[5].Trim();
				m_IonMeasData.m_strTempUnit = tokens[6].Trim() + tokens[7].Trim();
				m_IonMeasData.m_strSlope = tokens[8].Trim();
				m_IonMeasData.m_strChannel = tokens[9].Trim();
				m_IonMeasData.m_strStdNo = tokens[10].Trim();
				m_IonMeasData.m_LastIndex = 10;
			}
		}

		public int GetLastIndex()
		{
			return m_IonMeasData.m_LastIndex;
		}
	}
}
