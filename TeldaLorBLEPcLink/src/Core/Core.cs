// Namespace imported by Meter/GenBgmMeter.cs; it holds no types.
namespace TeldaLor.BLE_PcLink.Core
{
}
