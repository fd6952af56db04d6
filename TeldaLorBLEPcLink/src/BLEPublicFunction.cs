/*
 * Reports whether any Bluetooth radio on the computer is switched on. It blocks on the Windows
 * radio list, and any failure reads as off.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Windows.Devices.Radios;

namespace TeldaLor.BLE_PcLink
{
    public class BLEPublicFunction
    {
        /// <summary>
        /// 電腦的藍牙是否開啟.
        /// </summary>
        /// <returns></returns>
        public bool BluetoothIsOpen()
        {
            try
            {
                var radios = Task.Run(async () => await Radio.GetRadiosAsync()).Result;
                return radios.Any(r => r.Kind == RadioKind.Bluetooth && r.State == RadioState.On);
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
