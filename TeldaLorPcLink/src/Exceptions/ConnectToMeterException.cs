/*
 * Thrown by ConnectMeter when the stored MAC address is not exactly 12 characters long.
 */
using System;

namespace TeldaLor.PcLink.Exceptions
{
    public class ConnectToMeterException : Exception
    {
        public ConnectToMeterException()
        {
            
        }

        public ConnectToMeterException(string message):base(message)
        {
            
        }

    }
}
