/*
 * Adds nothing to ChartApperance; construction just applies the base defaults.
 */
namespace NewMSChart.Define
{
    public class MPSDDayApperence:ChartApperance
    {
        public MPSDDayApperence() : base()
        {
        }
    }
}
