/*
 * Holds the per-block tallies for one four-hour block of the day. totalAmount counts the records
 * that fall in the block. The nine decimal fields first count how many SBP, DBP and HR readings
 * were low, in range or high. BPStandardDay then overwrites those counts with fractions between 0
 * and 1. Every field starts at zero.
 */
namespace NewMSChart
{
    /// <summary>
    /// 用於畫顯示血壓圖的 物件
    /// </summary>
    public class BP_SD_Show
    {
        /// <summary>
        /// 總筆數
        /// </summary>
        public int totalAmount = 0;
        /// <summary>
        /// 收縮壓 範圍內 比例
        /// </summary>
        public decimal SBP_inRangeAmount = 0;
        /// <summary>
        /// 舒張壓 範圍內 比例
        /// </summary>
        public decimal DBP_inRangeAmount = 0;
        /// <summary>
        /// 心跳 範圍內 比例
        /// </summary>
        public decimal HR_inRangeAmount = 0;

        /// <summary>
        /// 收縮壓 低壓 比例
        /// </summary>
        public decimal SBP_LowAmount = 0;
        /// <summary>
        /// 舒張壓 低壓 比例
        /// </summary>
        public decimal DBP_LowAmount = 0;
        /// <summary>
        /// 心跳 低於 比例
        /// </summary>
        public decimal HR_LowAmount = 0;

        /// <summary>
        /// 收縮壓 超過 比例
        /// </summary>
        public decimal SBP_HighAmount = 0;
        /// <summary>
        /// 舒張壓 超過 比例
        /// </summary>
        public decimal DBP_HighAmount = 0;
        /// <summary>
        /// 心跳 超過 比例
        /// </summary>
        public decimal HR_HighAmount = 0;

        /// <summary>
        /// Leaves every field at its zero initializer, so a fresh instance stands for a block with
        /// no readings.
        /// </summary>
        public BP_SD_Show()
        { }
    }
}
