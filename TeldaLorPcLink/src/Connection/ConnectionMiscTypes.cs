/*
 * Enumerations for serial links: baud-rate sets whose values equal the rate in bits per second,
 * Bluetooth module variants and HID link types.
 */
namespace TeldaLor.PcLink.Connection
{
    public enum CipherLabBaudRateType { BR2400 = 2400, BR4800 = 4800, BR9600 = 9600, BR19200 = 19200, BR38400 = 38400, BR57600 = 57600, BR115200 = 115200 }

    public enum BaudRateType { NotDefined, BR9600 = 9600, BR19200 = 19200, BR38400 = 38400, BR57600 = 57600, BR115200 = 115200 }

    public enum BluetoothType { Type2, Type3 }

    public enum HIDConnectionType { UART = 1, BTDongle = 2 }



    /// <summary>
    /// These values are codes from 0 to 11 ordered from fastest to slowest, not the rates
    /// themselves.
    /// </summary>
    public enum BaudRateEnum : byte { BR921600 = 0, BR460800 = 1, BR230400 = 2, BR115200 = 3, BR57600 = 4, BR38400 = 5, BR28800 = 6, BR19200 = 7, BR14400 = 8, BR9600 = 9, BR4800 = 10, BR2400 = 11 }
}
