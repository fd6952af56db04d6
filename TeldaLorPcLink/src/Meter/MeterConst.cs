/*
 * Re-exposes AbstractMeter.NOT_CARE under the MeterConst name.
 */
namespace TeldaLor.PcLink.Meter
{
    public static class MeterConst
    {
        public const byte NOT_CARE = AbstractMeter.NOT_CARE;
    }
}
