namespace Library.Core
{
    /// <summary>
    /// Reply layouts by the model code GetMeterModel returns; MODEL_MODEL is the four-token header
    /// layout of DeviceData.AB.
    /// </summary>
    public enum MeterModel
    {
        MODEL_MODEL = DeviceData.AB
    }

    public class MeterInformation
    {
        /// <summary>
        /// Model codes compared with GetMeterModel. MM41 has a code of its own, which none of the
        /// meters GetMeterModel knows returns.
        /// </summary>
        public class Model
        {
            public const int MM41_MODEL = 4;
        }
    }
}
