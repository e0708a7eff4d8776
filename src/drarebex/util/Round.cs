/*
 * Rounds doubles in two ways: to doubles, with midpoints going away from zero, or to strings with
 * a fixed number of decimal places. It also snaps a value to a multiple of a step. The string
 * overloads all end in the four-argument round, which adds half a unit of the last place and then
 * truncates digit by digit. NaN is treated as zero throughout.
 */
using System;
using System.Globalization; // CultureInfo

namespace drarebex.util
{
    static public class Round
    {
        static public double roundDouble(double val)
        {
            if(Double.IsNaN(val)) return 0;
            return Math.Round(val, 0, MidpointRounding.AwayFromZero);
        }
        static public double roundDouble(double val, int precission)
        {
            if(Double.IsNaN(val)) return 0;
            return Math.Round(val, precission, MidpointRounding.AwayFromZero);
        }
        /// <summary>
        /// Rounds in place, so the caller's array itself is changed.
        /// </summary>
        static public void roundVector(double[] val, int precission)
        {
            for(int i = 0; i < val.Length; i++)
                val[i] = roundDouble(val[i], precission);
        }

        static public String round(double valueRounded, int precission, char delim, bool suppressZero)
        {
            if(Double.IsNaN(valueRounded)) valueRounded = 0;

            // err is half a unit in the last kept place, e.g. precission 1 gives 0.05, so 1.25
            // becomes 1.3 and the truncating digit loop below yields 1.3.
            double err = 0.5 * Math.Pow(0.1, precission);
            valueRounded = valueRounded >= 0 ? valueRounded + err: valueRounded - err;

            long integ = 0;
            String strRested;
            try
            {
                // Clamping keeps the value within the range of long before the cast.
                if(valueRounded > (double)Int64.MaxValue) valueRounded = (double)Int64.MaxValue;
                if(valueRounded < (double)Int64.MinValue) valueRounded = (double)Int64.MinValue;

                integ = (long)(valueRounded);
            }
            catch(Exception)
            {
                if(valueRounded >= (double)Int64.MaxValue)
                {
                    strRested = valueRounded.ToString() ?? "";
                    if(precission != 0)
                    {
                        strRested += delim.ToString();
                        for(int i = 0; i < precission; i++)
                            strRested += "0";
                    }
                    return strRested;
                }
            }

            strRested = integ.ToString() ?? "";
            if(precission != 0)
            {
                // Вычисляем дробную часть результата
                String intr = String.Empty;
                // Uses the magnitude, so negative values give the same digits as positive ones;
                // the sign comes from integ or from the check at the end.
                double fraction = Math.Abs(valueRounded - integ);
                for(int i = 0; i < precission; i++)
                {
                    // Each pass shifts the next decimal digit into the integer part, keeps it as a
                    // digit and carries the remainder on.
                    int digit = (int)(fraction = fraction * 10);
                    intr += digit.ToString();
                    fraction = fraction - digit;
                }

                if(suppressZero)
                {
                    int digitCount = intr.Length;
                    // Trims trailing zeros; when every digit is zero the separator is dropped too,
                    // so 3.00 prints as 3.
                    for(int i = digitCount - 1; i > -1; i--)
                    {
                        if(intr[i] != '0') break;
                        digitCount--;
                    }
                    if(digitCount != 0) strRested = strRested + delim + intr.Substring(0, digitCount);
                }
                else
                {
                    strRested = strRested + delim + intr;
                }
            }

            // An integ of 0 prints without a sign, so the minus is added only when the value
            // rounds to a nonzero last digit: with precission 1, -0.06 becomes -0.11 and prints
            // -0.1, while -0.04 becomes -0.09 and prints 0.0.
            if(valueRounded < 0 && integ == 0 && Math.Abs(valueRounded) >= 2 * err) strRested = "-" + strRested;

            return strRested;
        }

        static public String round(double value, int precission, char delim)
        {
            return round(value, precission, delim, false);
        }

        public static char delimeter()
        {
            char delim = '.';
            // Only the first character of the culture's separator is used; an empty separator
            // falls back to a point.
            string culture = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            if(!string.IsNullOrEmpty(culture)) delim = culture[0];
            return delim;
        }

        static public String round(this double value, int precission)
        {
            return round(value, precission, delimeter());
        }

        static public String round1(double value)
        {
            return round(value, 1, delimeter());
        }

        /// <summary>
        /// Snaps step to a multiple of round: with step 7 and round 3, RoundMin and RoundNearest
        /// give 6 and RoundMax gives 9; any other TypeRound returns step unchanged.
        /// </summary>
        static public double roundStep(double step, double round, TypeRound rt)
        {
            double rs;
            // The % remainder keeps the sign of step, so a negative step is truncated toward zero.
            if(rt == TypeRound.RoundMin)
                    rs = step - step % round;
            else
            if(rt == TypeRound.RoundNearest)
                rs = Math.Truncate((step + round / 2) / round) * round;
            else
            if(rt == TypeRound.RoundMax)
                {
                rs = Math.Truncate(step / round) * round;
                // Adds one round only when truncation changed the value, so exact multiples stay
                // as they are.
                rs = Math.Abs(rs) < Math.Abs(step) ? rs + round : rs;
            }
            else
                rs = step;
            return rs;
        }

    }
}
