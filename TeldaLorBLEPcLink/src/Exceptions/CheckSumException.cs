#region Using Directives

using System;

#endregion

namespace TeldaLor.BLE_PcLink.Exceptions
{
    /*
     * If the checksum hashcode byte for the transfer command is incorrect,this exception will be thrown by
     * the communication module.
     */

    public class CheckSumException : Exception
    {
        public CheckSumException()
        {}

        public CheckSumException(string message)
            : base(message)
        {}
    }
}
