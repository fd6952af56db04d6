/*
 * Stateless helpers for the byte frames exchanged with meters. They cover hex dumps for logging,
 * one- and two-byte additive checksums, a fixed-reply check, string-to-byte packing and echo
 * comparison. Each method works only on the arrays and indexes passed in.
 */
using System;
using System.Text;

namespace TeldaLor.PcLink.Meter
{
    public static class MeterCmdUtil
    {
        public static String ConvertToHexString(byte[] cmd)
        {
            // A null array gives the text "null" instead of throwing, an empty array gives "[]",
            // and {0x51,0x24} gives "[51,24]".
            if (cmd == null)
            {
                return "null";
            }
            StringBuilder builder = new StringBuilder("[");
            for (int j = 0; j < cmd.Length; j++)
            {
                builder.Append(String.Format("{0:X2}",cmd[j]));
                if (j != cmd.Length - 1) builder.Append(",");
            }
            builder.Append("]");

            return builder.ToString();
        }

        public static byte CalcOneByteCheckSum(byte[] cmd, int startIndex, int endIndex)
        {
            // Sums the bytes from startIndex through endIndex inclusive and keeps the low eight
            // bits, so 0x51+0x24+0xA3 = 0x118 gives 0x18.
            int chksum = 0;
            for (int i = startIndex; i <= endIndex; i++)
            {
                chksum += cmd[i];
            }
            return (byte)(chksum & 0xff);
        }

        /// <summary>
        /// 計算2Byte checksum
        /// </summary>
        /// <param name="cmd">byte array</param>
        /// <param name="startIndex">start Index</param>
        /// <param name="endIndex">end Index</param>
        /// <returns>int (2 bytes)</returns>
        public static int CalcTwoByteCheckSum(byte[] cmd, int startIndex, int endIndex)
        {
            // Parity is taken from the absolute index, not from startIndex. Even positions add as
            // low bytes and odd positions add shifted into the high byte, so {0x01,0x02} over 0..1
            // gives 0x0201. A range that starts at an odd index treats its first byte as a high
            // byte. Carries beyond 16 bits are dropped.
            int chksum = 0;
            for (int i = startIndex; i <= endIndex; i++)
            {
                if (i % 2 == 0)
                {
                    chksum += cmd[i];
                }
                else
                {
                    chksum += (cmd[i] << 8);
                }
            }
            return chksum & 0xffff;
        }

        /// <summary>
        /// 檢查是否為正確的 0x54 回應: 51 54 00 00 00 00 A5 4A
        /// </summary>
        /// <param name="rx54Cmd"></param>
        /// <returns></returns>
        public static bool IsReceiveCorrectRx54Cmd(byte[] rx54Cmd)
        {
            // The length test comes first, so a short array returns false before any index is
            // read; a null array still throws.
            if ((rx54Cmd.Length >= 8) && (rx54Cmd[0] == 0x51) && (rx54Cmd[1] == 0x54) && (rx54Cmd[2]==0) && (rx54Cmd[3] ==0) &&
                (rx54Cmd[4] == 0) && (rx54Cmd[5] == 0) && (rx54Cmd[6] == 0xa5) && (rx54Cmd[7] == 0x4a))
            {
                return true;
            }
            return false;
        }

        public static byte[] AppendOneByteCheckSumToCmd(byte[] sourceCmd)
        {
            // Returns a new array one byte longer and leaves the source array unchanged.
            byte chkSum = CalcOneByteCheckSum(sourceCmd, 0, sourceCmd.Length - 1);
            byte[] appendedCmd = new byte[sourceCmd.Length + 1];
            Array.Copy(sourceCmd, appendedCmd, sourceCmd.Length);
            appendedCmd[appendedCmd.Length - 1] = chkSum;
            return appendedCmd;
        }
        public static bool IsDoLastByteCheckSumSuccess(byte[] cmd)
        {
            // Compares the last byte with the sum of all the bytes before it, so any array
            // produced by AppendOneByteCheckSumToCmd passes. An empty array throws, and a one-byte
            // array passes only when that byte is 0.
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
        /// 轉換文字到Byte
        /// </summary>
        /// <param name="content">內容</param>
        /// <returns>byte[]</returns>
        public static byte[] ConvertStringToByte(String content)
        {
            // Encoding.Default depends on the runtime: it is the system ANSI code page on .NET
            // Framework and UTF-8 on .NET Core and later, so non-ASCII text can encode differently
            // on different hosts.
            byte[] bytes = System.Text.Encoding.Default.GetBytes(content);
            return bytes;
        }

        /// <summary>
        /// 轉換文字到Byte
        /// </summary>
        /// <param name="content">內容</param>
        /// <param name="length">Byte大小</param>
        /// <returns>不足補 0x00</returns>
        public static byte[] ConvertStringToByte(String content, int length)
        {
            // The result is always exactly length bytes, padded with zeros, and null content gives
            // all zeros. GetBytes throws ArgumentException when the encoded text needs more than
            // length bytes.
            byte[] ret = new byte[length];
            if (content != null)
            {
                System.Text.Encoding.Default.GetBytes(content, 0, content.Length, ret, 0);
            }
            return ret;
        }

        public static string getString(byte[] data, int startIdx, int endIdx)
        {
            String retValue = String.Empty;
            // endIdx is exclusive, and the first 0x00 ends the string. Each byte maps to the char
            // with the same code, and leading and trailing white space is trimmed.
            for (int i = startIdx; i < endIdx; i++)
            {
                if (data[i] == 0x00)
                {
                    break;
                }
                retValue += Convert.ToChar(data[i]);
            }
            return retValue.Trim();
        }

        ///<summary>
        /// <para>method:check respose is echo back the command </para>
        ///</summary>
        /// <param name="txCmd"> send command</param>
        /// <param name="rxCmd"> response </param>
        /// <returns>true , false</returns>
        public static bool checkEchoCmd(byte[] txCmd, byte[] rxCmd)
        {
            // The last byte of txCmd is left out of the comparison, so the two arrays may differ
            // there. rxCmd must be at least txCmd.Length - 1 long, or indexing throws.
            for (int i = 0; i < txCmd.Length-1; i++)
            {
                if (txCmd[i] != rxCmd[i])
                    return false;
            }

            return true;
        }
    }
}
