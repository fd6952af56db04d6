namespace TeldaLor.PcLink.Connection
{
    /// <summary>
    /// ST HID cable (VID 255A / PID 4FFF): the same HID-to-UART calls as the SiliconLabs cable,
    /// found by the ST vendor and product id.
    /// </summary>
    public class ST_HIDConnection : SiliconLabHIDConnection
    {
        public ST_HIDConnection(ushort meterVID, ushort meterPID)
            : base(meterVID, meterPID)
        {
        }
    }
}
