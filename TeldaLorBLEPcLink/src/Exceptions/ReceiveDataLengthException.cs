#region Using Directives

using System;

#endregion

namespace TeldaLor.BLE_PcLink.Exceptions
{
    /*
     * If the length of receives data from meter  doesn't equal to the fixed length of some certain command,
     * this exception will be thrown by the communication module.
     */
    internal class ReceiveDataLengthException : Exception
    {
        public ReceiveDataLengthException()
        {}

        public ReceiveDataLengthException(string message)
            : base(message)
        {}
    }
}
