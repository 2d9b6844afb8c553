using System;
using SELTEVIA.Hsms.SECSII;

namespace BRILELIN.Framework
{
    public static class GemServiceExtension
    {
        public static int ToInt(this ItemValue value)
        {
            return Convert.ToInt32(value.ToString());
        }

        public static string ToStr(this ItemValue value)
        {
            return value.ToString();
        }

        public static double ToDouble(this ItemValue value)
        {
            return Convert.ToDouble(value.ToString());
        }

        public static double ToDouble(this ItemValue value, int round)
        {
            return Math.Round(Convert.ToDouble(value.ToString()), round);
        }

        /// <summary>
        /// An ack is a value of 0. Any non-numeric value makes Convert throw.
        /// </summary>
        public static bool IsAck(this ItemValue value)
        {
            return value.ToInt().Equals(0);
        }
    }
}
