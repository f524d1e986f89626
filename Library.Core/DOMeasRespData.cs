/*
 * Maps a tokenized DO measurement reply onto a new DOMeasData by fixed token positions, trimming
 * each token. DOLogResponseData passes the tokens returned by Parser.LogRecordTokens through this
 * constructor, and GetLastIndex returns the fixed last position, 21.
 */
using System;

namespace Library.Core
{
	public class DOMeasRespData : IResponseData
	{
		public const int DO_MEAS_RESPONSE_ID = 241;

		public DOMeasData m_DOMeasData;

		public DOMeasRespData(string[] tokens, int id)
			: base(id)
		{
			m_DOMeasData = new DOMeasData();
			m_DOMeasData.m_strMode = tokens[4].Trim();
			m_DOMeasData.m_strSampleId = tokens[2].Trim();
			m_DOMeasData.m_fConcentrationValue = tokens[5].Trim();
			m_DOMeasData.m_strConcentrationUnit = tokens[6].Trim();
			// Concentration, saturation and current all take the same pair, tokens[5] and
			// tokens[6]. The tokens at positions 0, 1, 3, 7 and 8 are never read.
			m_DOMeasData.m_strSaturationValue = tokens[5].Trim();
			m_DOMeasData.m_strSaturationUnit = tokens[6].Trim();
			m_DOMeasData.m_fCurrentValue = tokens[5].Trim();
			m_DOMeasData.m_strCurrentUnit = tokens[6].Trim();
			m_DOMeasData.m_fTempValue = tokens[11].Trim();
			// The temperature unit puts tokens[13] in parentheses after tokens[12], so "a" and "b"
			// give "a(b)". The reply needs at least 22 tokens.
			m_DOMeasData.m_strTempUnit = tokens[12].Trim() + "(" + tokens[13].Trim() + ")";
			m_DOMeasData.m_fPressureValue = tokens[9].Trim();
			m_DOMeasData.m_strPressureUnit = tokens[10].Trim();
			m_DOMeasData.m_BarofPressureValue = tokens[14].Trim();
			m_DOMeasData.m_BarostrPressureUnit = tokens[15].Trim();
			m_DOMeasData.m_fSalinityValue = tokens[16].Trim();
			m_DOMeasData.m_strSalinityUnit = tokens[17].Trim();
			m_DOMeasData.m_strSlopeValue = tokens[18].Trim();
			m_DOMeasData.m_strSlopeUnitUnit = tokens[19].Trim();
			m_DOMeasData.m_strChannel = tokens[20].Trim();
			m_DOMeasData.m_strStdNo = tokens[21].Trim();
			m_DOMeasData.m_LastIndex = 21;
		}

		public int GetLastIndex()
		{
			return m_DOMeasData.m_LastIndex;
		}
	}
}
