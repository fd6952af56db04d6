/*
 * Holds the meter's system flags as one integer per setting, the unpacked form of the flag bytes.
 * Td3166.readSystemFlagAdvance fills it by masking and shifting the reply, and
 * Td3166.SetSystemConfig packs it back by multiplying each value by its bit weight and summing.
 * Each value must fit its bit width, or it spills into the neighbouring field.
 */
using TeldaLor.PcLink.Meter.Record;

namespace TeldaLor.PcLink.Meter
{
    public class Td3166_SysConfig
    {                                       // Default
        private int _AbnormalIndicator;     //Enable
        private int _HRV;                   //0:Enable, 1:Disable
        /// <summary>
        /// Two bits wide, bits 2–3 of the first flag byte; SetSystemConfig treats -1 as a request
        /// to keep the meter's current value.
        /// </summary>
        private int _IOT;                   //2:Disable, 0:"114"
        /// <summary>
        /// Two bits wide, bits 4–5 of the first flag byte, so it ranges 0–3.
        /// </summary>
        private int _Language;
        private int _AutoSend;              //0:Disable, 1:Enable
        private int _VoiceChip;             //0:Internal Speaker, 1:External Speaker        
        private int _CycleMode;             //0:First, 1:Last
        private int _WaveformReadout;       //0:Does not read back, 1:Read back
        private int _DateFormat;
        private int _TimeFormat;            //0:24 hour, 1:12 hour
        /// <summary>
        /// Bits 4–6 of the second flag byte; a value above 7 would carry into DualLanguage when
        /// packed.
        /// </summary>
        private int _Voice;                 //0~7:Volume 0~7
        private int _DualLanguage;          //0:Off, 1:On
        /// <summary>
        /// IoTShow and cuff are bits 3 and 4 of the third flag byte, the only bits of that byte
        /// this class covers.
        /// </summary>
        private int _IoTShow;               // 0:Off, 1:On
        private int _cuff ;                 // 0:On, 1:Off

        #region property
        public int AbnormalIndicator
        {
            get { return _AbnormalIndicator; }
            set { _AbnormalIndicator = value; }
        }
        public int HRV
        {
            get { return _HRV; }
            set { _HRV = value; }
        }
        public int IOT
        {
            get { return _IOT; }
            set { _IOT = value; }
        }
        public int Language
        {
            get { return _Language; }
            set { _Language = value; }
        }
        public int AutoSend
        {
            get { return _AutoSend; }
            set { _AutoSend = value; }
        }
        public int VoiceChip
        {
            get { return _VoiceChip; }
            set { _VoiceChip = value; }
        }
        public int CycleMode
        {
            get { return _CycleMode; }
            set { _CycleMode = value; }
        }
        public int WaveformReadout
        {
            get { return _WaveformReadout; }
            set { _WaveformReadout = value; }
        }
        public int DateFormat
        {
            get { return _DateFormat; }
            set { _DateFormat = value; }
        }
        public int TimeFormat
        {
            get { return _TimeFormat; }
            set { _TimeFormat = value; }
        }
        public int Voice
        {
            get { return _Voice; }
            set { _Voice = value; }
        }
        public int DualLanguage
        {
            get { return _DualLanguage; }
            set { _DualLanguage = value; }
        }
        public int IoTShow
        {
            get { return _IoTShow; }
            set { _IoTShow = value; }
        }
        public int cuff
        {
            get { return _cuff; }
            set { _cuff= value; }
        }

        #endregion property
    }
}
