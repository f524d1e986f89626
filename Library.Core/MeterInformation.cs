namespace Library.Core
{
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
