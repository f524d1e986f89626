namespace Library.Core
{
    /// <summary>
    /// Response ids; each name carries its value.
    /// </summary>
    public static class RespId
    {
        public const int RESP_232_SYS_SETTINGS = 232;
        public const int RESP_233_DISPLAY_MODE = 233;
        public const int RESP_234_MEAS_PARAMETER_PH = 234;
        public const int RESP_235_MEAS_PRESSUREUNIT_PH = 235;
        public const int RESP_236_MEAS_PARAMETER_MV = 236;
        public const int RESP_237_MEAS_PRESSUREUNIT_MV = 237;
        public const int RESP_238_MEAS_PARAMETER_ION = 238;
        public const int RESP_239_MEAS_PRESSUREUNIT_ION = 239;
        public const int RESP_240_MEAS_PARAMETER_DO = 240;
        public const int RESP_241_MEAS_PRESSUREUNIT_DO = 241;
        public const int RESP_242_MEAS_PARAMETER_BOD = 242;
        public const int RESP_243_MEAS_PRESSUREUNIT_BOD = 243;
        public const int RESP_244_MEAS_PARAMETER_OUR = 244;
        public const int RESP_245_MEAS_PRESSUREUNIT_OUR = 245;
        public const int RESP_246_MEAS_PARAMETER_SOUR = 246;
        public const int RESP_247_MEAS_PRESSUREUNIT_SOUR = 247;
        public const int RESP_248_MEAS_DATA = 248;
        public const int RESP_249_METER_MODE = 249;
        public const int RESP_250_RESP_DATA_FORMAT = 250;
        public const int RESP_251_CAL_LOG_LIST_DATA_PH = 251;
        public const int RESP_252_CAL_LOG_LIST_DATA_MV = 252;
        public const int RESP_253_CAL_LOG_LIST_DATA_ION = 253;
        public const int RESP_254_CAL_LOG_LIST_DATA_DO = 254;
        public const int RESP_255_CAL_LOG_LIST_DATA_OUR = 255;
        public const int RESP_256_CAL_LOG_LIST_DATA_SOUR = 256;
        public const int RESP_257_CAL_LOG_DATA_PH = 257;
        public const int RESP_258_CAL_LOG_DATA_MV = 258;
        public const int RESP_259_CAL_LOG_DATA_ION = 259;
        public const int RESP_260_CAL_LOG_DATA_DO = 260;
        public const int RESP_261_CAL_LOG_DATA_OUR = 261;
        public const int RESP_262_CAL_LOG_DATA_SOUR = 262;
        public const int RESP_263_OPERATION_LOG_DATA = 263;
        public const int RESP_264_ERROR_LOG_DATA = 264;
        public const int RESP_265_DISPLAY_MEASCHAN = 265;
    }
}
