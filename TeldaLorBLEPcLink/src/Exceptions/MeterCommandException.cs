#region Using Directives

using System;

#endregion

namespace TeldaLor.BLE_PcLink.Exceptions
{
    /*
     * If the send command is introduced unknowable exception except ReceiveDataLengthException and CheckSumException,
     * this exception will be thrown.
     */
    public class MeterCommandException : Exception
    {
        public MeterCommandException()
        {}

        public MeterCommandException(string message)
            : base(message)
        {}
    }
}
