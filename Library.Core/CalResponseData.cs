/*
 * Parses a meter's calibration reply, already split into tokens, into public string fields for the
 * caller to read. The meter model held in GlobalData picks the layout. For DeviceData.AB, a header
 * ends at index 6 and its mode token at index 4 chooses the PH, RMV, ISE, RDO or
 * conductivity-group section. For any other model, a ten-token header is followed by fixed-size
 * records whose shape depends on the channel number passed in. Per-point values land in the
 * m_CalData array and single values in fields, and a reply too short for its header sets the error
 * flag and text kept by IResponseData. ICalCommand, at the end, adds an argument-taking
 * GetCommandString to ICommand.
 */
using System;

namespace Library.Core
{
	/// <summary>
	/// Each field keeps the raw token text, even where its name suggests a number, so callers
	/// convert values themselves.
	/// </summary>
	public class CalResponseData : IResponseData
	{
		/// <summary>
		/// Passed to the IResponseData constructor, so GetId returns 266 for every calibration
		/// reply.
		/// </summary>
		public const int GET_CAL_RESPONSE_ID = 266;

		// Channel types...
		public const int NONE = 0;
		/// <summary>
		/// These channel numbers are compared with m_channel only on the non-AB path; PH1, ION1,
		/// PH2, ION2, DO and the four conductivity-style values have cases there, and the rest
		/// parse the header only.
		/// </summary>
		public const int PH1 = 1;
		public const int MV1 = 2;
		public const int ION1 = 3;
		public const int PH2 = 4;
		public const int MV2 = 5;
		public const int ION2 = 6;
		public const int DO = 7;
		public const int BOD = 8;
		public const int OUR = 9;
		public const int SOUR = 10;
		public const int CONDUCTIVITY = 11;
		public const int RESISTIVITY = 12;
		public const int TDS = 13;
		public const int SALINITY = 14;

		/// <summary>
		/// One calibration point; each mode fills only the fields its layout carries and leaves the
		/// others as they were.
		/// </summary>
		public struct CalData
		{
			public string m_strCalPointNo;
			public string m_fPointValue;
			public string m_fReading;
			public string m_fTemperature;
			public string m_strTempUnit;
			public string m_strUnit;
			public string m_fCalFactor;
			public string m_bIsZeroDone;
			public string m_strSlopeNo;
			public string m_strSlopeUnit;
			public string m_strMV;
			public string m_strMVUnit;
			public string m_strCalType;

			/// <summary>
			/// Gives a point with every field set to the empty string, unlike a default CalData,
			/// whose string fields are null.
			/// </summary>
			internal CalData(int i)
			{
				m_strCalPointNo = "";
				m_fPointValue = "";
				m_fReading = "";
				m_fTemperature = "";
				m_strTempUnit = "";
				m_strUnit = "";
				m_fCalFactor = "";
				m_bIsZeroDone = "";
				m_strSlopeNo = "";
				m_strSlopeUnit = "";
				m_strMV = "";
				m_strMVUnit = "";
				m_strCalType = "";
			}
		};

		/// <summary>
		/// Stored on both paths but only read by the non-AB switch.
		/// </summary>
		public int m_channel;
		/// <summary>
		/// On the AB path, PH, ISE and the conductivity group read it from token 7 and RMV sets 1,
		/// while RDO and an unmatched mode leave it at 0; the other path reads it from token 9.
		/// </summary>
		public int m_iCount;

		public string m_strCompany = "";
		public string m_strModel = "";
		public string m_strSerialNo = "";
		public string m_strUserId = "";
		public string m_strDate = "";
		public string m_strTime = "";
		public string m_strChannel = "";
		public string m_strCalLogId = "";
		public string m_strBufferGroup = "";
		public string m_fOffset = "";
		public string m_strOffsetUnit = "";
		public string m_fAbsMv = "";
		public string m_strAbsMvUnit = "";
		public string m_fRelMv = "";
		public string m_strRelMvUnit = "";
		public string m_fCellConst = "";
		public string m_strCellConstUnit = "";

		public string m_strMode = "";
		public string m_strAvgSlope = "";
		public string m_strAvgSlopeUnit = "";

		//for RDO
		public string m_strRDOProbeSerialNo = "";
		public string m_strRDOCalibPoint = "";
		public string m_strRDOCalType = "";
		public string m_strRDOCalibrationSAT = "";
		public string m_strRDOCalibrationSAT_Unit = "";
		public string m_strRDOSetZero_PartialPressure = "";
		public string m_strRDOSetZero_PartialPressure_Unit = "";
		public string m_strRDOCalibration_PartialPressure = "";
		public string m_strRDOCalibration_PartialPressure_Unit = "";
		public string m_strRDOTempSol = "";
		public string m_strRDOTempSol_Unit = "";
		public string m_strRDOBaroPrssure = "";
		public string m_strRDOBaroPressure_Unit = "";
		public string m_strRDOSalinity = "";
		public string m_strRDOSalinity_Unit = "";
		public string m_strRDOCalibrationSlope = "";
		public string m_strRDOCalibrationSlope_Unit = "";
		public string m_strRDOCalPoint = "";
		public string m_strRDOCalibrationNo = "";

		/// <summary>
		/// Elements are default structs, so any field the parser does not assign is null rather
		/// than empty.
		/// </summary>
		public CalData[] m_CalData = new CalData[6];

		/// <summary>
		/// The tokens are indexed directly; the only length checks are the two header checks below.
		/// </summary>
		public CalResponseData(int channel, string[] tokens)
			: base(GET_CAL_RESPONSE_ID)
		{
			int i;
			
			m_channel = channel;

			// The model comes from GlobalData.MeterInfo, so it must be set before a reply is
			// parsed.
			if(GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB)
			{
				// A reply of six tokens or fewer is treated as a meter error, because the header
				// alone takes indices 0 to 6: the tokens are joined into errorWarning and nothing
				// else is parsed.
				if (tokens.Length <= 6)
				{
					//reset error 
					errResponse = true;
					// errorWarning starts empty and each token is added after a space, so tokens
					// "E" and "1" give " E 1".
					for (i = 0; i < tokens.Length; ++i)
					{
						errorWarning = errorWarning + " " + tokens[i];
					}
					return;
				}
			
				m_strCompany = "";
				// AB header order: model at 0, serial at 1, mode at 4, date at 5, time at 6;
				// tokens 2 and 3 are not read, and the fields this layout lacks are blanked.
				m_strModel = tokens[0];
				m_strSerialNo = tokens[1];
				m_strDate = tokens[5];
				m_strTime = tokens[6];
				m_strMode = tokens[4];
				m_strChannel = "";
				m_strUserId = "";
				m_strCalLogId = "";

				// Modes are matched exactly and case-sensitively; a mode matching no branch leaves
				// only the header fields set.
				if(m_strMode == "PH")
				{
					// PH layout: the count at 7, eight tokens per point from 8, count−1 slope
					// pairs, then offset, its unit, average slope, its unit and the log id. With a
					// count of 3, the points use 8 to 31, the slopes 32 to 35, the offset lands at
					// 36 and the log id at 40. Convert.ToInt32 throws FormatException if the count
					// token is not a whole number.
					m_iCount = System.Convert.ToInt32(tokens[7]);

					int CalCount = 0;
					int k = 8;

					for (int j = 0; j < m_iCount; ++j)
					{

						//Point Value------------buffer_;    
						m_CalData[CalCount].m_fPointValue = tokens[k];
						k+=1;

						//Reading------------buffer_;    
						m_CalData[CalCount].m_fReading = tokens[k];
						k+=1;

						//pH Unit------------buffer_; 
						m_CalData[CalCount].m_strUnit = tokens[k];
						k+=1;

						//MV-----------------buffer_; 
						m_CalData[CalCount].m_strMV = tokens[k];
						k+=1;

						//MV Unit------------buffer_; 
						m_CalData[CalCount].m_strMVUnit = tokens[k];
						k+=1;

						// Temperature-------buffer_;
						m_CalData[CalCount].m_fTemperature = tokens[k];
						k+=1;

						//Temp unit and deg----buffer_;
						m_CalData[CalCount].m_strTempUnit = tokens[k];
						k+=1;
						// The temperature unit joins two tokens, so "X" and "Y" become "X(Y)";
						// this is why seven values take eight tokens.
						m_CalData[CalCount].m_strTempUnit = m_CalData[CalCount].m_strTempUnit+"("+tokens[k]+")";
						k+=1;

						CalCount++;
					}

					CalCount=0;
					// Slope pair j is stored on point j, so with n points the last point gets no
					// slope; k continues from where the point loop stopped.
					for (int j = 0; j < (m_iCount-1); ++j)
					{
						m_CalData[CalCount].m_strSlopeNo = tokens[k];
						k+=1;

						m_CalData[CalCount].m_strSlopeUnit = tokens[k];
						k+=1;
						CalCount++;
					}

					m_fOffset = tokens[k];
					k+=1;
					m_strOffsetUnit = tokens[k];
					k+=1;
					m_strAvgSlope = tokens[k];
					k+=1;
					m_strAvgSlopeUnit = tokens[k];
					k+=1;
					// The AB header blanked the log id, and only the PH and ISE sections set it
					// again.
					m_strCalLogId = tokens[k]; 
					k+=1;
				}
				else if(m_strMode == "RMV")
				{
					// Fixed layout of six tokens at indices 7 to 12, with no per-point data;
					// m_iCount is 1 even though m_CalData is not touched.
					m_iCount = 1;
					int k = 7;

					// Redox mv----------buffer_;
					m_fRelMv = tokens[k];
					k+=1;

					// Redox Units-------buffer_;
					m_strRelMvUnit = tokens[k];
					k+=1;

					m_fOffset = tokens[k];
					k+=1;

					m_strOffsetUnit = tokens[k];
					k+=1;

					m_fAbsMv = tokens[k];
					k+=1;

					m_strAbsMvUnit = tokens[k];
					k+=1;
				}
				else if(m_strMode == "ISE")
				{
					// Same token positions as PH, but each point's first value goes to
					// m_strCalPointNo instead of m_fPointValue, and the second is kept as the
					// reading.
					m_iCount = System.Convert.ToInt32(tokens[7]);

					int CalCount = 0;
					int k = 8;

					for (int j = 0; j < m_iCount; ++j)
					{

						//Point Number----------buffer_; 
						m_CalData[CalCount].m_strCalPointNo = tokens[k];
						k+=1;

						//Molar-----------------buffer_;    
						m_CalData[CalCount].m_fReading = tokens[k];
						k+=1;

						//Molar Unit------------buffer_; 
						m_CalData[CalCount].m_strUnit = tokens[k];
						k+=1;

						//MV-----------------buffer_; 
						m_CalData[CalCount].m_strMV = tokens[k];
						k+=1;

						//MV Unit------------buffer_; 
						m_CalData[CalCount].m_strMVUnit = tokens[k];
						k+=1;

						// Temperature-------buffer_;
						m_CalData[CalCount].m_fTemperature = tokens[k];
						k+=1;

						//Temp unit and deg----buffer_;
						m_CalData[CalCount].m_strTempUnit = tokens[k];
						k+=1;
						m_CalData[CalCount].m_strTempUnit = m_CalData[CalCount].m_strTempUnit+"("+tokens[k]+")";
						k+=1;

						CalCount++;
					}

					CalCount=0;
					for (int j = 0; j < (m_iCount-1); ++j)
					{
						m_CalData[CalCount].m_strSlopeNo = tokens[k];
						k+=1;

						m_CalData[CalCount].m_strSlopeUnit = tokens[k];
						k+=1;
						CalCount++;
					}

					m_fOffset = tokens[k];
					k+=1;
					m_strOffsetUnit = tokens[k];
					k+=1;
					m_strAvgSlope = tokens[k];
					k+=1;
					m_strAvgSlopeUnit = tokens[k];
					k+=1;

					m_strCalLogId = tokens[k];
					k+=1;
				}

				//for RDO
				else if(m_strMode == "RDO")
				{
					// Fixed layout read straight into the RDO fields over indices 7 to 26: twenty
					// tokens for nineteen fields, because the solution temperature unit joins two
					// tokens.
					int k = 7;
					
					m_strRDOProbeSerialNo = tokens[k];
					k+=1;

					//Calibration Point------------buffer_;
					m_strRDOCalibPoint = tokens[k];
					k+=1;

					//Cal. Type------------buffer_;
					m_strRDOCalType = tokens[k];
					k+=1;

					//Calibration SAT------------buffer_;
					m_strRDOCalibrationSAT = tokens[k];
					k+=1;

					//Calibration SAT Unit------------buffer_;
					m_strRDOCalibrationSAT_Unit = tokens[k];
					k+=1;
					
					//Set Zero Partial Pressure------------buffer_;
					m_strRDOSetZero_PartialPressure = tokens[k];
					k+=1;

					//Set Zero Partial Pressure Unit------------buffer_;
					m_strRDOSetZero_PartialPressure_Unit = tokens[k];
					k+=1;

					//Calibration Partial Pressure------------buffer_;
					m_strRDOCalibration_PartialPressure = tokens[k];
					k+=1;

					//Calibration Partial Pressure Unit------------buffer_;
					m_strRDOCalibration_PartialPressure_Unit = tokens[k];
					k+=1;

					//Sol. Temp.------------buffer_;
					m_strRDOTempSol = tokens[k];
					k+=1;

					//Sol. Temp. Unit with deg.------------buffer_;
					m_strRDOTempSol_Unit = tokens[k]+"("+tokens[k+1]+")";
					k+=2;

					//Baro. Pressure------------buffer_;
					m_strRDOBaroPrssure = tokens[k];
					k+=1;

					//Baro. Pressure Unit------------buffer_;
					m_strRDOBaroPressure_Unit = tokens[k];
					k+=1;

					//Salinity------------buffer_;
					m_strRDOSalinity = tokens[k];
					k+=1;

					//Salinity Unit------------buffer_;
					m_strRDOSalinity_Unit = tokens[k];
					k+=1;

					//Calibration Slope------------buffer_;
					m_strRDOCalibrationSlope = tokens[k];
					k+=1;

					//Calibration Slope Unit------------buffer_;
					m_strRDOCalibrationSlope_Unit = tokens[k];
					k+=1;

					//Calibration Point------------buffer_;
					m_strRDOCalPoint = tokens[k];
					k+=1;

					//Calibration No.------------buffer_;
					m_strRDOCalibrationNo = tokens[k];
					k+=1;
				}
				else if(m_strMode == "COND" || m_strMode == "TDS" || m_strMode == "SALT" || m_strMode == "Resistivity")
				{
					// Conductivity-group layout: the count at 7, then ten tokens per point from 8.
					// These are point number, value, unit, two mV tokens that are stepped over
					// without being stored, temperature, two temperature-unit tokens, cal type and
					// cal factor. With 2 points, the first uses 8 to 17 and the second 18 to 27.
					m_iCount = System.Convert.ToInt32(tokens[7]);

					int CalCount = 0;
					int k = 8;

					for (int j = 0; j < m_iCount; ++j)
					{

						//CAL Point Number----------buffer_; 
						m_CalData[CalCount].m_strCalPointNo = tokens[k];
						k+=1;
					
						//Value-----------------buffer_;    
						m_CalData[CalCount].m_fReading = tokens[k];
						k+=1;
					
						//Value Unit------------buffer_; 
						m_CalData[CalCount].m_strUnit = tokens[k];
						k+=1;
					
						//MV-----------------buffer_; 
						k+=1;
					
						//MV Unit------------buffer_; 
						k+=1;
					
						//Temperature-------buffer_;
						m_CalData[CalCount].m_fTemperature = tokens[k];
						k+=1;
					
						//Temp Unit--------buffer_;
						m_CalData[CalCount].m_strTempUnit = tokens[k];
						k+=1;
						m_CalData[CalCount].m_strTempUnit = m_CalData[CalCount].m_strTempUnit+"("+tokens[k]+")";
						k+=1;
					
						//Cal. Type
						m_CalData[CalCount].m_strCalType = tokens[k];
						k+=1;
					
						//CAL Factor
						m_CalData[CalCount].m_fCalFactor = tokens[k];
						k+=1;
						
						CalCount++;
					}
				
				}
			}
			else
			{
				// This header runs to index 9, so a reply needs at least eleven tokens, one past
				// the header, to be parsed.
				if (tokens.Length <= 10)
				{
					//reset error 
					errResponse = true;
					for (i = 0; i < tokens.Length; ++i)
					{
						errorWarning = errorWarning + " " + tokens[i];
					}
					return;
				}

				// Unlike the AB layout, this header carries the company, channel, user id, log id
				// and buffer group.
				m_strCompany = tokens[0];
				m_strSerialNo = tokens[1];
				m_strModel = tokens[2];
				m_strDate = tokens[3];
				m_strTime = tokens[4];
				m_strChannel = tokens[5];
				m_strUserId = tokens[6];
				m_strCalLogId = tokens[7];
				m_strBufferGroup = tokens[8];
				// Recorded only; the record loops below stop when the tokens run out, not after
				// this count.
				m_iCount = System.Convert.ToInt32(tokens[9]);

				// Records start right after the header at index 10.
				int iCurrToken = 10;
				int j;
				switch(m_channel)
				{
					case PH1:
					case ION1:
					case PH2:
					case ION2:
					{
						// Eight tokens per pH or ion record, so the first record uses 10 to 17 and
						// the second 18 to 25.
						for (j = 0; iCurrToken < tokens.Length; ++j)
						{
							m_CalData[j].m_strSlopeNo = tokens[iCurrToken++];
							m_CalData[j].m_fCalFactor = tokens[iCurrToken++];
							m_CalData[j].m_strSlopeUnit = tokens[iCurrToken++];
							m_CalData[j].m_strCalPointNo = tokens[iCurrToken++];
							m_CalData[j].m_fPointValue = tokens[iCurrToken++];
							m_CalData[j].m_fReading = tokens[iCurrToken++];
							m_CalData[j].m_fTemperature = tokens[iCurrToken++];
							m_CalData[j].m_strTempUnit = tokens[iCurrToken++];
						}
					}
						break;

					case CONDUCTIVITY:
					case RESISTIVITY:
					case TDS:
					case SALINITY:
					{
						// Six tokens per record: point number, value, unit, cal factor,
						// temperature and temperature unit.
						for (j = 0; iCurrToken < tokens.Length; ++j)
						{
							m_CalData[j].m_strCalPointNo = tokens[iCurrToken++];
							m_CalData[j].m_fPointValue = tokens[iCurrToken++];
							m_CalData[j].m_strUnit = tokens[iCurrToken++];
							m_CalData[j].m_fCalFactor = tokens[iCurrToken++];
							m_CalData[j].m_fTemperature = tokens[iCurrToken++];
							m_CalData[j].m_strTempUnit = tokens[iCurrToken++];
						}
					}
						break;

					case DO:
					{
						// Seven tokens per record; the fifth means different things depending on
						// the zero-done flag before it.
						for (j = 0; iCurrToken < tokens.Length; ++j)
						{
							m_CalData[j].m_strCalPointNo = tokens[iCurrToken++];
							m_CalData[j].m_fPointValue = tokens[iCurrToken++];
							m_CalData[j].m_strUnit = tokens[iCurrToken++];
							m_CalData[j].m_bIsZeroDone = tokens[iCurrToken++];
							// A flag of "1" stores the fifth token as the reading and "0" stores
							// it as the cal factor; Convert.ToInt32 throws FormatException on a
							// flag that is not a whole number.
							if(System.Convert.ToInt32(m_CalData[j].m_bIsZeroDone) != 0)
							{
								m_CalData[j].m_fReading = tokens[iCurrToken++];
							}
							else
							{
								m_CalData[j].m_fCalFactor = tokens[iCurrToken++];
							}
							m_CalData[j].m_fTemperature = tokens[iCurrToken++];
							m_CalData[j].m_strTempUnit = tokens[iCurrToken++];
						}
					}
						break;
				}
			}
		}
    }

	/// <summary>
	/// Calibration commands must implement both GetCommandString forms and ParseResponse, because
	/// this class adds a second abstract overload to ICommand.
	/// </summary>
	public abstract class ICalCommand : ICommand
	{
		public ICalCommand(int id) : base(id) 
		{
		}

		public abstract string GetCommandString(string[] arguments);
	}
}
