namespace TeldaLor.PcLink.Connection
{
    /// <summary>
    /// Connection through the serial port of a Stollmann Bluetooth module: RS232Connection opened as a
    /// Bluetooth port (RS232Connection(string, bool)).
    /// </summary>
    public class StollmannBluetoothConnection : RS232Connection
    {
        public StollmannBluetoothConnection(string macAddress, string portName, BaudRateType baudRate) : this(portName, baudRate)
        {
        }

        public StollmannBluetoothConnection(string portName, BaudRateType baudRate) : base(portName, true)
        {
        }
    }
}
