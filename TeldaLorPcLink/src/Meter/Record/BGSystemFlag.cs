namespace TeldaLor.PcLink.Meter.Record
{
    public class BGSystemFlag
    {
        /// <summary>
        /// 血糖值单位, mg/dl或mmol/l 之设定
        /// </summary>
        private BGUnitEnum _BGUnit;
        /// <summary>
        /// 显示BG12Hr/24Hr值之设定
        /// </summary>
        private TimeExpEnum _TimeExp ;

        /// <summary>
        /// 血糖值单位, mg/dl或mmol/l 之设定
        /// </summary>
        public BGUnitEnum BGUnit
        {
            get { return _BGUnit; }
            set { _BGUnit = value; }
        }
        /// <summary>
        /// 显示BG12Hr/24Hr值之设定
        /// </summary>
        public TimeExpEnum TimeExpression
        {
            get { return _TimeExp; }
            set { _TimeExp = value; }
        }
    }

}
