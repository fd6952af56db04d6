/*
 * Byte-backed display units, numbered from 0 in the order listed, with mgdL first and mg_L last.
 */
namespace NewMSChart.Define
{
    public enum UnitEnum:byte
    {
        mgdL,
        mmol,
        uM,
        gdL,
        percent,
        mmHg,
        kPa,
        bpm,
        bmi,
        celsius,
        fahrenheit,
        kg,
        pound,
        mg_L
    }

}
