/*
 * Drives a blood-pressure meter by building fixed-length command frames, each ending with EOT, and
 * reading replies whose length is passed to SendAndReceive as 8, 22 or 134. Short frames handle
 * records and system flags, 21-byte frames handle SIM, APN, PIN, AES key and EEPROM data, and
 * 133-byte frames handle gateway and URL blocks. Setting methods mirror reading ones over the same
 * selector bytes. SetSystemConfig reads the flags before packing new ones, and setGateWayTypeID
 * reads a block before writing it so the bytes it does not set are sent back unchanged. Connection
 * exceptions reach the caller everywhere except setSystemFlag, which turns any exception into
 * false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TeldaLor.PcLink.Connection;
using TeldaLor.PcLink.Meter.Record;
using TeldaLor.PcLink.Meter;
using TeldaLor.PcLink.Exceptions;

namespace TeldaLor.PcLink.Meter
{
    /// <summary>
    /// 血壓機Td-3166
    /// </summary>
    public class Td3166 : AbstractMeter
    {
        /// <summary>
        /// Hides the base class's log with a logger named for Td3166.
        /// </summary>
        private static new readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(Td3166));

        /// <summary>
	    /// constructor
	    /// </summary>
	    public Td3166(AbstractConnection connection, int txOneByteDelayInMs, int txCommandDelayInMs, int rxTimeoutInMS, int retryTimes) :
            base(connection, txOneByteDelayInMs, txCommandDelayInMs, rxTimeoutInMS, retryTimes)
	    {
	    }

        public Td3166(AbstractConnection connection) :
            base(connection)
        {
        }
        private TeldaLor.PcLink.Meter.Record.MeterInfo meterInfo;


        public override TeldaLor.PcLink.Meter.Record.AbstractRecord GetRecord(int recIndex, TeldaLor.PcLink.Meter.Record.MeterUserNo userNo)
        {
            byte memoryAddressLow = 0;
            byte memoryAddressHigh = 0;
            // recIndex is split into low and high address bytes, e.g. 300 gives 0x2C and 0x01; the
            // else branch gives the same bytes for 0–255 because the high byte stays 0.
            if (recIndex > byte.MaxValue) {
                memoryAddressLow = (byte)(recIndex & 0x00FF);
                memoryAddressHigh = (byte)(recIndex >> 8);
            } else {
                memoryAddressLow = (byte)recIndex;
            }
            // The caller's userNo is replaced here, so both requests ask for CurrentUser's record
            // whatever was passed in.
            userNo = MeterUserNo.CurrentUser;
            byte[] l_ConstBpRawDataBytes = connection.SendAndReceive(
                new byte[] { 0x51, 0x25, memoryAddressLow, memoryAddressHigh, AbstractMeter.NOT_CARE, Convert.ToByte(userNo), AbstractMeter.EOT }, 8);

            byte[] l_ConstTimeRawDataBytes = connection.SendAndReceive(
                new byte[] { 0x51, 0x26, memoryAddressLow, memoryAddressHigh, AbstractMeter.NOT_CARE, Convert.ToByte(userNo), AbstractMeter.EOT }, 8);

            // The 8-byte record is bytes 2–5 of the 0x25 reply followed by bytes 2–5 of the 0x26
            // reply, in that order.
            byte[] bpRec = new byte[8] { l_ConstBpRawDataBytes[2], l_ConstBpRawDataBytes[3], l_ConstBpRawDataBytes[4], 
                                l_ConstBpRawDataBytes[5], l_ConstTimeRawDataBytes[2], l_ConstTimeRawDataBytes[3],
                                l_ConstTimeRawDataBytes[4],l_ConstTimeRawDataBytes[5]};
                    
            return new BloodPressure(bpRec);
        }

        /// <summary>
        /// set Meter System Config Flag
        /// </summary>
        /// <param name="sysFlag">4-byte, Flag</param>
        public Boolean setSystemFlag(Byte[] sysFlag)
        {
            // Copies the first four bytes of sysFlag into the frame. True only means the reply was
            // non-null and at least 8 bytes long; its content is not compared. Any exception,
            // including one from a sysFlag shorter than four bytes, yields false.
            try
            {
                byte[] writeSysDataBytes = new byte[7];
                writeSysDataBytes[0] = (byte)'Q';
                writeSysDataBytes[1] = (byte)'1';
                for (int i = 0; i < 4; i++)
                    writeSysDataBytes[2 + i] = sysFlag[i];
                writeSysDataBytes[6] = EOT;

                byte[] readSysDataBytes = connection.SendAndReceive(writeSysDataBytes, 8);

                if (readSysDataBytes != null && readSysDataBytes.Length >= 8)
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// read Meter System Config Flag
        /// </summary>        
        /// <returns>4-byte,系統設定 Flag</returns>
        public byte[] readSystemFlag()
        {
            try
            {
                byte[] writeSysDataBytes = new byte[7];
                writeSysDataBytes[0] = (byte)'Q';
                writeSysDataBytes[1] = (byte)'!';
                for (int i = 0; i < 4; i++)
                    writeSysDataBytes[2 + i] = MeterConst.NOT_CARE;
                writeSysDataBytes[6] = EOT;

                byte[] readSysDataBytes = connection.SendAndReceive(writeSysDataBytes, 8);

                // Returns the four flag bytes from reply positions 2–5, or null when the reply is
                // null or shorter than 8 bytes.
                if (readSysDataBytes != null && readSysDataBytes.Length >= 8)
                {
                    byte[] sysCfgBytes = new byte[4];
                    for (int i = 0; i < 4; i++)
                        sysCfgBytes[i] = readSysDataBytes[2 + i];
                    return sysCfgBytes;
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
        /// set Meter System Config Flag
        /// </summary>
        /// <param name="config"></param>
        public Boolean SetSystemConfig(Td3166_SysConfig config)
        {
            try
            {
                // The current flags are read first because IOT == -1 means keep the meter's
                // present IOT value, which is copied in before packing.
                Td3166_SysConfig TmpConfig = readSystemFlagAdvance();
                //已經知道如何讀取IOT(Android)
                if (config.IOT == -1)
                { 
                    config.IOT = TmpConfig.IOT;
                }

                // Payload byte 2 packs bit 0 AbnormalIndicator, bit 1 HRV, bits 2–3 IOT, bits 4–5
                // Language, bit 6 AutoSend and bit 7 VoiceChip by weighting and summing; e.g.
                // 1,0,2,1,0,1 gives 1+8+16+128 = 153 (0x99). Values are added, not ORed, so one
                // wider than its bits carries into the next field, and the byte cast drops
                // anything above 255.
                byte[] writeSysDataBytes = new byte[7];
                writeSysDataBytes[0] = (byte)'Q';
                writeSysDataBytes[1] = (byte)'1';
                //4-byte
                writeSysDataBytes[2] = 0x00;
                writeSysDataBytes[3] = 0x00;
                writeSysDataBytes[4] = 0x00;
                writeSysDataBytes[5] = 0x00;
                writeSysDataBytes[6] = EOT;

                //將4筆設定檔轉換為 Bytes
                writeSysDataBytes[2] = (byte)(writeSysDataBytes[2] + config.AbnormalIndicator + 
                    config.HRV * 2 + 
                    config.IOT * 4 + 
                    config.Language * 16 + 
                    config.AutoSend * 64 +
                    config.VoiceChip * 128);

                // Byte 3 packs bit 0 CycleMode, bit 1 WaveformReadout, bit 2 DateFormat, bit 3
                // TimeFormat, bits 4–6 Voice and bit 7 DualLanguage.
                writeSysDataBytes[3] = (byte)(writeSysDataBytes[3] + config.CycleMode + 
                    config.WaveformReadout * 2 + 
                    config.DateFormat * 4 + 
                    config.TimeFormat * 8 + 
                    config.Voice * 16 +
                    config.DualLanguage * 128);

                // Byte 4 sets only bit 3 IoTShow and bit 4 cuff; its other bits and all of byte 5
                // go out as zero rather than being taken from TmpConfig.
                writeSysDataBytes[4] = (byte)(writeSysDataBytes[4] + 
                    config.IoTShow * 8 +
                    config.cuff * 16);

                byte[] readSysDataBytes = connection.SendAndReceive(writeSysDataBytes, 8);

                // Success means the meter echoed all four payload bytes, including the zero byte
                // 5; a null or short reply throws here and the catch rethrows it.
                if (readSysDataBytes[2] == writeSysDataBytes[2] && 
                    readSysDataBytes[3] == writeSysDataBytes[3] && 
                    readSysDataBytes[4] == writeSysDataBytes[4] && 
                    readSysDataBytes[5] == writeSysDataBytes[5])
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// read Meter System Config Flag        
        /// </summary>        
        /// <returns>4-byte,系統設定 Flag</returns>
        public Td3166_SysConfig readSystemFlagAdvance()
        {
            Td3166_SysConfig config = null;
            try
            {
                byte[] writeSysDataBytes = new byte[7];
                writeSysDataBytes[0] = (byte)'Q';
                writeSysDataBytes[1] = (byte)'!';
                for (int i = 0; i < 4; i++)
                    writeSysDataBytes[2 + i] = MeterConst.NOT_CARE;
                writeSysDataBytes[6] = EOT;

                byte[] readSysDataBytes = connection.SendAndReceive(writeSysDataBytes, 8);

                // Returns null when the reply is null or under 8 bytes. Otherwise decodes reply
                // bytes 2–4 as the inverse of SetSystemConfig's packing, e.g. 0x99 in the first
                // byte gives AbnormalIndicator 1, HRV 0, IOT 2, Language 1, AutoSend 0 and
                // VoiceChip 1. Reply byte 5 is copied but not decoded.
                if (readSysDataBytes != null && readSysDataBytes.Length >= 8)
                {
                        byte[] sysCfgBytes = new byte[4];
                        config = new Td3166_SysConfig();
                        for (int i = 0; i < 4; i++)
                            sysCfgBytes[i] = readSysDataBytes[2 + i];

                        config.AbnormalIndicator = Convert.ToInt16(sysCfgBytes[0] & 0x01);
                        config.HRV = Convert.ToInt16((sysCfgBytes[0] & 0x02) >> 1);
                        config.IOT = Convert.ToInt16((sysCfgBytes[0] & 0x0C) >> 2);
                        config.Language = Convert.ToInt16((sysCfgBytes[0] & 0x30) >> 4);
                        config.AutoSend = Convert.ToInt16((sysCfgBytes[0] & 0x40) >> 6);
                        config.VoiceChip = Convert.ToInt16((sysCfgBytes[0] & 0x80) >> 7);

                        config.CycleMode = Convert.ToInt16(sysCfgBytes[1] & 0x01);
                        config.WaveformReadout = Convert.ToInt16((sysCfgBytes[1] & 0x02) >> 1);
                        config.DateFormat = Convert.ToInt16((sysCfgBytes[1] & 0x04) >> 2);
                        config.TimeFormat = Convert.ToInt16((sysCfgBytes[1] & 0x08) >> 3);
                        // Voice spans three bits, 4–6, so it ranges 0–7.
                        config.Voice = Convert.ToInt16((sysCfgBytes[1] & 0x70) >> 4);
                        config.DualLanguage = Convert.ToInt16((sysCfgBytes[1] & 0x80) >> 7);

                        // Only bits 3 and 4 of the third flag byte are decoded.
                        config.IoTShow = Convert.ToInt16((sysCfgBytes[2] & 0x08) >> 3);
                        config.cuff= Convert.ToInt16((sysCfgBytes[2] & 0x10) >> 4);

                        return config;

                }
                else
                {
                    return null;
                }

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// get count of records
        /// </summary>
        /// <returns></returns>
        public int GetRecordCount()
        {
            byte[] writeSysDataBytes = new byte[7];
            writeSysDataBytes[0] = (byte)'Q';
            writeSysDataBytes[1] = (byte)'+';
            writeSysDataBytes[2] = 0x00;
            writeSysDataBytes[3] = 0x00;
            writeSysDataBytes[4] = 0x00;
            writeSysDataBytes[5] = 0x00;
            writeSysDataBytes[6] = EOT;
            try
            {
                byte[] readSysDataBytes = connection.SendAndReceive(writeSysDataBytes, 8);
                // The count is big-endian, high byte at 2 and low byte at 3: 0x01,0x2C gives 300.
                // A null or short reply throws and is rethrown.
                return (Convert.ToInt32(readSysDataBytes[2])) * 256 + Convert.ToInt32(readSysDataBytes[3]);
            }
            catch (Exception e) {
                throw e;
            }
        }

        /// <summary>
        /// Unlock the meter
        /// </summary>
        public void UnLock()
        {
            try
            {
                // Sends a fixed four-byte payload. The reply is read but not checked, so failure
                // shows only as an exception from the connection.
                byte[] writeSysDataBytes = new byte[7];
                writeSysDataBytes[0] = (byte)'Q';
                writeSysDataBytes[1] = (byte)'p';
                writeSysDataBytes[2] = 0x34;
                writeSysDataBytes[3] = 0x12;
                writeSysDataBytes[4] = 0x78;
                writeSysDataBytes[5] = 0x56;
                writeSysDataBytes[6] = EOT;
                byte[] readSysDataBytes = connection.SendAndReceive(writeSysDataBytes, 8);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// read SIM info (IMEI[s] or ICCID[s])
        /// </summary>
        public string readSIMInfo(TD3166_SIMEnum SIMType)
        {
            string result=null;

            try
            {
                // Byte 2 carries the SIMType value and byte 3 is 1, with 16 zero data bytes. The
                // result comes from MeterCmdUtil.getString over the reply with bounds 4 and 20,
                // and is null when the reply is null or shorter than 22 bytes.
                byte[] writeSysDataBytes = new byte[21];
                writeSysDataBytes[0] = (byte)'Q';
                writeSysDataBytes[1] = (byte)0x80;
                writeSysDataBytes[2] = (byte)SIMType;
                writeSysDataBytes[3] = 0x01;
                for (int i = 4; i <= 19; i++)
                    writeSysDataBytes[i] = 0x00;
                writeSysDataBytes[20] = EOT;

                byte[] readSysDataBytes = connection.SendAndReceive(writeSysDataBytes,22);

                if (readSysDataBytes != null && readSysDataBytes.Length >= 22)
                    result = MeterCmdUtil.getString(readSysDataBytes,4, 20);//get ascii string from response byte array

                return result;
            }
            catch(Exception e)
            {
                throw e;
            }

        }
        /// <summary>
        /// read APN
        /// </summary>
        public string readAPN()
        {
            byte[] writeSysDataBytes;
            byte[] readSysDataBytes;
            string result = string.Empty;

            try
            {
                // The APN is read as two halves with selectors 0x05 and 0x06, the same ones setAPN
                // writes, and the two strings are joined in that order. Unlike readSIMInfo, the
                // replies are not length-checked before use.
                writeSysDataBytes = new byte[21];
                writeSysDataBytes[0] = (byte)'Q';
                writeSysDataBytes[1] = (byte)0x80;
                writeSysDataBytes[2] = (byte)0x05;
                writeSysDataBytes[3] = 0x01;
                for (int i = 4; i <= 19; i++)
                    writeSysDataBytes[i] = 0x00;
                writeSysDataBytes[20] = EOT;
                
                readSysDataBytes = connection.SendAndReceive(writeSysDataBytes, 22);
                result = MeterCmdUtil.getString(readSysDataBytes, 4, 20);

                writeSysDataBytes = new byte[21];
                writeSysDataBytes[0] = (byte)'Q';
                writeSysDataBytes[1] = (byte)0x80;
                writeSysDataBytes[2] = (byte)0x06;
                writeSysDataBytes[3] = 0x01;
                for (int i = 4; i <= 19; i++)
                    writeSysDataBytes[i] = 0x00;
                writeSysDataBytes[20] = EOT;
                
                readSysDataBytes = connection.SendAndReceive(writeSysDataBytes, 22);

                result = result + MeterCmdUtil.getString(readSysDataBytes, 4, 20);

                return result;
            }
            catch (Exception e)
            {
                throw e;
            }

        }
        /// <summary>
        /// read PIN Code
        /// </summary>
        public string readPINCode()
        {
            byte[] writeSysDataBytes;
            byte[] readSysDataBytes;
            string result = string.Empty;

            try
            {
                // Selector 0x07 is the field setPINCode writes.
                writeSysDataBytes = new byte[21];
                writeSysDataBytes[0] = (byte)'Q';
                writeSysDataBytes[1] = (byte)0x80;
                writeSysDataBytes[2] = (byte)0x07;
                writeSysDataBytes[3] = 0x01;
                for (int i = 4; i <= 19; i++)
                    writeSysDataBytes[i] = 0x00;
                writeSysDataBytes[20] = EOT;

                readSysDataBytes = connection.SendAndReceive(writeSysDataBytes, 22);

                result = MeterCmdUtil.getString(readSysDataBytes, 4, 20);



                return result;
            }
            catch (Exception e)
            {
                throw e;
            }

        }

        public void setAESKey(string aesKey, AESEnum AESType)
        {
            byte[] writeSysDataBytes;
            byte[] readSysDataBytes;
            string hex="";

            // aesKey must be hex text, 32 characters for AES128 or 64 for AES256, two characters
            // per byte. A null key throws NullReferenceException before any frame is sent, and
            // non-hex characters make Convert.ToByte throw FormatException.
            if ((aesKey.Length != 32 && AESType == AESEnum.AES128) || 
                (aesKey.Length != 64 && AESType == AESEnum.AES256))
                throw new Exception("Invalid key length");
                
            try
            {
                writeSysDataBytes = new byte[21];
                writeSysDataBytes[0] = (byte)'Q';
                writeSysDataBytes[1] = (byte)0x81;
                writeSysDataBytes[2] = (byte)0x36;
                writeSysDataBytes[3] = (byte)0x47;
                // Characters 0–31 become frame bytes 4–19, so characters "0A" give 0x0A; the 0x47
                // in byte 3 marks the first half and 0x48 the second.
                for (int i = 1; i <= 16; i++)
                {
                    hex=aesKey.Substring((i-1) * 2, 2);
                    writeSysDataBytes[i + 3] = Convert.ToByte(hex, 16);
                }

                writeSysDataBytes[20] = EOT;

                readSysDataBytes = connection.SendAndReceive(writeSysDataBytes, 22);

                // For AES256, characters 32–63 go out in a second frame. Neither reply is checked,
                // so only exceptions report failure.
                if (AESType == AESEnum.AES256)
                {
                    writeSysDataBytes = new byte[21];
                    writeSysDataBytes[0] = (byte)'Q';
                    writeSysDataBytes[1] = (byte)0x81;
                    writeSysDataBytes[2] = (byte)0x36;
                    writeSysDataBytes[3] = (byte)0x48;
                    for (int i = 1; i <= 16; i++)
                    {
                        hex = aesKey.Substring((i-1)*2 + 32, 2);
                        writeSysDataBytes[i + 3] = Convert.ToByte(hex, 16);
                    }

                    writeSysDataBytes[20] = EOT;

                    readSysDataBytes = connection.SendAndReceive(writeSysDataBytes, 22);
                }

            }
            catch (Exception e)
            {
                throw e;
            }

        }

        public string readAesKey(AESEnum AESType)
        {
            byte[] writeSysDataBytes;
            byte[] readSysDataBytes;
            string result = string.Empty;

            writeSysDataBytes = new byte[21];

            writeSysDataBytes[0] = (byte)'Q';
            writeSysDataBytes[1] = (byte)0x80;
            writeSysDataBytes[2] = (byte)0x36;
            writeSysDataBytes[3] = (byte)0x47;
            for (int i = 4; i <= 19; i++)
                writeSysDataBytes[i] = 0x00;
            writeSysDataBytes[20] = EOT;
            
            byte[] writeSysDataBytes2 = new byte[21];

            writeSysDataBytes2[0] = (byte)'Q';
            writeSysDataBytes2[1] = (byte)0x80;
            writeSysDataBytes2[2] = (byte)0x36;
            writeSysDataBytes2[3] = (byte)0x48;
            for (int i = 4; i <= 19; i++)
                writeSysDataBytes2[i] = 0x00;
            writeSysDataBytes2[20] = EOT;

                try
                {
                    // Each reply byte 4–19 becomes two uppercase hex digits, e.g. 0x0A gives "0A",
                    // so AES128 yields 32 characters and AES256 yields 64, the same text form
                    // setAESKey accepts.
                    readSysDataBytes = connection.SendAndReceive(writeSysDataBytes, 22);
                    for (int i = 1; i <= 16; i++)
                    {
                        result += readSysDataBytes[i + 3].ToString("X2");

                    }

                    if (AESType == AESEnum.AES256)
                    {
                        byte[] readSysDataBytes2 = connection.SendAndReceive(writeSysDataBytes2, 22);

                        for (int i = 1; i <= 16; i++)
                        {
                            result += readSysDataBytes2[i + 3].ToString("X2");
                        }
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }

                return result;
            
        }

        public byte[] readEEPROM(byte lowByteAddress, byte highByteAddress)
        {
            byte[] writeSysDataBytes;
            byte[] readSysDataBytes;
            byte[] readExtSysDataBytes = new byte[15];
            int intChkSum=0;
            
            writeSysDataBytes = new byte[21];

            writeSysDataBytes[0] = (byte)'Q';
            writeSysDataBytes[1] = (byte)0x82;
            writeSysDataBytes[2] = lowByteAddress;
            writeSysDataBytes[3] = highByteAddress;
            for (int i = 4; i <= 19; i++)
                writeSysDataBytes[i] = 0x00;
            writeSysDataBytes[20] = EOT;

            try
            {
                readSysDataBytes = connection.SendAndReceive(writeSysDataBytes, 22);
            }
            catch (Exception e)
            {
                throw e;
            }

            // The checksum sums the eight little-endian words in reply bytes 4–19 (i = 2..9 picks
            // bytes 2i and 2i+1), keeps 16 bits and compares them with byte 2 (low) and byte 3
            // (high); e.g. a sum of 0x12345 gives 0x45 and 0x23. A mismatch throws
            // CheckSumException.
            for (int i = 2; i <= 9; i++)
                intChkSum += readSysDataBytes[2 * i + 1] * 256 + readSysDataBytes[2 * i];

            byte lowByte = Convert.ToByte(intChkSum & 0x0FF);
            byte highByte = Convert.ToByte((intChkSum & 0x0FF00) >> 8);

            if (lowByte == readSysDataBytes[2] && highByte == readSysDataBytes[3])
            {
                // On a match, the whole reply, header bytes included, is returned rather than only
                // the data bytes.
                readExtSysDataBytes = readSysDataBytes;
            }
            else
            {
                throw new CheckSumException();
            }

            return readExtSysDataBytes;
        }

        public Boolean writeEEPROM(byte lowByteAddress, byte highByteAddress, byte[] content)
        {
            byte[] writeSysDataBytes;
            byte[] readSysDataBytes;


            bool ret = false;
            // content must be exactly 16 bytes; any other length returns false without sending
            // anything.
            if (content.Length != 16) return ret;

            writeSysDataBytes = new byte[21];

            writeSysDataBytes[0] = (byte)'Q';
            writeSysDataBytes[1] = (byte)0x83;
            writeSysDataBytes[2] = lowByteAddress;
            writeSysDataBytes[3] = highByteAddress;
            for (int i = 0; i < 16; i++)
                writeSysDataBytes[i + 4] = content[i];
            writeSysDataBytes[20] = EOT;

            try
            {
                readSysDataBytes = connection.SendAndReceive(writeSysDataBytes, 22);

                // Success needs a 22-byte reply that starts with '3','S'.
                if (readSysDataBytes.Length == 22 &&
                    readSysDataBytes[0] == (byte)'3' &&
                    readSysDataBytes[1] == (byte)'S')
                    ret = true;
                
                return ret;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public Boolean setAPN(string APN)
        {
            byte[] writeSysDataBytes;
            byte[] writeSysDataBytes2;
            byte[] readSysDataBytes;
            byte[] readSysDataBytes2;
            byte[] tmpDataBytes;
            bool ret = false;

            // The limit is in characters. Bytes 0–15 of the converted APN go in the 0x05 frame and
            // bytes 16–31 in the 0x06 frame, both zero-padded; e.g. a 20-byte APN fills 16 then 4
            // bytes, and one of 16 bytes or fewer sends the second frame with all-zero data.
            if (APN.Length > 32)
                throw new Exception("Exceed the length limit");
                 
            tmpDataBytes = MeterCmdUtil.ConvertStringToByte(APN);

            writeSysDataBytes = new byte[21];            

            writeSysDataBytes[0] = (byte)'Q';
            writeSysDataBytes[1] = (byte)0x81;
            writeSysDataBytes[2] = 0x05;
            writeSysDataBytes[3] = 0x01;
            for (int i = 0; i < 16; i++)
                if (i < tmpDataBytes.Length)
                    writeSysDataBytes[i + 4] = tmpDataBytes[i];
                else
                    writeSysDataBytes[i + 4] = 0x00;

            writeSysDataBytes[20] = EOT;

            writeSysDataBytes2 = new byte[21];

            writeSysDataBytes2[0] = (byte)'Q';
            writeSysDataBytes2[1] = (byte)0x81;
            writeSysDataBytes2[2] = 0x06;
            writeSysDataBytes2[3] = 0x01;
            for (int i = 0; i < 16; i++)
                if (i < tmpDataBytes.Length-16)
                    writeSysDataBytes2[i + 4] = tmpDataBytes[i + 16];
                else
                    writeSysDataBytes2[i + 4] = 0x00;

            writeSysDataBytes2[20] = EOT;

            try
            {
                // Both frames are sent before either reply is checked; true needs both replies to
                // be 22 bytes starting with '3','Q'.
                readSysDataBytes = connection.SendAndReceive(writeSysDataBytes, 22);
                readSysDataBytes2 = connection.SendAndReceive(writeSysDataBytes2, 22);
                if (readSysDataBytes.Length == 22 && 
                    readSysDataBytes[0]==(byte)'3' && 
                    readSysDataBytes[1] == (byte)'Q' &&
                    readSysDataBytes2.Length == 22 &&
                    readSysDataBytes2[0] == (byte)'3' &&
                    readSysDataBytes2[1] == (byte)'Q')
                    ret = true;
                
                return ret;
            }
            catch (Exception e)
            {
                throw e;
            }

        }

        public Boolean setPINCode(string PINCode)
        {
            byte[] writeSysDataBytes;
            byte[] readSysDataBytes;
            byte[] tmpDataBytes;
            bool ret = false;

            // Up to 8 characters, zero-padded to fill the 16-byte data field.
            if (PINCode.Length > 8)
                throw new Exception("Exceed the length limit");

            tmpDataBytes = MeterCmdUtil.ConvertStringToByte(PINCode);

            writeSysDataBytes = new byte[21];

            writeSysDataBytes[0] = (byte)'Q';
            writeSysDataBytes[1] = (byte)0x81;
            writeSysDataBytes[2] = 0x07;
            writeSysDataBytes[3] = 0x01;
            for (int i = 0; i < 16; i++)
                if (i < tmpDataBytes.Length)
                    writeSysDataBytes[i + 4] = tmpDataBytes[i];
                else
                    writeSysDataBytes[i + 4] = 0x00;

            writeSysDataBytes[20] = EOT;

            try
            {
                readSysDataBytes = connection.SendAndReceive(writeSysDataBytes, 22);
                if (readSysDataBytes.Length == 22 &&
                    readSysDataBytes[0] == (byte)'3' &&
                    readSysDataBytes[1] == (byte)'Q')
                    ret = true;
             
                return ret;
            }
            catch (Exception e)
            {
                throw e;
            }

        }

        public bool calcPage2Chksum()
        {
            byte[] writeSysDataBytes;
            byte[] readSysDataBytes;
            bool ret = false;

            writeSysDataBytes = new byte[21];

            writeSysDataBytes[0] = (byte)'Q';
            writeSysDataBytes[1] = (byte)0x81;
            writeSysDataBytes[2] = (byte)0x58;
            writeSysDataBytes[3] = (byte)0x69;
            for (int i = 0; i < 16; i++)
                writeSysDataBytes[i + 4] = 0x00;
            writeSysDataBytes[20] = EOT;

            try
            {
                // Sends a fixed command with an all-zero payload; true when the reply is 22 bytes
                // beginning with '3','Q'.
                readSysDataBytes = connection.SendAndReceive(writeSysDataBytes, 22);
                if (readSysDataBytes.Length == 22 &&
                    readSysDataBytes[0] == (byte)'3' &&
                    readSysDataBytes[1] == (byte)'Q')
                    ret = true;

                return ret;
            }
            catch (Exception e)
            {
                throw e;
            }

        }

        public void setGateWayTypeID(string gateWayType,string gatewayID)
        {
            byte[] writeRecoverDataBytes;
            byte[] writeSysDataBytes;
            byte[] readSysDataBytes;

            // gateWayType may hold up to 8 characters and gatewayID up to 16; a null value for
            // either throws NullReferenceException.
            if (gateWayType.Length > 8 || gatewayID.Length > 16)
                throw new Exception("Exceed the length limit");
            
            byte[] tmpGateWayTypeBytes = MeterCmdUtil.ConvertStringToByte(gateWayType);

            byte[] tmpGateWayIDBytes = MeterCmdUtil.ConvertStringToByte(gatewayID);


            writeRecoverDataBytes = new byte[133];
            writeRecoverDataBytes[0] = (byte)'Q';
            writeRecoverDataBytes[1] = (byte)0x16;
            writeRecoverDataBytes[2] = 0x01;
            writeRecoverDataBytes[3] = 0x00;
            for (int i = 4; i <= 131; i++)
                writeRecoverDataBytes[i] = 0x00;
            writeRecoverDataBytes[132] = EOT;

            try
            {
                // Reads block 1 first because the write below copies bytes 28–131 from this reply,
                // so those bytes are sent back unchanged.
                readSysDataBytes = connection.SendAndReceive(writeRecoverDataBytes,134);

                writeSysDataBytes = new byte[133];
                writeSysDataBytes[0] = (byte)'Q';
                writeSysDataBytes[1] = (byte)0x17;
                writeSysDataBytes[2] = 0x01;
                writeSysDataBytes[3] = 0x00;
                // The type fills bytes 4–11, padded with spaces (0x20): "AB" gives 'A', 'B' and
                // then six 0x20 bytes.
                for (int i = 0; i < 8; i++)
                {
                    if (i > tmpGateWayTypeBytes.Length - 1)
                        writeSysDataBytes[i + 4] = 0x20;
                    else
                        writeSysDataBytes[i + 4] = tmpGateWayTypeBytes[i];
                }

                for (int i = 0; i < 16; i++)
                {
                    if (i > tmpGateWayIDBytes.Length - 1)
                        writeSysDataBytes[i + 12] = 0x20; //full with space if don't have enough data.
                    else
                        writeSysDataBytes[i + 12] = tmpGateWayIDBytes[i]; //copy temporary byte
                }

                for (int i = 28; i <= 131; i++)
                    writeSysDataBytes[i] = readSysDataBytes[i];


                writeSysDataBytes[132] = EOT;

                // The reply to the write is not checked.
                readSysDataBytes = connection.SendAndReceive(writeSysDataBytes,134);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public Td3166_GPRSConfig readGateWayTypeID()
        {
            byte[] writeSysDataBytes;
            byte[] readSysDataBytes;
            Td3166_GPRSConfig gprsConfig = new Td3166_GPRSConfig();

            try
            {
                writeSysDataBytes = new byte[133];
                writeSysDataBytes[0] = (byte)'Q';
                writeSysDataBytes[1] = (byte)0x16;
                writeSysDataBytes[2] = 0x01;
                writeSysDataBytes[3] = 0x00;
                for (int i = 4; i <= 131; i++)
                    writeSysDataBytes[i] = 0x00;
                writeSysDataBytes[132] = EOT;

                readSysDataBytes = connection.SendAndReceive(writeSysDataBytes,134);


                // Bounds 4,12 and 12,28 line up with the 8-byte type at bytes 4–11 and the 16-byte
                // ID at bytes 12–27 that setGateWayTypeID writes.
                gprsConfig.GateWayType= MeterCmdUtil.getString(readSysDataBytes, 4, 12);

                gprsConfig.GateWayID = MeterCmdUtil.getString(readSysDataBytes, 12, 28);

                

            }
            catch (Exception e)
            {
                throw e;
            }

            return gprsConfig;
        }

        public void setURL(URLEnum URLType, string URL)
        {
            byte[] writeSysDataBytes;
            byte[] readSysDataBytes;

            if (URL.Length > 128)
                throw new Exception("Exceed the length limit");

            byte [] tmpByteArray = MeterCmdUtil.ConvertStringToByte(URL);

            writeSysDataBytes = new byte[133];
            writeSysDataBytes[0] = (byte)'Q';
            writeSysDataBytes[1] = (byte)0x17;
            writeSysDataBytes[2] = (byte)URLType;
            writeSysDataBytes[3] = 0x00;
            // URLType selects the block in byte 2, and the URL fills bytes 4–131, zero-padded.
            // Padding starts after URL.Length characters, so tmpByteArray must hold at least one
            // byte per character.
            for (int i = 1; i < 129; i++)
            {
                if (i > URL.Length)
                    writeSysDataBytes[i + 3] = 0x00;
                else
                    writeSysDataBytes[i + 3] = tmpByteArray[i - 1];
            }
            writeSysDataBytes[132] = EOT;

            try
            {
                // The reply is not checked; only exceptions report failure.
                readSysDataBytes = connection.SendAndReceive(writeSysDataBytes,134);

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public string readURL(URLEnum URLType)
        {
            byte[] writeSysDataBytes;
            byte[] readSysDataBytes;
            string URLstr = string.Empty;

            writeSysDataBytes = new byte[133];
            writeSysDataBytes[0] = (byte)'Q';
            writeSysDataBytes[1] = (byte)0x16;
            writeSysDataBytes[2] = (byte)URLType;
            writeSysDataBytes[3] = 0x00;
            for (int i = 4; i <= 131; i++)
                writeSysDataBytes[i] = 0x00;
            writeSysDataBytes[132] = EOT;

            try
            {
                readSysDataBytes = connection.SendAndReceive(writeSysDataBytes, 134);

            }
            catch (Exception e)
            {
                throw e;
            }

            // Bounds 4 and 132 cover the 128-byte area setURL writes.
            URLstr = MeterCmdUtil.getString(readSysDataBytes, 4, 132);

            return URLstr;
        }

        #region replacedMethod
        /// <summary>
        /// With error set to true, calls through a Td3166-typed reference fail to compile; calls
        /// through AbstractMeter still compile and throw NotSupportedException.
        /// </summary>
        [Obsolete("not support this method", true)]
        public override TeldaLor.PcLink.Meter.Record.VetRecord GetVetRecord(int recIndex)
        {
            throw new NotSupportedException();
        }
        [Obsolete("not support this method", true)]
        public override List<Record.AbstractRecord> GetVetAllRecord()
        {
            throw new NotSupportedException();
        }
        [Obsolete("not support this method", true)]
        public override Record.VetRecordType.VetTypeEnum GetDefaultVet()
        {
            throw new NotSupportedException();
        }

        #endregion replacedMethod


        
    }
}
