using log4net;
using System.Reflection;

namespace TeldaLor.PcLink.Connection
{
    public static class ConnectionManager
    {
        /// <summary>
        /// meter traditional connection
        /// </summary>
        /// <param name="portName"></param>
        /// <param name="baudRate"></param>
        /// <returns></returns>
        #region RS232 connection
        public static RS232Connection CreateRS232Connection(string portName, BaudRateType baudRate)
        {
            return new RS232Connection(portName, baudRate);
        }

        /// <summary>
        /// 2016/01/11
        /// 傳統RS232連線
        /// 先預設用19200進行連線(此方法無法搭配CipherLabTD-8888使用)
        /// true：使用StollmannBT
        /// false：使用SPP
        /// </summary>
        public static RS232Connection CreateRS232Connection(string portName, bool isBT)
        {
            return new RS232Connection(portName, isBT);
        }
        /// <summary>
        /// 2016/01/08
        /// 使用BLUETOOTH時請使用此函式
        /// 原因為 最初測試傳統連線部分跟藍芽連線部分時
        /// 發現傳統連線在與AOJ-30連線時的確是能夠使用但與IR選轉頭連線時
        /// 會無法使用...經過說明後...發現...問題可能出在
        /// 在CreateRS232Connection()</> "serialPort.DtrEnable = false;"
        /// 之後的參數上...
        /// 因為與AOJ-30藍芽連線時並不需要設定BaudRate
        /// 故疑似在該動作後導致IR接收端無法被啟動...
        /// 因此新增此方法...動作(取消BaudRate設定)與原方法其他設定相同
        /// </summary>
        /// <returns></returns>
        public static RS232Connection_forBT CreateBTRS232Connection(string portName, BaudRateType baudRate)
        {
            return new RS232Connection_forBT(portName,baudRate);
        }
        public static RS232Connection_forBT CreateBTRS232Connection(string portName, bool isBT)
        {
            return new RS232Connection_forBT(portName,isBT);
        }
        #endregion

        /// <summary>
        /// stollmann bluetooth connection
        /// fix 2015/02/13
        //1.Fixed open com port procedure when bluetooth disconnect Meter or Meter disconnect link.
        //2.Add function for using Stollmann update version is not work.
        //(2015/02/13)
        /// </summary>
        /// <param name="macAddress"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        /// <summary>
        /// 2015/01/23
        /// 提供傳入BD address的option(如果連線使用CheckingSystemService
        /// 即無法收到ScanCB會導致連線失敗，但是藍牙模組正常運作時可用空字串
        /// 或null與原方法一致)，但在cbutton將會轉給RS232Connection.cs處理
        /// 為保持原方法與CheckingSystemService.dll一樣退回多加一個參數(BD address)
        /// 
        /// 藍牙連線讀取BD Address的方式
        /// 1.直接讀取BT模組機身
        /// 2.透過錄音程式來讀取
        /// 若此BD Address是透過第二種方式取得該如何實作函式
        /// </summary>
        /// <returns></returns>
        #region Stollmann Bluetooth conection
        public static StollmannBluetoothConnection CreateStollmannBTConnection(string macAddress, string portName, BaudRateType baudRate) 
        {                        
            return new StollmannBluetoothConnection(macAddress, portName, baudRate);
        }

        public static StollmannBluetoothConnection CreateStollmannBTConnection(string portName, BaudRateType baudRate)
        { 
            return new StollmannBluetoothConnection(portName, baudRate);
        }
        #endregion

        /// <summary>
        /// 2015/01/23
        /// 提供傳入BD address的option(如果連線使用CheckingSystemService
        /// 即無法收到ScanCB會導致連線失敗，但是藍牙模組正常運作時可用空字串
        /// 或null與原方法一致)
        /// 為保持原方法與CheckingSystemService.dll一樣退回多加一個參數(BD address)
        /// 
        /// 藍牙連線讀取BD Address的方式
        /// 1.直接讀取BT模組機身
        /// 2.透過錄音程式來讀取
        /// 若此BD Address是透過第二種方式取得該如何實作函式
        /// </summary>
        /// <param name="meterVID"></param>
        /// <param name="meterPID"></param>
        /// <param name="baudRate"></param>
        /// <returns></returns>

        /// <summary>
        /// HID SiliconLab
        /// </summary>
        /// <param name="meterVID"></param>
        /// <param name="meterPID"></param>
        /// <param name="baudRate"></param>
        /// <returns></returns>
        #region HID SiliconLab type
        public static SiliconLabHIDConnection CreateSiliconLabHIDConnection(ushort meterVID, ushort meterPID, BaudRateType baudRate)
        {            
            return new SiliconLabHIDConnection(meterVID, meterPID, baudRate);
        }
        public static SiliconLabHIDConnection CreateSiliconLabHIDConnection(ushort meterVID, ushort meterPID, HIDConnectionType conType)
        {
            return new SiliconLabHIDConnection(meterVID, meterPID, conType);
        }

        public static SiliconLabHIDConnection CreateSiliconLabHIDConnection(ushort meterVID, ushort meterPID, string mac)
        {
            return new SiliconLabHIDConnection(meterVID, meterPID, mac, btType);
        }
        public static SiliconLabHIDConnection CreateSiliconLabHIDConnection(ushort meterVID, ushort meterPID)
        {
            return new SiliconLabHIDConnection(meterVID, meterPID);
        }

        public static SiliconLabHIDConnection CreateSiliconLabHIDConnection(ushort meterVID, ushort meterPID, string mac, BluetoothType btType)
        {
            return new SiliconLabHIDConnection(meterVID,
                                               meterPID,
                                               mac,
                                               btType);
        }
        #endregion
        private static BluetoothType btType = BluetoothType.Type3;
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
