namespace Library.Core
{
	/// <summary>
	/// Parses a stored pH log entry. The header is the first 4 tokens for model 2 and the first 7
	/// for other models; the rest goes to the base parser.
	/// </summary>
	public class pHLogResponseData : pHMeasRespData
	{
		public const int CH1_pH_LOG_RESPONSE_ID = 251;

		public const int CH2_pH_LOG_RESPONSE_ID = 252;

		public pHLogResponseData(string[] tokens, int id)
			: base(Parser.LogRecordTokens(tokens, (GlobalData.MeterInfo.GetMeterModel() != DeviceData.AB) ? 7 : 4, 6), id)
		{
			// The base constructor has already run, on empty tokens when the reply is shorter than
			// the header, so a short reply reaches the length check below. The model 2 header
			// reads up to tokens[5].
			if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB)
			{
				if (tokens.Length < 6)
				{
					// On a short reply, the raw tokens are joined with spaces into errorWarning
					// and no header fields are set.
					errResponse = true;
					for (int i = 0; i < tokens.Length; i++)
					{
						errorWarning = errorWarning + " " + tokens[i];
					}
					return;
				}
				m_pHMeasData.m_strCompany = "";
				m_pHMeasData.m_strModel = tokens[0];
				m_pHMeasData.m_strSerialNo = tokens[1];
				m_pHMeasData.m_strRevision = tokens[2];
				m_pHMeasData.m_strUserId = "";
				m_pHMeasData.m_strDate = tokens[4];
				m_pHMeasData.m_strTime = tokens[5];
			}
			else
			{
				if (tokens.Length < 7)
				{
					errResponse = true;
					for (int j = 0; j < tokens.Length; j++)
					{
						errorWarning = errorWarning + " " + tokens[j];
					}
					return;
				}
				m_pHMeasData.m_strCompany = tokens[0];
				m_pHMeasData.m_strModel = tokens[1];
				m_pHMeasData.m_strSerialNo = tokens[2];
				m_pHMeasData.m_strRevision = tokens[3];
				m_pHMeasData.m_strUserId = tokens[4];
				m_pHMeasData.m_strDate = tokens[5];
				m_pHMeasData.m_strTime = tokens[6];
			}
		}
	}
}
