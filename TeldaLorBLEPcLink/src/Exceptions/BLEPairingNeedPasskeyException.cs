#region Using Directives

using System;

#endregion

namespace TeldaLor.BLE_PcLink.Exceptions
{
    /*
     * If the computer fails to pair with the meter,this exception will be thrown to notifiy peer.
     */
    public class BLEPairingNeedPasskeyException : Exception
    {
        public BLEPairingNeedPasskeyException()
        {}

        public BLEPairingNeedPasskeyException(string message)
            : base(message)
        {}
    }
}
