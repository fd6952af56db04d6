/*
 * Drives a meter over the inherited connection by sending fixed-layout command frames and decoding
 * the reply. Each frame starts with 0x51, has the opcode in byte 1 and ends with 0xA3, and the
 * expected reply is one byte longer: 7→8, 21→22 or 133→134. GetRecord reads two half-records and
 * joins them into one record. The remaining methods each run a short, independent exchange for
 * system flags, unlocking, APN text, the 16-byte key, SIM strings, checksummed EEPROM reads, the
 * GPRS profile and URLs. setTeleProfile is the one multi-step exchange: it reads the current
 * profile, merges the given fields into it and writes the result back.
 */
using System;
using TeldaLor.PcLink.Connection;
using log4net;
using TeldaLor.PcLink.Meter.Record;

namespace TeldaLor.PcLink.Meter
{
    public class Td3261 : AbstractMeter
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(Td3166));

        private MeterInfo meterInfo;

        /// <summary>
        /// Passes the per-byte and per-command send delays, the receive timeout and the retry count
        /// straight to AbstractMeter.
        /// </summary>
        public Td3261(AbstractConnection connection, int txOneByteDelayInMs, int txCommandDelayInMs, int rxTimeoutInMS, int retryTimes)
            : base(connection, txOneByteDelayInMs, txCommandDelayInMs, rxTimeoutInMS, retryTimes)
        {
        }

        public Td3261(AbstractConnection connection)
            : base(connection)
        {
        }

        /// <summary>
        /// Reads one stored record with two 7-byte requests for the same index and user: opcode
        /// 0x25 returns the first four payload bytes and opcode 0x26 returns the next four. A bit
        /// in the joined buffer then picks which record class decodes it.
        /// </summary>
        public override AbstractRecord GetRecord(int recIndex, MeterUserNo userNo)
        {
            int recordIndexLow = 0;
            int recordIndexHigh = 0;
            // The index goes out little-endian in bytes 2 and 3. For example, 300 (0x12C) gives
            // low 0x2C and high 0x01, while 200 gives low 200 and high 0. The (byte) casts keep
            // only 8 bits of each part.
            if (recIndex > 0xFF)
            {
                recordIndexLow = recIndex & 0xFF;
                recordIndexHigh = recIndex >> 8;
            }
            else
            {
                recordIndexLow = recIndex;
            }
            // userNo travels as byte 5 of both requests. Each 8-byte reply carries its four data
            // bytes at positions 2 to 5.
            byte[] data1 = connection.SendAndReceive(new byte[] { 0x51, 0x25, (byte)recordIndexLow, (byte)recordIndexHigh, 0x00, (byte)userNo, 0xA3 }, 8);
            byte[] data2 = connection.SendAndReceive(new byte[] { 0x51, 0x26, (byte)recordIndexLow, (byte)recordIndexHigh, 0x00, (byte)userNo, 0xA3 }, 8);

            // Bytes 0–3 come from the 0x25 reply and bytes 4–7 from the 0x26 reply, in reply
            // order.
            byte[] dataBuf = new byte[8];
            dataBuf[0] = data1[2];
            dataBuf[1] = data1[3];
            dataBuf[2] = data1[4];
            dataBuf[3] = data1[5];
            dataBuf[4] = data2[2];
            dataBuf[5] = data2[3];
            dataBuf[6] = data2[4];
            dataBuf[7] = data2[5];

            // (x & 0x80) / 0x80 is 1 exactly when bit 7 of byte 2 is set. For example, 0x85
            // selects BloodPressure and 0x05 selects BloodGlucose2in1.
            if (((dataBuf[2] & 0x80) / 0x80) == 0)
                return new BloodGlucose2in1(dataBuf);
            else
                return new BloodPressure(dataBuf);
        }

        /// <summary>
        /// Writes the first four bytes of sysFlag into bytes 2–5 of opcode 0x31. It returns true
        /// only when a reply of at least 8 bytes comes back. Any exception, including a null
        /// sysFlag or one shorter than four bytes, is caught and turned into false.
        /// </summary>
        public bool setSystemFlag(byte[] sysFlag)
        {
            try
            {
                byte[] cmdBuff = new byte[7];
                cmdBuff[0] = 0x51;
                cmdBuff[1] = 0x31;

                for (int i = 0; i < 4; i++)
                    cmdBuff[2 + i] = sysFlag[i];
                cmdBuff[6] = 0xA3;

                byte[] response = connection.SendAndReceive(cmdBuff, 8);

                if ((response == null) || (response.Length < 8))
                    return false;
                else
                    return true;

            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// Sends opcode 0x21 with an all-zero payload and copies reply bytes 2–5 into a new 4-byte
        /// array, in the same layout setSystemFlag writes. A missing or short reply gives null,
        /// while connection errors are rethrown.
        /// </summary>
        public byte[] readSystemFlag()
        {
            try
            {
                byte[] cmdBuff = new byte[7];
                cmdBuff[0] = 0x51;
                cmdBuff[1] = 0x21;

                for (int i = 0; i < 4; i++)
                    cmdBuff[2 + i] = 0x00;
                cmdBuff[6] = 0xA3;

                byte[] response = connection.SendAndReceive(cmdBuff, 8);

                if ((response != null) && (response.Length >= 8))
                {
                    byte[] sysFlag = new byte[4];
                    for (int i = 0; i < 4; i++)
                        sysFlag[i] = response[2 + i];

                    return sysFlag;
                }
                else
                    return null;

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 解锁
        /// </summary>
        public void UnLock()
        {
            try
            {
                // Opcode 0x70 carries this fixed four-byte payload. The reply is received but not
                // inspected, so failure only shows as an exception from the connection.
                byte[] cmdBuff = new byte[7];
                cmdBuff[0] = 0x51;
                cmdBuff[1] = 0x70;
                cmdBuff[2] = 0x34;
                cmdBuff[3] = 0x12;
                cmdBuff[4] = 0x78;
                cmdBuff[5] = 0x56;
                cmdBuff[6] = 0xA3;

                byte[] response = connection.SendAndReceive(cmdBuff, 8);

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 读取蓝牙APN
        /// </summary>
        public string readAPN()
        {
            try
            {
                // The 21-byte frames hold a 4-byte header, a 16-byte zero payload in bytes 4–19
                // and the terminator. The APN is fetched in two parts that differ only in byte 2
                // (0x05, then 0x06). Each part's text is taken from reply bytes 4 to 20 through
                // getString, and the two are joined in that order.
                byte[] cmdBuff = new byte[21];
                cmdBuff[0] = 0x51;
                cmdBuff[1] = 0x80;
                cmdBuff[2] = 0x05;
                cmdBuff[3] = 0x01;
                for (int i = 4; i <= 19; i++)
                    cmdBuff[i] = 0x00;
                cmdBuff[20] = 0xA3;

                byte[] response = connection.SendAndReceive(cmdBuff, 22);
                string str1 = MeterCmdUtil.getString(response, 4, 20);

                // The same buffer is reused, and every byte is rewritten so the second request
                // differs from the first only in byte 2.
                cmdBuff[0] = 0x51;
                cmdBuff[1] = 0x80;
                cmdBuff[2] = 0x06;
                cmdBuff[3] = 0x01;
                for (int i = 4; i <= 19; i++)
                    cmdBuff[i] = 0x00;
                cmdBuff[20] = 0xA3;
                response = connection.SendAndReceive(cmdBuff, 22);
                string str2 = MeterCmdUtil.getString(response, 4, 20);

                return str1 + str2;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 设置蓝牙通讯密匙,
        /// </summary>
        /// <param name="aesKey">密匙，最长32字符。0-9, A-F</param>
        public void setAESKey(string aesKey)
        {
            // Only the length is checked here; a shorter key is right-padded with '0' to 32 hex
            // digits before conversion.
            if (aesKey.Length > 32) throw new Exception("Exceed the length limit");
            try
            {
                byte[] cmdBuff;
                byte[] response;
                string tmp = "";
                cmdBuff = new byte[21];
                cmdBuff[0] = 0x51;
                cmdBuff[1] = 0x81;
                cmdBuff[2] = 0x00;
                cmdBuff[3] = 0x00;
                for (int i = 1; i < 17; i++)
                {
                    // Each pass takes the next two hex digits and parses them in base 16 into
                    // payload bytes 4–19. For example, "1A2B" becomes "1A2B" plus 28 zeros, which
                    // gives bytes 0x1A, 0x2B, then fourteen 0x00. A non-hex character makes
                    // Convert.ToByte throw a FormatException, which propagates.
                    tmp = aesKey.PadRight(32, '0').Substring((i - 1) * 2, 2);
                    cmdBuff[3 + i] = Convert.ToByte(tmp, 16);
                }
                cmdBuff[20] = 0xA3;
                // The reply of opcode 0x81 is not examined.
                response = connection.SendAndReceive(cmdBuff, 22);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 读取蓝牙通讯的密匙
        /// </summary>
        public string readAesKey()
        {
            // Read request on opcode 0x80 with fixed selector bytes 0x36, 0x47 and a zero payload.
            // The reply is expected to be 22 bytes.
            byte[] cmdBuff;
            string key = string.Empty;
            cmdBuff = new byte[21];
            cmdBuff[0] = 0x51;
            cmdBuff[1] = 0x80;
            cmdBuff[2] = 0x36;
            cmdBuff[3] = 0x47;
            for (int i = 4; i <= 19; i++)
                cmdBuff[i] = 0x00;
            cmdBuff[20] = 0xA3;
            byte[] buffer;
            try
            {
                buffer = connection.SendAndReceive(cmdBuff, 22);
            }
            catch (Exception e)
            {
                throw e;
            }
            // Reply bytes 4–19 are rendered as two uppercase hex digits each, so the result has 32
            // characters. Bytes 0x1A, 0x2B… become "1A2B…", the same digit layout setAESKey
            // parses.
            for (int i = 1; i < 17; i++)
            {
                key += buffer[3 + i].ToString("X2");
            }
            return key.Trim();
        }

        /// <summary>
        /// 读取3261的SIM卡1的信息 "3KG0"
        /// </summary>
        public string readSIMInfo(SIM1Enum simType)
        {
            byte[] cmdBuff;
            string sim1Type = null;
            try
            {
                // Opcode 0x82 with the enum value in byte 2 and 0x03 in byte 3. This is the
                // request layout readEEPROM uses, but here the reply's checksum is not verified.
                cmdBuff = new byte[21];
                cmdBuff[0] = 0x51;
                cmdBuff[1] = 0x82;
                cmdBuff[2] = (byte)simType;
                cmdBuff[3] = 0x03;
                for (int i = 1; i <= 16; i++)
                    cmdBuff[3 + i] = 0x00;

                cmdBuff[20] = 0xA3;

                byte[] response = connection.SendAndReceive(cmdBuff, 22);
                // A missing or short reply leaves the result null instead of throwing.
                if ((response != null) && (response.Length >= 22))
                {
                    sim1Type = MeterCmdUtil.getString(response, 4, 20);
                }

                return sim1Type;
            }
            catch (Exception e)
            {
                throw e;
            }

        }

        /// <summary>
        /// 读取3261 的SIM卡 2的信息  "KFT0"
        /// </summary>
        public string readSIMInfo(SIM2Enum SIMType)
        {
            string sim2Type = null;
            try
            {
                // Goes through readEEPROM with the enum value as the low address and 2 as the high
                // address. A checksum mismatch therefore surfaces as CheckSumException.
                byte[] response = readEEPROM((byte)SIMType, (byte)2);
                if ((response != null) && (response.Length >= 22))
                {
                    sim2Type = MeterCmdUtil.getString(response, 4, 20);
                }

                return sim2Type;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 读取3261的SIM卡3 的信息 "IMEI" "ICCD"
        /// </summary>
        public string readSIMInfo(SIM3Enum simType)
        {
            byte[] cmdBuff;
            string sim3Type = null;
            // End position handed to getString. It is 19 by default and 18 for IMEI, so the IMEI
            // text stops one byte earlier.
            int strLen = 19;
            try
            {
                // Same opcode 0x80 and byte-3 value 0x01 as readAPN, with the selector taken from
                // the enum.
                cmdBuff = new byte[21];
                cmdBuff[0] = 0x51;
                cmdBuff[1] = 0x80;
                cmdBuff[2] = (byte)simType;
                cmdBuff[3] = 0x01;
                for (int i = 1; i <= 16; i++)
                    cmdBuff[3 + i] = 0x00;
                cmdBuff[20] = 0xA3;

                byte[] response = connection.SendAndReceive(cmdBuff, 22);

                if ((response != null) && (response.Length >= 22))
                {
                    sim3Type = string.Empty;
                    if (simType == SIM3Enum.IMEI)
                        strLen = 18;
                    sim3Type = MeterCmdUtil.getString(response, 4, strLen);
                }

                // The result is trimmed when text was read, and null is kept when the reply was
                // short.
                return sim3Type == null ? null : sim3Type.Trim();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 设置设备的SIM卡号的信息 "3KG0"
        /// </summary>
        public bool setSIMInfo(SIM1Enum simType, string content)
        {
            // Over 16 characters is rejected before anything is sent. This mirrors
            // readSIMInfo(SIM1Enum), writing with opcode 0x83 where that method reads with 0x82,
            // both with byte 3 = 0x03.
            if (content.Length > 16) throw new Exception("Exceed the length limit");

            byte[] cmdBuff;
            byte[] goodsBytes = MeterCmdUtil.ConvertStringToByte(content);
            try
            {
                cmdBuff = new byte[21];
                cmdBuff[0] = 0x51;
                cmdBuff[1] = 0x83;
                cmdBuff[2] = (byte)simType;
                cmdBuff[3] = 0x03;

                // Converted bytes fill payload bytes 4 onward up to their count, and the rest of
                // the 16-byte area is zeroed. The loop bound is the converted byte count, not the
                // string length.
                for (int i = 1; i <= 16; i++)
                {
                    if (i <= goodsBytes.Length)
                        cmdBuff[3 + i] = (byte)goodsBytes[i - 1];
                    else
                        cmdBuff[3 + i] = 0x00;
                }
                cmdBuff[20] = 0xA3;
                byte[] response = connection.SendAndReceive(cmdBuff, 22);

                // Only a null reply counts as failure; its content is not checked.
                if (response == null)
                    return false;
                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        ///  读取EEPROM中指定地址的数据
        /// </summary>
        public byte[] readEEPROM(byte lowByteAddress, byte highByteAddress)
        {
            // Reads the 22-byte block at the given address with opcode 0x82 and returns the whole
            // reply only when its checksum matches.
            byte[] cmdBuff;
            byte[] buf = new byte[15];
            int sumCheck = 0;
            cmdBuff = new byte[21];
            cmdBuff[0] = 0x51;
            cmdBuff[1] = 0x82;
            cmdBuff[2] = (byte)lowByteAddress;
            cmdBuff[3] = (byte)highByteAddress;
            for (int i = 4; i <= 19; i++)
                cmdBuff[i] = 0x00;
            cmdBuff[20] = 0xA3;
            byte[] response;
            try
            {
                response = connection.SendAndReceive(cmdBuff, 22);
            }
            catch (Exception e)
            {
                throw e;
            }

            // The checksum sums eight little-endian 16-bit words from reply bytes 4–19: i=2 uses
            // bytes 4 and 5, and i=9 uses bytes 18 and 19. For example, with byte 4 = 0x02, byte 5
            // = 0x01 and the rest zero, the sum is 0x0102.
            for (int i = 0x02; i <= 0x09; i++)
                sumCheck += (response[2 * i + 1] * 256 + response[2 * i]);

            // Carries above 16 bits are dropped by the masks. The low byte must equal reply byte 2
            // and the high byte reply byte 3; otherwise CheckSumException is thrown.
            byte low = Convert.ToByte(sumCheck & 0xff);
            byte high = Convert.ToByte((sumCheck & 0xff00) >> 8);

            if (low == response[2] && high == response[3])
            {
                buf = response;
            }
            else
            {
                throw new TeldaLor.PcLink.Exceptions.CheckSumException();
            }
            return buf;
        }

        /// <summary>
        ///  设置设备的网络连接参数信息存入EEPROM
        /// </summary>
        public bool setTeleProfile(Td3261_GPRSConfig gprsConfig)
        {
            // Each non-null field must fit its area: 8 bytes for gateway type, PIN2, device type
            // and PIN, and 32 bytes for gateway ID and APN. A null field is allowed and keeps the
            // value already stored in the meter.
            if (gprsConfig.GateWayType != null && gprsConfig.GateWayType.Length > 8 ||
                gprsConfig.PIN2Code != null && gprsConfig.PIN2Code.Length > 8 ||
                gprsConfig.GateWayID != null && gprsConfig.GateWayID.Length > 32 ||
                gprsConfig.DeviceType != null && gprsConfig.DeviceType.Length > 8 ||
                gprsConfig.PINCode != null && gprsConfig.PINCode.Length > 8 ||
                gprsConfig.APN != null && gprsConfig.APN.Length > 32)
                throw new Exception("Exceed the length limit");

            try
            {
                byte[] cmdBuff;
                byte[] goodBytes;
                byte[] apnBytes = MeterCmdUtil.ConvertStringToByte(gprsConfig.APN, 32);

                byte[] response;
                // 133-byte frame: a 4-byte header, a 128-byte payload in bytes 4–131 and the
                // terminator at 132. The current profile is read first with opcode 0x16, and a
                // missing or short reply returns false before anything is written.
                cmdBuff = new byte[21 + 112];
                cmdBuff[0] = 0x51;
                cmdBuff[1] = 0x16;
                cmdBuff[2] = 0x01;
                cmdBuff[3] = 0x00;
                for (int i = 4; i <= 131; i++)
                    cmdBuff[i] = 0x00;
                cmdBuff[132] = 0xA3;
                response = connection.SendAndReceive(cmdBuff, 21 + 112 + 1);

                if (response == null || response.Length < 134)
                    return false;
                // The buffer is reused as the 0x17 write. Payload layout: 4–11 gateway type, 12–19
                // PIN2, 20–51 gateway ID, 52–59 device type, 60–67 PIN, 68–99 device ID, 100–131
                // APN. readTeleProfile reads the same offsets.
                cmdBuff[0] = 0x51;
                cmdBuff[1] = 0x17;
                cmdBuff[2] = 0x01;
                cmdBuff[3] = 0x00;
                if (gprsConfig.GateWayType != null)
                {
                    // Exactly 8 converted bytes are copied, so ConvertStringToByte with a length
                    // of 8 must return at least that many.
                    goodBytes = MeterCmdUtil.ConvertStringToByte(gprsConfig.GateWayType, 8);
                    for (int i = 0; i < 8; i++)
                        cmdBuff[4 + i] = goodBytes[i];
                }
                else
                {
                    // A null field copies its bytes from the profile just read. For example, a
                    // config with only APN set rewrites bytes 100–131 and echoes bytes 4–99
                    // unchanged.
                    for (int i = 0; i < 8; i++)
                        cmdBuff[4 + i] = response[4 + i];
                }
                if (gprsConfig.PIN2Code != null)
                {
                    goodBytes = MeterCmdUtil.ConvertStringToByte(gprsConfig.PIN2Code, 8);
                    for (int i = 0; i < 8; i++)
                        cmdBuff[12 + i] = goodBytes[i];
                }
                else
                {
                    for (int i = 0; i < 8; i++)
                        cmdBuff[12 + i] = response[12 + i];
                }

                if (gprsConfig.GateWayID != null)
                {
                    goodBytes = MeterCmdUtil.ConvertStringToByte(gprsConfig.GateWayID, 32);
                    for (int i = 0; i < 32; i++)
                        cmdBuff[20 + i] = goodBytes[i];
                }
                else
                {
                    for (int i = 0; i < 32; i++)
                        cmdBuff[20 + i] = response[20 + i];
                }
                if (gprsConfig.DeviceType != null)
                {
                    goodBytes = MeterCmdUtil.ConvertStringToByte(gprsConfig.DeviceType, 8);
                    for (int i = 0; i < 8; i++)
                        cmdBuff[52 + i] = goodBytes[i];
                }
                else
                {
                    for (int i = 0; i < 8; i++)
                        cmdBuff[52 + i] = response[52 + i];
                }

                if (gprsConfig.PINCode != null)
                {
                    goodBytes = MeterCmdUtil.ConvertStringToByte(gprsConfig.PINCode, 8);
                    for (int i = 0; i < 8; i++)
                        cmdBuff[60 + i] = goodBytes[i];
                }
                else
                {
                    for (int i = 0; i < 8; i++)
                        cmdBuff[60 + i] = response[60 + i];
                }

                if (gprsConfig.DeviceID != null)
                {
                    goodBytes = MeterCmdUtil.ConvertStringToByte(gprsConfig.DeviceID, 32);
                    for (int i = 0; i < 32; i++)
                        cmdBuff[68 + i] = goodBytes[i];
                }
                else
                {
                    for (int i = 0; i < 32; i++)
                        cmdBuff[68 + i] = response[68 + i];
                }

                if (gprsConfig.APN != null)
                {
                    apnBytes = MeterCmdUtil.ConvertStringToByte(gprsConfig.APN, 32);
                    for (int i = 0; i < 32; i++)
                        cmdBuff[100 + i] = apnBytes[i];
                }
                else
                {
                    for (int i = 0; i < 32; i++)
                        cmdBuff[100 + i] = response[100 + i];
                }
                cmdBuff[132] = 0xA3;
                // The write's reply is checked only for null.
                response = connection.SendAndReceive(cmdBuff, 21 + 112 + 1);
                if (response == null)
                    return false;
                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 读取当前设备的网络连接参数，命令代码0016
        /// </summary>
        public Td3261_GPRSConfig readTeleProfile()
        {
            byte[] cmdBuff;
            byte[] response;
            Td3261_GPRSConfig gprsConfig = new Td3261_GPRSConfig();
            try
            {
                // Same read frame as setTeleProfile's first step. Each field is cut from the reply
                // at its fixed offsets, and the reply length is not checked first.
                cmdBuff = new byte[133];
                cmdBuff[0] = 0x51;
                cmdBuff[1] = 0x16;
                cmdBuff[2] = 0x01;
                cmdBuff[3] = 0x00;
                for (int i = 4; i <= 131; i++)
                    cmdBuff[i] = 0x00;

                cmdBuff[132] = 0xA3;

                response = connection.SendAndReceive(cmdBuff, 21 + 112 + 1);

                gprsConfig.GateWayType = MeterCmdUtil.getString(response, 4, 12);
                gprsConfig.PIN2Code = MeterCmdUtil.getString(response, 12, 20);
                gprsConfig.GateWayID = MeterCmdUtil.getString(response, 20, 20 + 32);
                gprsConfig.DeviceType = MeterCmdUtil.getString(response, 52, 60);
                gprsConfig.PINCode = MeterCmdUtil.getString(response, 60, 68);
                gprsConfig.DeviceID = MeterCmdUtil.getString(response, 68, 100);
                gprsConfig.APN = MeterCmdUtil.getString(response, 100, 132);
            }
            catch (Exception e)
            {
                throw e;
            }
            return gprsConfig;
        }

        /// <summary>
        /// Writes up to 128 characters with opcode 0x17, with the URL type in byte 2 and the text
        /// in payload bytes 4–131. readURL reads the same area back.
        /// </summary>
        public void setURL(URLEnum URLType, string URL)
        {
            if (URL.Length > 128) throw new Exception("Exceed the length limit");

            byte[] cmdBuff;
            byte[] response;
            byte[] URLBytes = MeterCmdUtil.ConvertStringToByte(URL);

            cmdBuff = new byte[21 + 112];
            cmdBuff[0] = 0x51;
            cmdBuff[1] = 0x17;
            cmdBuff[2] = (byte)URLType;
            cmdBuff[3] = 0x00;
            // The bound compares against the string's character count but indexes URLBytes, so
            // each character is expected to yield one converted byte. Positions past the text are
            // zeroed.
            for (int i = 1; i <= 128; i++)
            {
                if (i <= URL.Length)
                    cmdBuff[3 + i] = URLBytes[i - 1];
                else
                    cmdBuff[3 + i] = 0x00;
            }
            cmdBuff[132] = 0xA3;
            try
            {
                // The reply is received but not examined.
                response = connection.SendAndReceive(cmdBuff, 21 + 112 + 1);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Opcode 0x16 read with the URL type in byte 2. The text comes from reply bytes 4 to 132,
        /// which is the area setURL fills.
        /// </summary>
        public string readURL(URLEnum URLType)
        {
            byte[] cmdBuff;
            byte[] response;
            string result = string.Empty;

            cmdBuff = new byte[21 + 112];
            cmdBuff[0] = 0x51;
            cmdBuff[1] = 0x16;
            cmdBuff[2] = (byte)URLType;
            cmdBuff[3] = 0x00;
            for (int i = 4; i <= 131; i++)
                cmdBuff[i] = 0x00;

            cmdBuff[132] = 0xA3;

            try
            {
                response = connection.SendAndReceive(cmdBuff, 21 + 112 + 1);
            }
            catch (Exception e)
            {
                throw e;
            }
            result = MeterCmdUtil.getString(response, 4, 132);
            return result;
        }

        /// <summary>
        /// Vet records are not available for this meter type, so both vet members throw
        /// NotSupportedException.
        /// </summary>
        public override VetRecord GetVetRecord(int recIndex)
        {
            throw new NotSupportedException("not support this method");
        }

        public override VetRecordType.VetTypeEnum GetDefaultVet()
        {
            throw new NotSupportedException("not support this method");
        }
    }

}
