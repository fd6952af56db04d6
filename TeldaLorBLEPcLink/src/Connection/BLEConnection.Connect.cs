/*
 * Connects to a paired meter over GATT: finds the service whose device id contains the MAC, opens
 * its notify characteristic and subscribes RXCharacteristic_ValueChanged to it. The outcome is not
 * returned. It goes into conn_FLAG and, as one BLE_struct, into ble_struct2DLL under its lock.
 */
using System;
using System.Threading.Tasks;
using Windows.Devices.Bluetooth;
using Windows.Devices.Bluetooth.GenericAttributeProfile;

namespace TeldaLor.BLE_PcLink.Connection
{
    public partial class BLEConnection
    {
        /// <summary>
        /// 依MAC找到已配對的裝置, 取得服務(MeterService)與特徵值並開啟通知; 結果放入 ble_struct2DLL.
        /// </summary>
        /// <param name="MAC"></param>
        /// <returns></returns>
        async Task ConnectBLE(string MAC)
        {
            BLE_struct blejava = new BLE_struct();
            try
            {
                // TD3400 meters notify on their own UUID; every other mode uses Teldalor_bus_UUID.
                Guid notifyUUID = Teldalor_bus_UUID;
                if (_eMeterMode == eBLEMeterMode.TD3400)
                    notifyUUID = TD3400_Notify_UUID;

                await getDeviceList(false);
                string checkSelector = string.Empty;
                foreach (var item in Device_List)
                {
                    // Case-insensitive substring match of the MAC within the device id; the first
                    // match wins.
                    if (item.UID.ToUpper().Contains(MAC.ToUpper()))
                    {
                        checkSelector = item.UID;
                        break;
                    }
                }

                // MeterService is assigned only when a match was found.
                if (checkSelector != string.Empty)
                    MeterService = await GattDeviceService.FromIdAsync(checkSelector);

                if (MeterService == null)
                {
                    blejava.CMD = BLE_Result.Connect_BLE_FAIL_Device_miss;
                }
                else
                {
                    // Cached mode reads from the system's GATT cache; only the first matching
                    // characteristic is used.
                    var characteristicsResult = await MeterService.GetCharacteristicsForUuidAsync(notifyUUID, BluetoothCacheMode.Cached);
                    if (characteristicsResult.Status != GattCommunicationStatus.Success || characteristicsResult.Characteristics.Count == 0)
                    {
                        blejava.CMD = BLE_Result.Connect_BLE_FAIL;
                    }
                    else
                    {
                        GattCharacteristic characteristic = characteristicsResult.Characteristics[0];
                        // Notifications must be enabled on the client configuration descriptor
                        // before ValueChanged fires.
                        GattCommunicationStatus status = await characteristic.WriteClientCharacteristicConfigurationDescriptorAsync(GattClientCharacteristicConfigurationDescriptorValue.Notify);
                        if (status == GattCommunicationStatus.Success)
                        {
                            characteristic.ValueChanged += RXCharacteristic_ValueChanged;
                            formatCharacteristic = characteristic;
                            blejava.CMD = BLE_Result.Connect_BLE_OK;
                        }
                        else
                        {
                            blejava.CMD = BLE_Result.Connect_BLE_FAIL_Set_notifications;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception, including one from the device search, ends as
                // Connect_BLE_Exception.
                blejava.CMD = BLE_Result.Connect_BLE_Exception;
            }

            // Only Connect_BLE_OK counts as success.
            conn_FLAG = (blejava.CMD == BLE_Result.Connect_BLE_OK) ? ConnectBLE_FLAG.success : ConnectBLE_FLAG.fail;
            lock (ble_struct2DLL_Lock)
            {
                ble_struct2DLL.Add(blejava);
            }
        }
    }
}
