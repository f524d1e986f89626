namespace Library.Core
{
    /// <summary>
    /// Mode codes of channels 1 and 2, as MainForm writes them to CurMode_Ch1 and CurMode_Ch2.
    /// </summary>
    public enum eDATA_MODE
    {
        mode_pH = 1,
        mode_mV = 2,
        mode_ION = 3
    }

    /// <summary>
    /// Mode codes of channel 3.
    /// </summary>
    public enum eDATA_MODE_CH3
    {
        mode_DO = 1,
        mode_BOD = 2,
        mode_OUR = 3,
        mode_SOUR = 4
    }

    /// <summary>
    /// Mode codes of channel 4.
    /// </summary>
    public enum eDATA_MODE_CH4
    {
        mode_COND = 1,
        mode_RES = 2,
        mode_SAL = 3,
        mode_TDS = 4
    }

    /// <summary>
    /// Meter families by the model code GetMeterModel returns; model words with 450 or 150 count
    /// as AB.
    /// </summary>
    public enum eMODEL
    {
        NORRITRO_MODEL_10 = DeviceData.XL,
        NORRITRO_MODEL_50 = DeviceData.AB
    }
}
