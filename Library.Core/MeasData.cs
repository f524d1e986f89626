/*
 * Plain data records for meter readings, one class per measurement mode, built on the header that
 * BaseMeasData holds: meter identity, operator, date, time, sample and channel. Every reading,
 * unit, standard number and mode is a public string that defaults to empty, so numbers are held as
 * text and none of these classes parse or check them. SetHeader is the only behaviour, and it
 * copies a header between records of any mode. BOD, OUR and SOUR records add nothing to
 * DOMeasData, while pHMeasData combines the field sets of several other modes.
 */
namespace Library.Core
{
    /// <summary>
    /// Common header for every record type here; all of them derive from it, so SetHeader accepts
    /// any of them as its source.
    /// </summary>
    public class BaseMeasData
    {
        public string m_strCompany = "";
        public string m_strModel = "";
        public string m_strSerialNo = "";
        public string m_strRevision = "";
        public string m_strUserId = "";
        public string m_strDate = "";
        public string m_strTime = "";
        public string m_strSampleId = "";
        public string m_strChannel = "";

        /// <summary>
        /// The only non-string field. SetHeader does not copy it, nor m_strSampleId or
        /// m_strChannel, so each record keeps its own values for these.
        /// </summary>
        public int m_LastIndex = 0;

        /// <summary>
        /// Copies the seven meter, operator and timestamp strings from baseMeas and leaves this
        /// record's sample id, channel and index as they were. Strings are immutable, so sharing
        /// the references lets neither record change the other. A null baseMeas throws
        /// NullReferenceException at the first read.
        /// </summary>
        public void SetHeader(BaseMeasData baseMeas)
        {
            m_strCompany = baseMeas.m_strCompany;
            m_strModel = baseMeas.m_strModel;
            m_strSerialNo = baseMeas.m_strSerialNo;
            m_strRevision = baseMeas.m_strRevision;
            m_strUserId = baseMeas.m_strUserId;
            m_strDate = baseMeas.m_strDate;
            m_strTime = baseMeas.m_strTime;
        }
    }
    /// <summary>
    /// Widest record. Along with pH, mV, temperature and offset, it carries the conductivity fields
    /// of CondMeasData and the concentration, pressure and salinity fields of DOMeasData. Fields
    /// prefixed m_f hold the number as text, next to an m_str unit field.
    /// </summary>
    public class pHMeasData : BaseMeasData
    {
        public string m_fpHValue = "";
        public string m_strpHUnit = "";
        public string m_fmVValue = "";
        public string m_strmVUnit = "";
        public string m_fTempValue = "";
        /// <summary>
        /// m_strSlope and m_strSlopeValue are separate fields, and nothing in this class keeps them
        /// in step.
        /// </summary>
        public string m_strSlope = "";
        public string m_strTempUnit = "";
        public string m_fOffsetValue = "";
        public string m_strOffsetUnit = "";
        public string m_strStdNo = "";
        public string m_strMode = "";
        public string m_fConductivityValue = "";
        public string m_strConductivityUnit = "";
        public string m_fConductanceValue = "";
        public string m_strConductanceUnit = "";
        public string m_fTempCoeffValue = "";
        public string m_strTempCoeffUnit = "";
        public string m_fTempRefValue = "";
        public string m_strTempRefUnit = "";
        public string m_fCellConstValue = "";
        public string m_strCellConstUnit = "";
        public string m_fStdFactorValue = "";
        public string m_fConcentrationValue = "";
        public string m_strConcentrationUnit = "";
        public string m_strSaturationValue = "";
        public string m_strSaturationUnit = "";
        public string m_fCurrentValue = "";
        public string m_strCurrentUnit = "";
        public string m_fPressureValue = "";
        public string m_strPressureUnit = "";
        public string m_BarofPressureValue = "";
        public string m_BarostrPressureUnit = "";
        public string m_strSlopeValue = "";
        public string m_strSlopeUnitUnit = "";
        public string m_fSalinityValue = "";
        public string m_strSalinityUnit = "";
    }

    /// <summary>
    /// A subset of the pH record's fields: mV, temperature, offset and mode.
    /// </summary>
    public class mVMeasData : BaseMeasData
    {
        public string m_fmVValue = "";
        public string m_strmVUnit = "";
        public string m_fTempValue = "";
        public string m_strTempUnit = "";
        public string m_fOffsetValue = "";
        public string m_strOffsetUnit = "";
        public string m_strMode = "";
    }

    /// <summary>
    /// The ion value and unit, plus the mV, temperature, standard number, slope and mode fields.
    /// </summary>
    public class IonMeasData : BaseMeasData
    {
        public string m_fIonValue = "";
        public string m_strIonUnit = "";
        public string m_fmVValue = "";
        public string m_strmVUnit = "";
        public string m_fTempValue = "";
        public string m_strTempUnit = "";
        public string m_strStdNo = "";
        public string m_strSlope = "";
        public string m_strMode = "";
    }

    /// <summary>
    /// Base for BODMeasData, OURMeasData and SOURMeasData, which inherit all of its fields
    /// unchanged.
    /// </summary>
    public class DOMeasData : BaseMeasData
    {
        public string m_fConcentrationValue = "";
        public string m_strConcentrationUnit = "";
        public string m_strSaturationValue = "";
        public string m_strSaturationUnit = "";
        public string m_fCurrentValue = "";
        public string m_strCurrentUnit = "";
        public string m_fTempValue = "";
        public string m_strTempUnit = "";
        public string m_fPressureValue = "";
        public string m_strPressureUnit = "";
        public string m_BarofPressureValue = "";
        public string m_BarostrPressureUnit = "";
        public string m_strSlopeValue = "";
        public string m_strSlopeUnitUnit = "";
        public string m_fSalinityValue = "";
        public string m_strSalinityUnit = "";
        public string m_strStdNo = "";
        public string m_strMode = "";
    }

    /// <summary>
    /// Adds no fields; it is a separate type with exactly the DOMeasData layout.
    /// </summary>
    public class BODMeasData : DOMeasData
    {
    }
    
    public class OURMeasData : DOMeasData
    {
    }

    public class SOURMeasData : DOMeasData
    {
    }
    
    /// <summary>
    /// Conductivity record. ResistMeasData, TDSMeasData and SalinityMeasData repeat its
    /// conductance, temperature, coefficient, reference, cell-constant and standard-factor fields,
    /// and they add m_strStdFactorUnit, which this class lacks.
    /// </summary>
    public class CondMeasData : BaseMeasData
    {
        public string m_fConductivityValue = "";
        public string m_strConductivityUnit = "";
        public string m_fConductanceValue = "";
        public string m_strConductanceUnit = "";
        public string m_fTempValue = "";
        public string m_strTempUnit = "";
        public string m_fTempCoeffValue = "";
        public string m_strTempCoeffUnit = "";
        public string m_fTempRefValue = "";
        public string m_strTempRefUnit = "";
        public string m_fCellConstValue = "";
        public string m_strCellConstUnit = "";
        public string m_fStdFactorValue = "";
        public string m_strStdNo = "";
        public string m_strMode = "";
    }

    /// <summary>
    /// Same layout as TDSMeasData and SalinityMeasData, apart from the first value and unit pair.
    /// </summary>
    public class ResistMeasData : BaseMeasData
    {
        public string m_fResistivityValue = "";
        public string m_strResistivityUnit = "";
        public string m_fConductanceValue = "";
        public string m_strConductanceUnit = "";
        public string m_fTempValue = "";
        public string m_strTempUnit = "";
        public string m_fTempCoeffValue = "";
        public string m_strTempCoeffUnit = "";
        public string m_fTempRefValue = "";
        public string m_strTempRefUnit = "";
        public string m_fCellConstValue = "";
        public string m_strCellConstUnit = "";
        public string m_fStdFactorValue = "";
        public string m_strStdFactorUnit = "";
        public string m_strStdNo = "";
        public string m_strMode = "";
    }

    public class TDSMeasData : BaseMeasData
    {
        public string m_fTDSValue = "";
        public string m_strTDSUnit = "";
        public string m_fConductanceValue = "";
        public string m_strConductanceUnit = "";
        public string m_fTempValue = "";
        public string m_strTempUnit = "";
        public string m_fTempCoeffValue = "";
        public string m_strTempCoeffUnit = "";
        public string m_fTempRefValue = "";
        public string m_strTempRefUnit = "";
        public string m_fCellConstValue = "";
        public string m_strCellConstUnit = "";
        public string m_fStdFactorValue = "";
        public string m_strStdFactorUnit = "";
        public string m_strStdNo = "";
        public string m_strMode = "";
    }

    public class SalinityMeasData : BaseMeasData
    {
        public string m_fSalinityValue = "";
        public string m_strSalinityUnit = "";
        public string m_fConductanceValue = "";
        public string m_strConductanceUnit = "";
        public string m_fTempValue = "";
        public string m_strTempUnit = "";
        public string m_fTempCoeffValue = "";
        public string m_strTempCoeffUnit = "";
        public string m_fTempRefValue = "";
        public string m_strTempRefUnit = "";
        public string m_fCellConstValue = "";
        public string m_strCellConstUnit = "";
        public string m_fStdFactorValue = "";
        public string m_strStdFactorUnit = "";
        public string m_strStdNo = "";
        public string m_strMode = "";
    }
}
