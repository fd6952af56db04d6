/*
 * Plain holder of gateway, device, PIN, APN and ID strings as public fields, with no behaviour.
 */
namespace TeldaLor.PcLink.Meter
{
    public class Td3261_GPRSConfig
    {
        public string GateWayType;
        public string DeviceType;
        public string GateWayID;
        public string PINCode;
        public string PIN2Code;
        public string DeviceID;
        public string APN;
    }
}
