/*
 * Maps a tokenized BOD measurement reply onto a new BODMeasData by fixed token positions, trimming
 * each token. BODLogResponseData passes the tokens returned by Parser.LogRecordTokens through this
 * constructor, and GetLastIndex returns the fixed last position, 13.
 */
using System;

namespace Library.Core
{
	public class BODMeasRespData : IResponseData
	{
		public const int BOD_MEAS_RESPONSE_ID = 242;

		public BODMeasData m_BODMeasData;

		public BODMeasRespData(string[] tokens, int id)
			: base(id)
		{
			m_BODMeasData = new BODMeasData();
			// The reply needs at least 14 tokens because tokens[13] is read; fewer throw
			// IndexOutOfRangeException. Mode and current unit both take tokens[4].
			m_BODMeasData.m_strMode = tokens[4].Trim();
			m_BODMeasData.m_strSampleId = tokens[0].Trim();
			m_BODMeasData.m_fConcentrationValue = tokens[1].Trim();
			m_BODMeasData.m_strConcentrationUnit = tokens[2].Trim();
			m_BODMeasData.m_fCurrentValue = tokens[3].Trim();
			m_BODMeasData.m_strCurrentUnit = tokens[4].Trim();
			m_BODMeasData.m_fTempValue = tokens[5].Trim();
			m_BODMeasData.m_strTempUnit = tokens[6].Trim() + tokens[7].Trim();
			m_BODMeasData.m_fPressureValue = tokens[8].Trim();
			m_BODMeasData.m_strPressureUnit = tokens[9].Trim();
			m_BODMeasData.m_fSalinityValue = tokens[10].Trim();
			m_BODMeasData.m_strSalinityUnit = tokens[11].Trim();
			m_BODMeasData.m_strChannel = tokens[12].Trim();
			m_BODMeasData.m_strStdNo = tokens[13].Trim();
			m_BODMeasData.m_LastIndex = 13;
		}

		public int GetLastIndex()
		{
			return m_BODMeasData.m_LastIndex;
		}
	}
}
