namespace Library.Core
{
	/// <summary>
	/// Parses an ion log entry. The header layout matches mVLogResponseData, with 4 header tokens
	/// for model 2 and 7 for other models.
	/// </summary>
	public class IonLogResponseData : IonMeasRespData
	{
		public const int CH1_ION_LOG_RESPONSE_ID = 255;

		public const int CH2_ION_LOG_RESPONSE_ID = 256;

		public IonLogResponseData(string[] tokens, int id)
			: base(Parser.LogRecordTokens(tokens, (GlobalData.MeterInfo.GetMeterModel() != DeviceData.AB) ? 7 : 4), id)
		{
			// The base constructor has already run, on empty tokens for a reply shorter than the
			// header. Such a reply leaves the header unset and records the raw tokens in
			// errorWarning.
			if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB)
			{
				if (tokens.Length < 4)
				{
					errResponse = true;
					for (int i = 0; i < tokens.Length; i++)
					{
						errorWarning = errorWarning + " " + tokens[i];
					}
					return;
				}
				m_IonMeasData.m_strCompany = "";
				m_IonMeasData.m_strModel = tokens[0];
				m_IonMeasData.m_strSerialNo = tokens[1];
				m_IonMeasData.m_strRevision = "";
				m_IonMeasData.m_strUserId = "";
				m_IonMeasData.m_strDate = tokens[2];
				m_IonMeasData.m_strTime = tokens[3];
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
				m_IonMeasData.m_strCompany = tokens[0];
				m_IonMeasData.m_strModel = tokens[1];
				m_IonMeasData.m_strSerialNo = tokens[2];
				m_IonMeasData.m_strRevision = tokens[3];
				m_IonMeasData.m_strUserId = tokens[4];
				m_IonMeasData.m_strDate = tokens[5];
				m_IonMeasData.m_strTime = tokens[6];
			}
		}
	}
}
