/*
 * Maps a tokenized OUR measurement reply onto a new OURMeasData by fixed token positions, trimming
 * each token. OURLogResponseData passes the tokens returned by Parser.LogRecordTokens through this
 * constructor, and GetLastIndex returns the fixed last position, 13.
 */
using System;

namespace Library.Core
{
	public class OURMeasRespData : IResponseData
	{
		public const int OUR_MEAS_RESPONSE_ID = 243;

		public OURMeasData m_OURMeasData;

		public OURMeasRespData(string[] tokens, int id)
			: base(id)
		{
			m_OURMeasData = new OURMeasData();
			m_OURMeasData.m_strMode = tokens[4].Trim();
			m_OURMeasData.m_strSampleId = tokens[0].Trim();
			m_OURMeasData.m_fConcentrationValue = tokens[1].Trim();
			m_OURMeasData.m_strConcentrationUnit = tokens[2].Trim();
			m_OURMeasData.m_fCurrentValue = tokens[3].Trim();
			m_OURMeasData.m_strCurrentUnit = tokens[4].Trim();
			m_OURMeasData.m_fTempValue = tokens[5].Trim();
			// Joins tokens[6] and tokens[7] with no separator, so "a" and "b" give "ab". At least
			// 14 tokens are needed, or indexing throws.
			m_OURMeasData.m_strTempUnit = tokens[6].Trim() + tokens[7].Trim();
			m_OURMeasData.m_fPressureValue = tokens[8].Trim();
			m_OURMeasData.m_strPressureUnit = tokens[9].Trim();
			m_OURMeasData.m_fSalinityValue = tokens[10].Trim();
			m_OURMeasData.m_strSalinityUnit = tokens[11].Trim();
			m_OURMeasData.m_strChannel = tokens[12].Trim();
			m_OURMeasData.m_strStdNo = tokens[13].Trim();
			m_OURMeasData.m_LastIndex = 13;
		}

		public int GetLastIndex()
		{
			return m_OURMeasData.m_LastIndex;
		}
	}
}
