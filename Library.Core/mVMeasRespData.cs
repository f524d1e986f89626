/*
 * Maps a tokenized mV measurement reply onto a new mVMeasData. The meter model in
 * GlobalData.MeterInfo picks the layout. For DeviceData.AB, the token at tokens[4] then chooses
 * between a layout without an offset and one with an offset pair. mVLogResponseData passes the
 * tokens returned by Parser.LogRecordTokens through this constructor, and GetLastIndex returns the
 * position stored by whichever branch ran.
 */
using System;

namespace Library.Core
{
	public class mVMeasRespData : IResponseData
	{
		public const int CH1_mV_MEAS_RESPONSE_ID = 237;

		public const int CH2_mV_MEAS_RESPONSE_ID = 238;

		public mVMeasData m_mVMeasData;

		public mVMeasRespData(string[] tokens, int id)
			: base(id)
		{
			m_mVMeasData = new mVMeasData();
			if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB)
			{
				m_mVMeasData.m_strSampleId = "N.A";
				// The comparison is untrimmed and case-sensitive, so only exactly "MV" takes this
				// branch. It sets a fixed offset of 0.0 mV and stores last position 9; any other
				// token takes the offset layout, which ends at 11.
				if (tokens[4] == "MV")
				{
					m_mVMeasData.m_strMode = tokens[4].Trim();
					m_mVMeasData.m_fmVValue = tokens[5].Trim();
					m_mVMeasData.m_strmVUnit = tokens[6].Trim();
					m_mVMeasData.m_fTempValue = tokens[7].Trim();
					m_mVMeasData.m_strTempUnit = tokens[8].Trim() + "(" + tokens[9].Trim() + ")";
					m_mVMeasData.m_fOffsetValue = "0.0";
					m_mVMeasData.m_strOffsetUnit = "mV";
					m_mVMeasData.m_LastIndex = 9;
				}
				else
				{
					m_mVMeasData.m_strMode = tokens[4].Trim();
					m_mVMeasData.m_fmVValue = tokens[5].Trim();
					m_mVMeasData.m_strmVUnit = tokens[6].Trim();
					m_mVMeasData.m_fOffsetValue = tokens[7].Trim();
					m_mVMeasData.m_strOffsetUnit = tokens[8].Trim();
					m_mVMeasData.m_fTempValue = tokens[9].Trim();
					m_mVMeasData.m_strTempUnit = tokens[10].Trim() + "(" + tokens[11].Trim() + ")";
					m_mVMeasData.m_LastIndex = 11;
				}
			}
			else
			{
				m_mVMeasData.m_strSampleId = tokens[0].Trim();
				m_mVMeasData.m_fmVValue = tokens[1].Trim();
				m_mVMeasData.m_strmVUnit = tokens[2].Trim();
				m_mVMeasData.m_fOffsetValue = tokens[3].Trim();
				m_mVMeasData.m_strOffsetUnit = tokens[4].Trim();
				m_mVMeasData.m_fTempValue = tokens[5].Trim();
				m_mVMeasData.m_strTempUnit = tokens[6].Trim() + tokens[7].Trim();
				m_mVMeasData.m_strChannel = tokens[8].Trim();
				// The last position depends on length: 9 tokens give 8, and 12 tokens give 9.
				if (tokens.Length > 9)
				{
					tokens[9].Trim();
					m_mVMeasData.m_LastIndex = 9;
				}
				else
				{
					m_mVMeasData.m_LastIndex = 8;
				}
			}
		}

		public int GetLastIndex()
		{
			return m_mVMeasData.m_LastIndex;
		}
	}
}
