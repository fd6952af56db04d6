#region Using Directives

using System;

#endregion

namespace TeldaLor.BLE_PcLink.Exceptions
{
    /*
     * This exception will be thrown when fail to connect a meter ,for example ,the meter maybe disabled sending data
     * by bluetooth .
     */
    public class ConnectToMeterException : Exception
    {
        public ConnectToMeterException()
        {}

        public ConnectToMeterException(string message)
            : base(message)
        {}
    }
}
