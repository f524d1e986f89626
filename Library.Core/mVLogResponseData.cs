namespace Library.Core
{
	/// <summary>
	/// Parses an mV log entry. For model 2, the header is model, serial, date and time; company,
	/// revision and user are left empty.
	/// </summary>
	public class mVLogResponseData : mVMeasRespData
	{
		public const int CH1_mV_LOG_RESPONSE_ID = 253;

		public const int CH2_mV_LOG_RESPONSE_ID = 254;

		public mVLogResponseData(string[] tokens, int id)
			: base(Parser.LogRecordTokens(tokens, (GlobalData.MeterInfo.GetMeterModel() != DeviceData.AB) ? 7 : 4), id)
		{
			if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB)
			{
				// This check runs after the base constructor has parsed the sub-array, or empty
				// tokens for a short reply. When it fails, errResponse is set, errorWarning gets
				// the raw tokens, and the header stays unset.
				if (tokens.Length < 4)
				{
					errResponse = true;
					for (int i = 0; i < tokens.Length; i++)
					{
						errorWarning = errorWarning + " " + tokens[i];
					}
					return;
				}
				m_mVMeasData.m_strCompany = "";
				m_mVMeasData.m_strModel = tokens[0];
				m_mVMeasData.m_strSerialNo = tokens[1];
				m_mVMeasData.m_strRevision = "";
				m_mVMeasData.m_strUserId = "";
				m_mVMeasData.m_strDate = tokens[2];
				m_mVMeasData.m_strTime = tokens[3];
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
				m_mVMeasData.m_strCompany = tokens[0];
				m_mVMeasData.m_strModel = tokens[1];
				m_mVMeasData.m_strSerialNo = tokens[2];
				m_mVMeasData.m_strRevision = tokens[3];
				m_mVMeasData.m_strUserId = tokens[4];
				m_mVMeasData.m_strDate = tokens[5];
				m_mVMeasData.m_strTime = tokens[6];
			}
		}
	}
}
