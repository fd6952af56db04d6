namespace TeldaLor.PcLink.Connection
{
    /// <summary>
    /// RS232Connection for the serial port of a Bluetooth link (see ConnectionManager.CreateBTRS232Connection):
    /// opened as a Bluetooth port, which stays open between commands.
    /// </summary>
    public class RS232Connection_forBT : RS232Connection
    {
        public RS232Connection_forBT(string portName, BaudRateType baudRate) : base(portName, true)
        {
        }

        public RS232Connection_forBT(string portName, bool isBT) : base(portName, isBT)
        {
        }
    }
}
