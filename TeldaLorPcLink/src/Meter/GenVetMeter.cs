/*
 * Talks to a veterinary blood glucose and ketone meter over an AbstractConnection using fixed
 * 7-byte commands that start with 0x51 and end with 0xA3, each answered by an 8-byte reply.
 * GetVetRecord fetches the glucose and ketone frames for one index, builds a VetRecord from them,
 * and grades its value as Low, Normal, High or Invalid against a reference range. That range comes
 * from readSpecRange, which is asked at most once per blood parameter and animal pair per meter
 * instance, with the result cached in VetSpecRangeList. When that read fails, the range comes from
 * the settable Spec* properties instead. Other queries read the memory capacity, the default
 * animal and the supported animals, while the user-based record methods of the base class are not
 * supported.
 */
using System;
using System.Collections.Generic;
using TeldaLor.PcLink.Connection;
using TeldaLor.PcLink.Exceptions;
using TeldaLor.PcLink.Meter.Record;
using log4net;

namespace TeldaLor.PcLink.Meter
{
    /// <summary>
    /// 獣医專用血糖/血酮機
    /// currently support to TD4286B
    /// </summary>     
    public class GenVetMeter : AbstractMeter
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(GenVetMeter));

        /// <summary>
        /// Cached outcome of one range read for a blood parameter and animal pair; bReadSpecRangeOK
        /// records whether the meter answered, and LowValue and HighValue are only meaningful when
        /// it did.
        /// </summary>
        public struct VetSpecRangeStruct
        {
            public TeldaLor.PcLink.Meter.Record.VetRecordType.BloodParameter Parameter;
            public TeldaLor.PcLink.Meter.Record.VetRecordType.VetTypeEnum    VetType;
            public bool bReadSpecRangeOK;
            public int LowValue;
            public int HighValue;
        }
        /// <summary>
        /// Created on the first GetVetRecord call and given one entry per pair seen; failed reads
        /// are stored too, so a pair whose read failed is not asked again on this instance and
        /// keeps using the Spec* fallbacks.
        /// </summary>
        private List<VetSpecRangeStruct> VetSpecRangeList;

        /// <summary>
        /// Fallback limits used only when the range for a pair could not be read from the meter;
        /// they are read at grading time, so a change applies to records fetched afterwards.
        /// </summary>
        public int SpecBGLow_Cat
        {
            get
            {
                return _SpecBGLowCat;
            }
            set
            {
                _SpecBGLowCat = value;
            }
        }
        public int SpecBGHigh_Cat
        {
            get
            {
                return _SpecBGHighCat;
            }
            set
            {
                _SpecBGHighCat = value;
            }
        }
        public int SpecBGLow_Dog
        {
            get
            {
                return _SpecBGLowDog;
            }
            set
            {
                _SpecBGLowDog = value;
            }
        }
        public int SpecBGHigh_Dog
        {
            get
            {
                return _SpecBGHighDog;
            }
            set
            {
                _SpecBGHighDog = value;
            }
        }
        public int SpecKTLow_Cat
        {
            get
            {
                return _SpecKTLowCat;
            }
            set
            {
                _SpecKTLowCat = value;
            }
        }
        public int SpecKTHigh_Cat
        {
            get
            {
                return _SpecKTHighCat;
            }
            set
            {
                _SpecKTHighCat = value;
            }
        }
        public int SpecKTLow_Dog
        {
            get
            {
                return _SpecKTLowDog;
            }
            set
            {
                _SpecKTLowDog = value;
            }
        }
        public int SpecKTHigh_Dog
        {
            get
            {
                return _SpecKTHighDog;
            }
            set
            {
                _SpecKTHighDog = value;
            }
        }

        /// <summary>
        /// Fallback defaults: glucose 20 to 600 and ketone 3 to 240, the same for cat and dog.
        /// </summary>
        private int _SpecBGLowCat = 20;
        private int _SpecBGHighCat = 600;
        private int _SpecKTLowCat = 3;
        private int _SpecKTHighCat = 240;
        private int _SpecBGLowDog = 20;
        private int _SpecBGHighDog = 600;
        private int _SpecKTLowDog = 3;
        private int _SpecKTHighDog = 240;


        public GenVetMeter(AbstractConnection connection)
            : base(connection)
        { } 

        /// <summary>
        /// Timing and retry values are passed unchanged to AbstractMeter.
        /// </summary>
        public GenVetMeter(AbstractConnection connection,
                int txOneByteDelayInMs,
                int txCommandDelayInMs,
                int rxTimeoutInMS,
                int retryTimes)
            : base(connection, txOneByteDelayInMs, txCommandDelayInMs, rxTimeoutInMS, retryTimes)
        { }
        /// <summary>
        /// 获取兽医单条记录
        /// </summary>
        /// <param name="recIndex">record index</param>
        /// <returns>兽医记录对象</returns>
        public override VetRecord GetVetRecord(int recIndex)
        {
            byte cmdArg1 = 0x00;
            byte cmdArg2 = 0x00;
            VetRecord result;
            int iVal_soll = 0;
            int iVal_sollH = 0;
            bool bIsSpecificRangeRead = false;
            bool bIsInVetSpecRangeList = false;
            // Indexes above 255 are split into low and high byte, e.g. 300 becomes 0x2C and 0x01;
            // smaller ones fill only the low byte and leave the high byte 0, which gives the same
            // bytes.
            if (recIndex > 255)
            {
                cmdArg1 = (byte)(recIndex & 0xFF);
                cmdArg2 = (byte)(recIndex >> 8);
            }
            else
            {
                cmdArg1 = (byte)recIndex;
            }

            //BG
            byte[] result_BG = connection.SendAndReceive(new byte[] {
                                                                      (byte)0x51,
                                                                      (byte)0x25,
                                                                      (byte)cmdArg1,
                                                                      (byte)cmdArg2,
                                                                      (byte)0x00,
                                                                      (byte)0x00,
                                                                      (byte)0xA3
                                                                  }, 8);


            //Ketons
            byte[] result_KT= connection.SendAndReceive(new byte[] {
                                                                      (byte)0x51,
                                                                      (byte)0x26,
                                                                      (byte)cmdArg1,
                                                                      (byte)cmdArg2,
                                                                      (byte)0x00,
                                                                      (byte)0x00,
                                                                      (byte)0xA3
                                                                  }, 8);
            // Bytes 2 to 5 of the glucose reply followed by bytes 2 to 5 of the ketone reply form
            // the 8-byte record; each reply must hold at least 6 bytes, or this step throws to the
            // caller.
            byte[] recordVal = new byte[8];
            recordVal[0] = result_BG[2];
            recordVal[1] = result_BG[3];
            recordVal[2] = result_BG[4];
            recordVal[3] = result_BG[5];
            recordVal[4] = result_KT[2];
            recordVal[5] = result_KT[3];
            recordVal[6] = result_KT[4];
            recordVal[7] = result_KT[5];
            result = new VetRecord(recordVal);

            if (result != null)
            {
                //from setting  範囲讀取 過的 segment 判斷
                if (null == VetSpecRangeList) VetSpecRangeList = new List<VetSpecRangeStruct>();
                // Linear search for a cached entry matching the record's parameter and animal;
                // when one is found, its limits are used only if that earlier read succeeded.
                for (int idx = 0; idx < VetSpecRangeList.Count; idx++) // 進來判斷 存不存在
                {
                    if (VetSpecRangeList[idx].Parameter == result.BloodPara && VetSpecRangeList[idx].VetType == result.VetType)
                    {
                        bIsInVetSpecRangeList  = true;
                        bIsSpecificRangeRead = VetSpecRangeList[idx].bReadSpecRangeOK;
                        if (bIsSpecificRangeRead)
                        {
                            iVal_soll = VetSpecRangeList[idx].LowValue;
                            iVal_sollH= VetSpecRangeList[idx].HighValue;
                        }
                        break;
                    }
                }

                // First sighting of this pair: the meter is asked once and the outcome is stored
                // whether or not the read worked. readSpecRange writes the limits only on success,
                // so after a failure the stored and local limits are 0. If readSpecRange throws,
                // nothing is added and the exception leaves GetVetRecord.
                if (false == bIsInVetSpecRangeList) //詢問範圍設定並記錄之
                {
                    VetSpecRangeStruct NewStruct;
                    NewStruct.Parameter= result.BloodPara;
                    NewStruct.VetType  = result.VetType;
                    NewStruct.bReadSpecRangeOK = readSpecRange(result.BloodPara, result.VetType, ref iVal_soll, ref iVal_sollH);
                    NewStruct.LowValue = iVal_soll;
                    NewStruct.HighValue = iVal_sollH;


                    VetSpecRangeList.Add(NewStruct);
                    bIsSpecificRangeRead = NewStruct.bReadSpecRangeOK;
                }

                // Picks the fallback limits by animal and parameter; for an animal other than cat
                // or dog, or another parameter, both limits stay 0, so only a value of 0 grades
                // Normal.
                if (bIsSpecificRangeRead == false) // 無法讀取裝置時使用的預設值
                {
                    switch (result.VetType)
                    {
                        case VetRecordType.VetTypeEnum.Cat:
                            switch (result.BloodPara)
                            {
                                case VetRecordType.BloodParameter.Glucose:
                                    iVal_soll = SpecBGLow_Cat;
                                    iVal_sollH = SpecBGHigh_Cat;
                                    break;

                                case VetRecordType.BloodParameter.Ketone:
                                    iVal_soll = SpecKTLow_Cat;
                                    iVal_sollH = SpecKTHigh_Cat;
                                    break;
                            }
                            break;
                        case VetRecordType.VetTypeEnum.Dog:
                            switch (result.BloodPara)
                            {
                                case VetRecordType.BloodParameter.Glucose:
                                    iVal_soll = SpecBGLow_Dog;
                                    iVal_sollH = SpecBGHigh_Dog;
                                    break;

                                case VetRecordType.BloodParameter.Ketone:
                                    iVal_soll = SpecKTLow_Dog;
                                    iVal_sollH = SpecKTHigh_Dog;
                                    break;
                            }
                            break;
                    }
                }

                // 0xFFFF marks an invalid measurement before any range check. Otherwise the limits
                // are inclusive: with the dog glucose defaults 20 to 600, values of 20 and 600 are
                // Normal, 19 is Low and 601 is High.
                if (result.Value == 0xFFFF)
                    result.MeasuredStatus =VetRecordType.ResultStatus.Invalid;
                else 
                if (result.Value >= iVal_soll && result.Value <= iVal_sollH)
                    result.MeasuredStatus = VetRecordType.ResultStatus.Normal;
                else if (result.Value < iVal_soll)
                    result.MeasuredStatus = VetRecordType.ResultStatus.Low;
                else if (result.Value > iVal_sollH)
                    result.MeasuredStatus = VetRecordType.ResultStatus.High;
                else
                    result.MeasuredStatus = VetRecordType.ResultStatus.Invalid; //未知的類型
            }
            return result;
        }


        /// <summary>
        /// Reads the memory capacity with selector 0xFF. It succeeds only when the reply is 8 bytes
        /// and checkEchoCmd returns false, and it takes byte 5 as the high and byte 4 as the low
        /// byte, so 0x2C and 0x01 give 300. On any failure, including an exception, amount stays 0
        /// and false is returned.
        /// </summary>
        public bool readMemoryCapacity(out int amount)
        {
            bool isSuccess = false;

            byte[] cmdMemoryCapacity = new byte[7];
            amount = 0;
            // 
            // Command encoding for user memory capacity read out
            // index (bit# 0 - bit#7) 
            // 0x51, 0x2F, 0xA2, 0xff, 0x00, 0x00, 0xA3
            // 
            try
            {
                cmdMemoryCapacity[0] = (byte)0x51;
                cmdMemoryCapacity[1] = (byte)0x2F;
                cmdMemoryCapacity[2] = (byte)0xA2;
                cmdMemoryCapacity[3] = (byte)0xFF;
                cmdMemoryCapacity[4] = (byte)0x00;
                cmdMemoryCapacity[5] = (byte)0x00;
                cmdMemoryCapacity[6] = (byte)0xA3;

                byte[] respMemoryCapacity = connection.SendAndReceive(cmdMemoryCapacity, 8);
                if ((respMemoryCapacity != null)
                        && (respMemoryCapacity.Length == 8)
                        && (!MeterCmdUtil.checkEchoCmd(cmdMemoryCapacity, respMemoryCapacity)))
                {
                    amount = respMemoryCapacity[5] * 256 + respMemoryCapacity[4];
                    isSuccess = true;
                }
                return isSuccess;

            }
            catch (System.Exception)
            {
                return isSuccess;
            }
        }
        /// <summary>
        /// Feature : 
        /// 機能説明 : 規格外⇒EE（判定：「L」、「H」）
        /// </summary>
        /// <param name="lowValue"> 參考下線血糖下限</param>
        /// <param name="HighValue">参考下線血糖上限</param>
        /// <returns>成功：是 失敗 否</returns>      
        public bool readSpecRange(VetRecordType.BloodParameter bloodPara, VetRecordType.VetTypeEnum vetType, ref int lowValue, ref int HighValue)
        {
            bool isSuccess = false;
            byte[] respSpecRange;
            byte[] cmdSpecRange = new byte[7];
            byte  cmdsetting = 0;
            
            
            //
            // Command encoding for Setting read out
            // index (bit# 0 - bit#7) 
            // 0x51,0x2F,0xA2,XX,00,00,0xA3
            // 

            try
            {
                // Selector byte per pair: cat glucose 0, cat ketone 1, dog glucose 7, dog ketone
                // 9; any other pair keeps the initial 0 and so sends the cat glucose selector.
                switch (vetType)
                {
                    case VetRecordType.VetTypeEnum.Cat:
                        switch (bloodPara)
                        {
                            case VetRecordType.BloodParameter.Glucose:
                                cmdsetting = 0;
                                break;
                            case VetRecordType.BloodParameter.Ketone:
                                cmdsetting = 1;
                                break;
                        }
                        break;
                    case VetRecordType.VetTypeEnum.Dog:
                        switch (bloodPara)
                        {
                            case VetRecordType.BloodParameter.Glucose:
                                cmdsetting = 7;
                                break;
                            case VetRecordType.BloodParameter.Ketone:
                                cmdsetting = 9;
                                break;
                        }
                        break;
                }

                cmdSpecRange[0] = (byte)0x51;
                cmdSpecRange[1] = (byte)0x2F;
                cmdSpecRange[2] = (byte)0xA2;
                cmdSpecRange[3] = (byte) cmdsetting;
                cmdSpecRange[4] = (byte)0x00;
                cmdSpecRange[5] = (byte)0x00;
                cmdSpecRange[6] = (byte)0xA3;


                respSpecRange = connection.SendAndReceive(cmdSpecRange, 8);

                if ((respSpecRange != null)
                        && (respSpecRange.Length == 8)
                        && (!MeterCmdUtil.checkEchoCmd(cmdSpecRange, respSpecRange)))
                {
                    lowValue = respSpecRange[4];
                    HighValue = respSpecRange[5];
                    if (bloodPara == TeldaLor.PcLink.Meter.Record.VetRecordType.BloodParameter.Glucose)
                    {
                        lowValue = lowValue * 10;
                        HighValue = HighValue * 10;
                    }
                    isSuccess = true;
                }
                return isSuccess;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// Asks which animal the meter is set to and reads byte 5 as the high and byte 4 as the low
        /// byte of one number, e.g. 0x01 and 0x11 give 273. Then 273 maps to Cat, 546 to Dog and
        /// 819 to Cow. Any other value, or a null or non-8-byte reply, returns UnDefine, and
        /// connection exceptions reach the caller.
        /// </summary>
        public override VetRecordType.VetTypeEnum GetDefaultVet()
        {
            int iVal = 0;
            byte[] respVet;
            VetRecordType.VetTypeEnum Result = VetRecordType.VetTypeEnum.UnDefine;
            
            //
            // Command encoding for vet
            // index (bit# 0 - bit#7) 
            // 0x51,0x22,0x58,03,00,00,0xA3
            // 

            try
            {

                 respVet = connection.SendAndReceive(new byte[] {
                                                                  (byte)0x51,
                                                                  (byte)0x22,
                                                                  (byte)0x58,
                                                                  (byte)0x03,
                                                                  (byte)0x00,
                                                                  (byte)0x00,
                                                                  (byte)0xA3
                                                              }, 8);

                if ((respVet != null) && (respVet.Length == 8))
                        iVal = respVet[5] * 256 + respVet[4];



                if (iVal == 273) Result = VetRecordType.VetTypeEnum.Cat;
                else if (iVal == 546) Result = VetRecordType.VetTypeEnum.Dog;
                else if (iVal == 819) Result = VetRecordType.VetTypeEnum.Cow;

                return Result;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// Sends selector 0xF1 and treats bits 0, 1 and 2 of byte 4 as cat, dog and cow, so 0x03
        /// yields Cat then Dog. A null or non-8-byte reply returns an empty list, and connection
        /// exceptions reach the caller.
        /// </summary>
        public List<VetRecordType.VetTypeEnum> GetSupporVetList()
        {
            List<VetRecordType.VetTypeEnum> Result = new List<VetRecordType.VetTypeEnum>();
            byte[] respVet;
            try
            {

                respVet = connection.SendAndReceive(new byte[] {
                                                                  (byte)0x51,
                                                                  (byte)0x2F,
                                                                  (byte)0xA2,
                                                                  (byte)0xF1,
                                                                  (byte)0x00,
                                                                  (byte)0x00,
                                                                  (byte)0xA3
                                                              }, 8);
                if ((respVet != null) && (respVet.Length == 8))
                {
                    if ((respVet[4] & 0x01) == 0x01)
                        Result.Add(VetRecordType.VetTypeEnum.Cat);
                    if ( ((respVet[4] & 0x02) >> 1) == 0x01)
                        Result.Add(VetRecordType.VetTypeEnum.Dog);
                    if (((respVet[4] & 0x04) >> 2) == 0x01)
                        Result.Add(VetRecordType.VetTypeEnum.Cow);
                }
                return Result;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }

        }

        #region Obsolete properties

        /// <summary>
        /// Obsolete with error set, so a call through a GenVetMeter reference fails to compile,
        /// while a call through an AbstractMeter reference still compiles and throws
        /// NotSupportedException; the same holds for every member in this region.
        /// </summary>
        [Obsolete("not support this method", true)]
        public override int GetRecordAmount(MeterUserNo userNo)
        {
            throw new NotSupportedException("not support this method");
        }

        [Obsolete("not support this method", true)]
        public override AbstractRecord GetRecord(int recIndex, MeterUserNo userNo)
        {
            throw new NotSupportedException("not support this method");
        }

        [Obsolete("not support this method", true)]
        public override List<AbstractRecord> GetAllRecord(MeterUserNo userNo)
        {
            throw new NotSupportedException("not support this method");
        }

        [Obsolete("not support this method", true)]
        public override int GetCurrentUserRecordAmount()
        {
            throw new NotSupportedException("not support this method");
        }

        [Obsolete("not support this method", true)]
        public override AbstractRecord GetCurrentUserRecord(int recIndex)
        {
            throw new NotSupportedException("not support this method");
        }

        [Obsolete("not support this method", true)]
        public override List<AbstractRecord> GetCurrentUserAllRecord()
        {
            throw new NotSupportedException("not support this method");
        }

        #endregion
    }
}
