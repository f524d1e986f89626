namespace Library.Core
{
	/// <summary>
	/// Always takes the first 7 tokens as the log header, whatever the meter model, and passes the
	/// rest to DOMeasRespData.
	/// </summary>
	public class DOLogResponseData : DOMeasRespData
	{
		public const int CH3_DO_LOG_RESPONSE_ID = 257;

		public DOLogResponseData(string[] tokens, int id)
			: base(Parser.LogRecordTokens(tokens, 7), id)
		{
			// The base constructor has already run, on empty tokens for a short reply. A short reply
			// sets errResponse and records the raw tokens in errorWarning.
			if (tokens.Length < 7)
			{
				errResponse = true;
				for (int i = 0; i < tokens.Length; i++)
				{
					errorWarning = errorWarning + " " + tokens[i];
				}
			}
			else
			{
				m_DOMeasData.m_strCompany = tokens[0];
				m_DOMeasData.m_strModel = tokens[1];
				m_DOMeasData.m_strSerialNo = tokens[2];
				m_DOMeasData.m_strRevision = tokens[3];
				m_DOMeasData.m_strUserId = tokens[4];
				m_DOMeasData.m_strDate = tokens[5];
				m_DOMeasData.m_strTime = tokens[6];
			}
		}
	}
}
