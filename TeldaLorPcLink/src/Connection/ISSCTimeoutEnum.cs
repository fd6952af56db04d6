using System.IO.Ports;
using System.Linq;

namespace TeldaLor.PcLink.Connection
{
    public enum ISSCTimeoutEnum
    {
        /// <summary> 10000 AT Configure in LinkSuccess Stage </summary>
        LinkConfigTimeOut = 10000,

        /// <summary> 20000 waitting for success/failure response </summary>
        LinkSetupTimeOut = 20000,

        /// <summary> 10000 waitting for success/failure response </summary>
        LinkTerminateTimeOut = 10000,

        /// <summary> 45000 for discovery (outside of class, in Meter!!!) </summary>
        DiscoveryTimeOut = 45000,

        /// <summary> 1000 AT ATCM to check one time connection status</summary>
        ATCMDTimeOut = 1000,

        /// <summary> 10000 for other command ,(write AT command, PC to BT module)</summary>
        ATCMDWriteTimeOut = 10000,

        /// <summary> 3000 for BT module (successfully linked), AT bypass to transfer data from PC to BT module, then translate over SPP protocol to meter.</summary>
        ATByPassTimeOut = 3000,
    }

}
