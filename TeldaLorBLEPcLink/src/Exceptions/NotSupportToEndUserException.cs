#region Using Directives

using System;

#endregion

namespace TeldaLor.BLE_PcLink.Exceptions
{
    /*
     * Some version of meter like ALL_TD_3220_0xyz or ALL_TD_4220_0xyz can be invoked the method to clear the pairing, 
     * for it opens the BLE password function in the meter firmware program.However,it can be execute by either manufacturee or end-user,
     * from the perspective of security,The manufacturee needs to contact the end-user to open this function for some special method.(
     * eg, setPairingCode() and clearPairing()).
     */
    public class NotSupportToEndUserException : Exception
    {
        public NotSupportToEndUserException()
        {}

        public NotSupportToEndUserException(string message)
            : base(message)
        {}
    }
}
