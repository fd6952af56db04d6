#region Using Directives

using System;

#endregion

namespace TeldaLor.BLE_PcLink.Exceptions
{
    /*
     * If it invokes a method to send a command that it's not supported by the meter,this method will throw
     * this exception.
     */
    public class NotSupportCommand : Exception
    {
        public NotSupportCommand()
        {}

        public NotSupportCommand(string message)
            : base(message)
        {}
    }
}
