/*
 * Plain holder of four public GPRS setting strings, gateway type and ID, PIN code and APN, all
 * null until set.
 */
namespace TeldaLor.PcLink.Meter
{
    public class Td3166_GPRSConfig
    {
        public string GateWayType;
        public string GateWayID;
        public string PINCode;
        public string APN;

        public Td3166_GPRSConfig()
        {
        }
           
    }

}
