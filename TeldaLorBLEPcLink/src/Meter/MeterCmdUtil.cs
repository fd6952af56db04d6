/*
 * Builds and checks the byte frames sent to and from meters, and pulls MAC strings out of device
 * IDs. A frame ends in one byte holding the low 8 bits of the sum of all earlier bytes.
 * AppendOneByteCheckSumToCmd adds that byte to an outgoing frame, and IsDoLastByteCheckSumSuccess
 * recomputes it over a received one; both use CalcOneByteCheckSum. The two MAC helpers are
 * separate string parsers, and ConvertToHexString only formats bytes for display.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace TeldaLor.BLE_PcLink.Meter
{
    public static class MeterCmdUtil
    {
        /// <summary>
        /// Output is two-digit uppercase hex, comma-joined inside brackets: {0x0A, 0xFF} gives
        /// "[0A,FF]", an empty array gives "[]" and null gives the text "null".
        /// </summary>
        public static String ConvertToHexString(byte[] cmd)
        {
            if (cmd == null)
            {
                return "null";
            }
            StringBuilder builder = new StringBuilder("[");
            for (int j = 0; j < cmd.Length; j++)
            {
                builder.Append(String.Format("{0:X2}", cmd[j]));
                if (j != cmd.Length - 1) builder.Append(",");
            }
            builder.Append("]");

            return builder.ToString();
        }

        /// <summary>
        /// Sums from startIndex to endIndex inclusive and keeps the low 8 bits. The frame
        /// {51,24,00,00,00,00,A3} sums to 0x118, so the result is 0x18. An end index below the
        /// start index sums nothing and yields 0.
        /// </summary>
        public static byte CalcOneByteCheckSum(byte[] cmd, int startIndex, int endIndex)
        {
            int chksum = 0;
            for (int i = startIndex; i <= endIndex; i++)
            {
                chksum += cmd[i];
            }
            return (byte)(chksum & 0xff);
        }

        /// <summary>
        /// Returns a new array one byte longer and leaves the input unchanged; an empty input
        /// yields the single byte 0x00.
        /// </summary>
        public static byte[] AppendOneByteCheckSumToCmd(byte[] sourceCmd)
        {
            byte chkSum = CalcOneByteCheckSum(sourceCmd, 0, sourceCmd.Length - 1);
            byte[] appendedCmd = new byte[sourceCmd.Length + 1];
            Array.Copy(sourceCmd, appendedCmd, sourceCmd.Length);
            appendedCmd[appendedCmd.Length - 1] = chkSum;
            return appendedCmd;
        }

        /// <summary>
        /// The last byte must equal the sum of all the bytes before it. A one-byte frame passes
        /// only if that byte is 0, and an empty array throws IndexOutOfRangeException.
        /// </summary>
        public static bool IsDoLastByteCheckSumSuccess(byte[] cmd)
        {
            byte lastByte = cmd[cmd.Length - 1];
            byte chkSum = CalcOneByteCheckSum(cmd, 0, cmd.Length - 2);
            if (lastByte == chkSum)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 由已配對裝置(GATT服務)的ID取出MAC: 位於 '_' 與 '#' 之間的12個16進位字元
        /// </summary>
        /// <param name="UID">device id</param>
        /// <returns>MAC (12 hex digits), 找不到時為空字串</returns>
        public static string find_MAC_Address_for_Pair(string UID)
        {
            string MAC = string.Empty;
            List<string> MAC_List = new List<string>();

            // Each pass takes the text between the nearest '_' before the next '#' and that '#',
            // then drops everything up to and including the '#'. For example, "a_0123456789AB#b"
            // yields "0123456789AB"; a '#' with no '_' before it in the remaining text adds
            // nothing.
            while (true)
            {
                int index = UID.IndexOf("#");
                if (index == -1)
                {
                    break;
                }
                else
                {
                    int index1 = UID.LastIndexOf('_', index);
                    if ((index != -1) && (index1 != -1))
                        MAC_List.Add(UID.Substring(index1 + 1, index - index1 - 1));
                    UID = UID.Substring(index + 1);
                }
            }

            foreach (string s in MAC_List)
            {
                // The first candidate of exactly 12 characters is returned, and its characters are
                // not checked to be hex. If there is no such candidate, the result stays empty.
                if (s.Length == 12)
                {
                    MAC = s;
                    break;
                }
            }
            return MAC;
        }

        /// <summary>
        /// 由未配對裝置(BluetoothLE#BluetoothLExx:xx:xx:xx:xx:xx-xx:xx:xx:xx:xx:xx)的ID取出裝置的MAC(12個16進位字元)
        /// </summary>
        /// <param name="UID">device id</param>
        /// <returns>MAC (12 hex digits), 找不到時為空字串</returns>
        public static string find_MAC_Address_for_Unpair(string UID)
        {
            // Takes the text after the last '-' with its colons removed; with no '-' the whole ID
            // is used. For example, "x-aa:bb:cc:dd:ee:ff" gives "aabbccddeeff".
            string MAC = UID.Substring(UID.LastIndexOf('-') + 1).Replace(":", "");
            return MAC.Length == 12 ? MAC : string.Empty;
        }
    }
}
