/*
 * Names the meter kinds; MeterManager.GetConnectedMeter builds a meter for each one except
 * BWMeter.
 */
namespace TeldaLor.BLE_PcLink.Meter
{
    public enum MeterType
    {
        BGMeter,
        BPMeter,
        IRTMeter,
        BWMeter,
        SPO2,
        TD3400
    }
}
