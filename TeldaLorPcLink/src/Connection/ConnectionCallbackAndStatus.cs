/*
 * Declares a callback type that receives an AbstractConnection, and a status enumeration for
 * command, connect, disconnect, AT command and discovery outcomes, with Non as zero.
 */
using log4net;
using System.Management;

namespace TeldaLor.PcLink.Connection
{
    public delegate void MeterIsConnectedCallback(AbstractConnection connection);

    public enum ISSCStatusEnum
    {
        Non,
        CommandSuccess,
        CommandFail,
        ConnectSuccess,
        ConnectFail,
        ConnectTimeout,
        DisconnectByUser,
        DisconnectByTimeout,
        CreatingNewLink,
        DiscoveryNewDevice,
        ATCmdSuccess,
        ATCmdFail,
        DiscoverySuccess,
        DiscoveryFail,

    }
}
