/*
 * Maps a tokenized pH-meter reply onto a new pHMeasData. The meter model in GlobalData.MeterInfo
 * picks one of three layouts: DeviceData.AB, DeviceData.A450, or any other model. For
 * DeviceData.AB, the trimmed mode text at tokens[4] picks the field set, and the reply id
 * separates live pH replies from log pH replies. For DeviceData.A450, the id decides whether an
 * offset pair is read. pHLogResponseData passes its Parser.LogRecordTokens result and its log id
 * through this constructor, and GetLastIndex returns the m_LastIndex the branch stored.
 */
using System;

namespace Library.Core
{
	public class pHMeasRespData : IResponseData
	{
		public const int CH1_pH_MEAS_RESPONSE_ID = 235;

		public const int CH2_pH_MEAS_RESPONSE_ID = 236;

		public pHMeasData m_pHMeasData;

		public pHMeasRespData(string[] tokens, int id)
			: base(id)
		{
			m_pHMeasData = new pHMeasData();
			if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB)
			{
				// Sample id and mode are read before the mode dispatch. A mode that matches none
				// of the branches below leaves only these two fields set and m_LastIndex
				// unassigned by this constructor.
				m_pHMeasData.m_strSampleId = tokens[2].Trim();
				m_pHMeasData.m_strMode = tokens[4].Trim();
				// Mode comparisons are exact and case-sensitive; only pH accepts two spellings,
				// "pH" and "PH".
				if (m_pHMeasData.m_strMode == "pH" || m_pHMeasData.m_strMode == "PH")
				{
					// A log reply carries an extra standard-number field at tokens[16], so its last
					// index is one higher than the live reply (15 rather than 14).
					if (id == pHLogResponseData.CH1_pH_LOG_RESPONSE_ID || id == pHLogResponseData.CH2_pH_LOG_RESPONSE_ID)
					{
						m_pHMeasData.m_fpHValue = tokens[5].Trim();
						m_pHMeasData.m_strpHUnit = tokens[6].Trim();
						m_pHMeasData.m_fmVValue = tokens[7].Trim();
						m_pHMeasData.m_strmVUnit = tokens[8].Trim();
						m_pHMeasData.m_fTempValue = tokens[9].Trim();
						m_pHMeasData.m_strTempUnit = tokens[10].Trim() + "(" + tokens[11].Trim() + ")";
						// The slope joins tokens[12] and tokens[13] with no separator, so "95" and
						// "X" give "95X". tokens[14] and tokens[15] are not read.
						m_pHMeasData.m_strSlope = tokens[12].Trim() + tokens[13].Trim();
						m_pHMeasData.m_strStdNo = tokens[16].Trim();
						m_pHMeasData.m_LastIndex = 15;
					}
					else
					{
						// Live replies stop after the slope, so at least 14 tokens are needed.
						m_pHMeasData.m_fpHValue = tokens[5].Trim();
						m_pHMeasData.m_strpHUnit = tokens[6].Trim();
						m_pHMeasData.m_fmVValue = tokens[7].Trim();
						m_pHMeasData.m_strmVUnit = tokens[8].Trim();
						m_pHMeasData.m_fTempValue = tokens[9].Trim();
						m_pHMeasData.m_strTempUnit = tokens[10].Trim() + "(" + tokens[11].Trim() + ")";
						m_pHMeasData.m_strSlope = tokens[12].Trim() + tokens[13].Trim();
						m_pHMeasData.m_LastIndex = 14;
					}
				}
				else if (m_pHMeasData.m_strMode == "ISE")
				{
					// ISE reads the same fields as the log pH layout, including the standard
					// number at tokens[16]. It therefore needs at least 17 tokens, but stores 12
					// as its last position.
					m_pHMeasData.m_fpHValue = tokens[5].Trim();
					m_pHMeasData.m_strpHUnit = tokens[6].Trim();
					m_pHMeasData.m_fmVValue = tokens[7].Trim();
					m_pHMeasData.m_strmVUnit = tokens[8].Trim();
					m_pHMeasData.m_fTempValue = tokens[9].Trim();
					m_pHMeasData.m_strTempUnit = tokens[10].Trim() + "(" + tokens[11].Trim() + ")";
					m_pHMeasData.m_strSlope = tokens[12].Trim() + tokens[13].Trim();
					m_pHMeasData.m_strStdNo = tokens[16].Trim();
					m_pHMeasData.m_LastIndex = 12;
				}
				else if (m_pHMeasData.m_strMode == "MV")
				{
					m_pHMeasData.m_fpHValue = tokens[5].Trim();
					m_pHMeasData.m_strpHUnit = tokens[6].Trim();
					// In MV mode, the pH and mV fields both take tokens[5] and tokens[6], and the
					// temperature moves two places earlier, to tokens[7] through tokens[9]. The
					// slope is the single token at tokens[11]; tokens[10] is not read.
					m_pHMeasData.m_fmVValue = tokens[5].Trim();
					m_pHMeasData.m_strmVUnit = tokens[6].Trim();
					m_pHMeasData.m_fTempValue = tokens[7].Trim();
					m_pHMeasData.m_strTempUnit = tokens[8].Trim() + "(" + tokens[9].Trim() + ")";
					m_pHMeasData.m_strSlope = tokens[11].Trim();
					m_pHMeasData.m_strStdNo = tokens[12].Trim();
					m_pHMeasData.m_LastIndex = 11;
				}
				else if (m_pHMeasData.m_strMode == "RMV")
				{
					m_pHMeasData.m_fpHValue = tokens[5].Trim();
					m_pHMeasData.m_strpHUnit = tokens[6].Trim();
					m_pHMeasData.m_fmVValue = tokens[7].Trim();
					m_pHMeasData.m_strmVUnit = tokens[8].Trim();
					m_pHMeasData.m_fTempValue = tokens[9].Trim();
					m_pHMeasData.m_strTempUnit = tokens[10].Trim() + "(" + tokens[11].Trim() + ")";
					// RMV keeps the pH positions up to the temperature, but takes the slope as one
					// token at tokens[12] and the standard number from tokens[14], skipping
					// tokens[13].
					m_pHMeasData.m_strSlope = tokens[12].Trim();
					m_pHMeasData.m_strStdNo = tokens[14].Trim();
					m_pHMeasData.m_LastIndex = 13;
				}
				else if (m_pHMeasData.m_strMode == "COND" || m_pHMeasData.m_strMode == "TDS")
				{
					// Conductivity and conductance each read a value and unit pair in place of pH
					// and mV. TDS shares this layout with COND.
					m_pHMeasData.m_fConductivityValue = tokens[5].Trim();
					m_pHMeasData.m_strConductivityUnit = tokens[6].Trim();
					m_pHMeasData.m_fConductanceValue = tokens[7].Trim();
					m_pHMeasData.m_strConductanceUnit = tokens[8].Trim();
					m_pHMeasData.m_fTempValue = tokens[9].Trim();
					m_pHMeasData.m_strTempUnit = tokens[10].Trim() + "(" + tokens[11].Trim() + ")";
					m_pHMeasData.m_fTempCoeffValue = tokens[12].Trim();
					m_pHMeasData.m_strTempCoeffUnit = tokens[13].Trim();
					m_pHMeasData.m_fTempRefValue = tokens[14].Trim();
					m_pHMeasData.m_strTempRefUnit = tokens[15].Trim();
					m_pHMeasData.m_fCellConstValue = tokens[16].Trim();
					m_pHMeasData.m_strCellConstUnit = tokens[17].Trim();
					m_pHMeasData.m_fStdFactorValue = tokens[18].Trim();
					// The standard number comes from tokens[21], and tokens[19] and tokens[20] are
					// not read, so at least 22 tokens are needed.
					m_pHMeasData.m_strStdNo = tokens[21].Trim();
					m_pHMeasData.m_LastIndex = 19;
				}
				else if (m_pHMeasData.m_strMode == "SALT")
				{
					m_pHMeasData.m_fConductivityValue = tokens[5].Trim();
					m_pHMeasData.m_strConductivityUnit = tokens[6].Trim();
					m_pHMeasData.m_fConductanceValue = tokens[7].Trim();
					m_pHMeasData.m_strConductanceUnit = tokens[8].Trim();
					m_pHMeasData.m_fTempValue = tokens[9].Trim();
					m_pHMeasData.m_strTempUnit = tokens[10].Trim() + "(" + tokens[11].Trim() + ")";
					m_pHMeasData.m_fTempCoeffValue = tokens[12].Trim();
					// SALT has no temperature coefficient unit, so every field from the reference
					// temperature on sits one position earlier than in COND/TDS. The standard
					// number is at tokens[20], and the last position is 18 instead of 19.
					m_pHMeasData.m_fTempRefValue = tokens[13].Trim();
					m_pHMeasData.m_strTempRefUnit = tokens[14].Trim();
					m_pHMeasData.m_fCellConstValue = tokens[15].Trim();
					m_pHMeasData.m_strCellConstUnit = tokens[16].Trim();
					m_pHMeasData.m_fStdFactorValue = tokens[17].Trim();
					m_pHMeasData.m_strStdNo = tokens[20].Trim();
					m_pHMeasData.m_LastIndex = 18;
				}
				else if (m_pHMeasData.m_strMode == "RDO_PERC")
				{
					// The three RDO modes share one layout and differ only in the mode text. The
					// current takes the concentration's value and unit.
					m_pHMeasData.m_fConcentrationValue = tokens[5].Trim();
					m_pHMeasData.m_strConcentrationUnit = tokens[6].Trim();
					m_pHMeasData.m_fCurrentValue = tokens[5].Trim();
					m_pHMeasData.m_strCurrentUnit = tokens[6].Trim();
					m_pHMeasData.m_strSaturationValue = tokens[7].Trim();
					m_pHMeasData.m_strSaturationUnit = tokens[8].Trim();
					// Two pressure pairs are read: one at tokens[9] and tokens[10], and a
					// barometric one at tokens[14] and tokens[15], with the temperature between
					// them.
					m_pHMeasData.m_fPressureValue = tokens[9].Trim();
					m_pHMeasData.m_strPressureUnit = tokens[10].Trim();
					m_pHMeasData.m_fTempValue = tokens[11].Trim();
					m_pHMeasData.m_strTempUnit = tokens[12].Trim() + "(" + tokens[13].Trim() + ")";
					m_pHMeasData.m_BarofPressureValue = tokens[14].Trim();
					m_pHMeasData.m_BarostrPressureUnit = tokens[15].Trim();
					m_pHMeasData.m_fSalinityValue = tokens[16].Trim();
					m_pHMeasData.m_strSalinityUnit = tokens[17].Trim();
					m_pHMeasData.m_strSlope = tokens[18].Trim() + tokens[19].Trim();
					// tokens[20] and tokens[21] are not read. The standard number at tokens[22]
					// means at least 23 tokens are required.
					m_pHMeasData.m_strStdNo = tokens[22].Trim();
					m_pHMeasData.m_LastIndex = 21;
				}
				else if (m_pHMeasData.m_strMode == "RDO_PPM")
				{
					m_pHMeasData.m_fConcentrationValue = tokens[5].Trim();
					m_pHMeasData.m_strConcentrationUnit = tokens[6].Trim();
					m_pHMeasData.m_fCurrentValue = tokens[5].Trim();
					m_pHMeasData.m_strCurrentUnit = tokens[6].Trim();
					m_pHMeasData.m_strSaturationValue = tokens[7].Trim();
					m_pHMeasData.m_strSaturationUnit = tokens[8].Trim();
					m_pHMeasData.m_fPressureValue = tokens[9].Trim();
					m_pHMeasData.m_strPressureUnit = tokens[10].Trim();
					m_pHMeasData.m_fTempValue = tokens[11].Trim();
					m_pHMeasData.m_strTempUnit = tokens[12].Trim() + "(" + tokens[13].Trim() + ")";
					m_pHMeasData.m_BarofPressureValue = tokens[14].Trim();
					m_pHMeasData.m_BarostrPressureUnit = tokens[15].Trim();
					m_pHMeasData.m_fSalinityValue = tokens[16].Trim();
					m_pHMeasData.m_strSalinityUnit = tokens[17].Trim();
					m_pHMeasData.m_strSlope = tokens[18].Trim() + tokens[19].Trim();
					m_pHMeasData.m_strStdNo = tokens[22].Trim();
					m_pHMeasData.m_LastIndex = 21;
				}
				else if (m_pHMeasData.m_strMode == "RDO_MGL")
				{
					m_pHMeasData.m_fConcentrationValue = tokens[5].Trim();
					m_pHMeasData.m_strConcentrationUnit = tokens[6].Trim();
					m_pHMeasData.m_fCurrentValue = tokens[5].Trim();
					m_pHMeasData.m_strCurrentUnit = tokens[6].Trim();
					m_pHMeasData.m_strSaturationValue = tokens[7].Trim();
					m_pHMeasData.m_strSaturationUnit = tokens[8].Trim();
					m_pHMeasData.m_fPressureValue = tokens[9].Trim();
					m_pHMeasData.m_strPressureUnit = tokens[10].Trim();
					m_pHMeasData.m_fTempValue = tokens[11].Trim();
					m_pHMeasData.m_strTempUnit = tokens[12].Trim() + "(" + tokens[13].Trim() + ")";
					m_pHMeasData.m_BarofPressureValue = tokens[14].Trim();
					m_pHMeasData.m_BarostrPressureUnit = tokens[15].Trim();
					m_pHMeasData.m_fSalinityValue = tokens[16].Trim();
					m_pHMeasData.m_strSalinityUnit = tokens[17].Trim();
					m_pHMeasData.m_strSlope = tokens[18].Trim() + tokens[19].Trim();
					m_pHMeasData.m_strStdNo = tokens[22].Trim();
					m_pHMeasData.m_LastIndex = 21;
				}
			}
			else if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.A450)
			{
				// The DeviceData.A450 layout starts with the sample id at tokens[0] and has no
				// mode token, so m_strMode is not assigned.
				m_pHMeasData.m_strSampleId = tokens[0].Trim();
				m_pHMeasData.m_fpHValue = tokens[1].Trim();
				m_pHMeasData.m_strpHUnit = tokens[2].Trim();
				m_pHMeasData.m_fmVValue = tokens[3].Trim();
				m_pHMeasData.m_strmVUnit = tokens[4].Trim();
				m_pHMeasData.m_fTempValue = tokens[5].Trim();
				m_pHMeasData.m_strTempUnit = tokens[6].Trim() + tokens[7].Trim();
				// Unlike the fallback layout, the slope here joins tokens[8] and tokens[9], so
				// "95" and "X" give "95X".
				m_pHMeasData.m_strSlope = tokens[8].Trim() + tokens[9].Trim();
				// Only the pH measurement ids carry an offset pair before the standard
				// number. Any other id, including the log ids passed through from
				// pHLogResponseData, reads the standard number at tokens[10].
				if (id == CH1_pH_MEAS_RESPONSE_ID || id == CH2_pH_MEAS_RESPONSE_ID)
				{
					m_pHMeasData.m_fOffsetValue = tokens[10].Trim();
					m_pHMeasData.m_strOffsetUnit = tokens[11].Trim();
					m_pHMeasData.m_strStdNo = tokens[12].Trim();
					// Live pH replies need at least 13 tokens. Other ids need 11 and store 11.
					m_pHMeasData.m_LastIndex = 12;
				}
				else
				{
					m_pHMeasData.m_strStdNo = tokens[10].Trim();
					m_pHMeasData.m_LastIndex = 11;
				}
			}
			else
			{
				// Any model other than DeviceData.AB and DeviceData.A450 uses one layout for live
				// and log replies alike. The slope is one token at tokens[8], and an offset pair
				// sits at tokens[9] and tokens[10]. The reply needs at least 13 tokens.
				m_pHMeasData.m_strSampleId = tokens[0].Trim();
				m_pHMeasData.m_fpHValue = tokens[1].Trim();
				m_pHMeasData.m_strpHUnit = tokens[2].Trim();
				m_pHMeasData.m_fmVValue = tokens[3].Trim();
				m_pHMeasData.m_strmVUnit = tokens[4].Trim();
				m_pHMeasData.m_fTempValue = tokens[5].Trim();
				m_pHMeasData.m_strTempUnit = tokens[6].Trim() + tokens[7].Trim();
				m_pHMeasData.m_strSlope = tokens[8].Trim();
				m_pHMeasData.m_fOffsetValue = tokens[9].Trim();
				m_pHMeasData.m_strOffsetUnit = tokens[10].Trim();
				m_pHMeasData.m_strChannel = tokens[11].Trim();
				m_pHMeasData.m_strStdNo = tokens[12].Trim();
				m_pHMeasData.m_LastIndex = 12;
			}
		}

		/// <summary>
		/// Returns the fixed number stored by whichever constructor branch ran; it is not derived
		/// from tokens.Length.
		/// </summary>
		public int GetLastIndex()
		{
			return m_pHMeasData.m_LastIndex;
		}
	}
}
