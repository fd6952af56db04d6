/*
 * Turns a raw meter reading into the value shown in a chosen unit. Each public
 * *_MeterValueToOthers method switches on parameter and unit, writes the result to outValue and
 * returns true; when no branch matches, it leaves outValue at 0 and returns false. Most results
 * are cut, not rounded, to one decimal by chop; a few are floored to two decimals or to whole
 * numbers, and only the kPa path rounds. The helpers hold no state, so the calls can be made in
 * any order.
 */
using NewMSChart.Define;
using NewMSChart.DataDefine;
using System;

namespace NewMSChart.General
{
    public class UnitConversion
    {
        /// <summary>
        /// Glucose, CHOL and TG pass the value through unchanged for mgdL. HCT, NaN, Lactate in
        /// mgdL, or any unit not listed under a parameter all return false.
        /// </summary>
        public static bool MP_MeterValueToOthers(MPParaTypeEnum mPara,UnitEnum mUnit,float meterValue, out float outValue)
        {
            bool bFlag = false;
            outValue = 0;

            decimal m_dec;

            switch(mPara)
            {
                case MPParaTypeEnum.Glucose:
                    switch(mUnit)
                    {
                        case UnitEnum.mmol:
                            // Example: glucose 100 → 100/18 = 5.555… → chop → 5.5 mmol.
                            outValue = chop(meterValue / 18);
                            bFlag = true;
                            break;
                        case UnitEnum.mgdL:
                            outValue = meterValue;
                            bFlag = true;
                            break;
                    }
                    break;
                case MPParaTypeEnum.Ketone:
                    switch(mUnit)
                    {
                        case UnitEnum.mmol:
                            // Example: 45 → 45/30 = 1.5 → 1.5 mmol.
                            outValue = chop(meterValue / 30);
                            bFlag = true;
                            break;
                        case UnitEnum.mgdL:
                            decimal m_dec1;
                            // Three decimal steps, each floored: 45 → 45/30·10 = 15 → 15·104/10 =
                            // 156 → 156/10 = 15.6, which chop keeps as 15.6. Convert.ToDecimal
                            // throws OverflowException if the float is NaN or infinite.
                            m_dec1 = Math.Floor(Convert.ToDecimal(meterValue / 30 * 10));
                            m_dec1 = Math.Floor(m_dec1 * 104 / 10);
                            outValue = chop(Convert.ToSingle(m_dec1 / 10));
                            bFlag = true;
                            break;
                    }
                    break;
                case MPParaTypeEnum.CHOL:
                    switch (mUnit)
                    {
                        // Example: CHOL 200 → 200/38.665 ≈ 5.17 → chop → 5.1.
                        case UnitEnum.mmol:
                            //mmol/L=mg/dL÷38.665
                            outValue = chop(meterValue / 38.665f);
                            bFlag = true;
                            break;
                        case UnitEnum.mgdL:
                            outValue = meterValue;
                            bFlag = true;
                            break;
                    }
                    break;
                case MPParaTypeEnum.TG:
                    switch (mUnit)
                    {
                        // TG is floored to two decimals, not one: 150 → 150/88.574 ≈ 1.6935 →
                        // 169.35 → 169 → 1.69.
                        case UnitEnum.mmol:
                            //mmol/L=mg/dL÷88.574
                            m_dec = Math.Floor(Convert.ToDecimal(meterValue / 88.574f * 100));
                            outValue = ((float)m_dec) / 100;
                            bFlag = true;
                            break;
                        case UnitEnum.mgdL:
                            outValue = meterValue;
                            bFlag = true;
                            break;
                    }
                    break;
                case MPParaTypeEnum.UA:
                    switch (mUnit)
                    {
                        case UnitEnum.uM:
                            // The result is floored to a whole µM: 60 → 6 × 59.48 = 356.88 → 356.
                            // The same 60 gives 6.0 in the mgdL branch below.
                            outValue = Convert.ToSingle(Math.Floor(meterValue / 10 * 59.48f));
                            bFlag = true;
                            break;
                        case UnitEnum.mgdL:
                            outValue = chop(meterValue / 10);
                            bFlag = true;
                            break;
                    }
                    break;
                case MPParaTypeEnum.Lactate:
                    switch (mUnit)
                    {
                        case UnitEnum.mmol:
                            // Example: 18 → 18/9.008 ≈ 1.998 → chop → 1.9; no other unit is
                            // handled for lactate.
                            outValue = chop(meterValue / 9.008f);
                            bFlag = true;
                            break;
                    }
                    break;
                case MPParaTypeEnum.Hb:
                    switch (mUnit)
                    {
                        case UnitEnum.gdL:
                            // Both Hb branches divide by 10 first. For example, 140 gives 14.0
                            // g/dL, and for mmol 14 × 0.6206 = 8.6884 → 868 → 8.68, floored to two
                            // decimals.
                            outValue = chop(meterValue / 10);
                            bFlag = true;
                            break;
                        case UnitEnum.mmol:
                            m_dec = Math.Floor(Convert.ToDecimal(meterValue / 10 * 0.6206f * 100));
                            outValue = ((float)m_dec) / 100;
                            bFlag = true;
                            break;
                    }
                    break;
                case MPParaTypeEnum.NaN:
                    break;
            }
          
            return bFlag;
        }

        /// <summary>
        /// SBP and DBP share one branch, and any other unit for them returns false. HR ignores the
        /// unit and always succeeds.
        /// </summary>
        public static bool BP_MeterValueToOthers(BPParaTypeEnum mPara, UnitEnum mUnit, float meterValue, out float outValue)
        {
            bool bFlag = false;
            outValue = 0;

            switch (mPara)
            {
                case BPParaTypeEnum.SBP:
                case BPParaTypeEnum.DBP:
                    switch (mUnit)
                    {
                        case UnitEnum.mmHg:
                            outValue = meterValue;
                            bFlag = true;
                            break;
                        case UnitEnum.kPa:
                            // Math.Round on a double to one decimal, with midpoints going to even:
                            // 120 → 16.0000008 → 16.0, and 125 → 16.67 → 16.7.
                            outValue = Convert.ToSingle(Math.Round(Convert.ToDouble(meterValue * 0.13333334f), 1));
                            bFlag = true;
                            break;
                    }
                    break;
                case BPParaTypeEnum.HR:
                    outValue = meterValue;
                    bFlag = true;
                    break;
            }


            return bFlag;
        }
        /// <summary>
        /// The unit alone decides the result: celsius returns the reading as is, fahrenheit
        /// converts and chops, and anything else returns false. Example: 37 → 98.6.
        /// </summary>
        public static bool Irt_MeterValueToOthers(UnitEnum mUnit, float meterValue, out float outValue)
        {
            bool bFlag = false;
            outValue = 0;

            switch (mUnit)
            {
                case UnitEnum.celsius:
                    outValue = meterValue;
                    bFlag = true;
                    break;
                case UnitEnum.fahrenheit:
                    outValue = chop(CelsiusToFahrenheit(meterValue));
                    bFlag = true;
                    break;
            }
            

            return bFlag;
        }
        /// <summary>
        /// Weight is converted only for kg and pound; BMI is returned unchanged whatever the unit.
        /// </summary>
        public static bool BW_MeterValueToOthers(BWParaTypeEnum mPara, UnitEnum mUnit, float meterValue, out float outValue)
        {
            bool bFlag = false;
            outValue = 0;

            switch (mPara)
            {
                case BWParaTypeEnum.Weight:
                    switch (mUnit)
                    {
                        case UnitEnum.kg:
                            outValue = meterValue;
                            bFlag = true;
                            break;
                        case UnitEnum.pound:
                            outValue = chop(KilogramsToPounds(meterValue));
                            bFlag = true;
                            break;
                    }
                    break;
                case BWParaTypeEnum.BMI:
                    outValue = meterValue;
                    bFlag = true;
                    break;    
            }


            return bFlag;
        }




        private static float CelsiusToFahrenheit(double celsius)
        {
            // The cast to float happens before 32 is added, so the addition runs in float: 37 →
            // 66.6 + 32 = 98.6.
            return (float)(celsius * 9 / 5) + 32;
        }
        private static float FahrenheitToCelsius(double fahrenheit)
        {
            // The cast covers only fahrenheit − 32, and the ×5/9 then runs in float: 98.6 → 66.6 ×
            // 5 / 9 = 37.
            return (float)(fahrenheit - 32) * 5 / 9;
        }
        /// <summary>
        /// Public, unlike the temperature helpers, and not chopped here; BW_MeterValueToOthers
        /// applies chop to its result.
        /// </summary>
        public static float KilogramsToPounds(double kilograms)
        {
            return (float)(kilograms * 2.20462);
        }
        public static float PoundsToKilograms(double pounds)
        {
            return (float)(pounds / 2.20462);
        }

        /// <summary>
        /// Truncates toward negative infinity at one decimal by working in decimal. Converting
        /// float to decimal keeps about seven significant digits, so float noise does not drop a
        /// tenth: 5.5555556 → 55.55556 → 55 → 5.5, and −1.25 → −1.3. NaN, infinity or a value
        /// beyond the decimal range throws OverflowException.
        /// </summary>
        private static float chop(float m)
        {
            decimal dec_m = (decimal)m;
            dec_m = dec_m * 10;
            dec_m = Math.Floor(dec_m);
            dec_m = dec_m / 10;
            return (float)dec_m;
        }
        /// <summary>
        /// Rounds to two decimals, with midpoints going to even: 1.234 → 12.34 → 12.3 → 1.23, and
        /// 1.235 → 12.35 → 12.4 → 1.24.
        /// </summary>
        private static float Round4To5(float m)
        {
            decimal dec_m = (decimal)m;
            dec_m = dec_m * 10;
            dec_m = Math.Round(dec_m, 1);
            dec_m = dec_m / 10;
            return (float)dec_m;
        }


    }
}
