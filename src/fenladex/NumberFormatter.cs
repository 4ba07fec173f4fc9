/*
 * Formats seconds as zero-padded minute:second strings, optionally with a tenths or hundredths
 * field, and formats fractions as whole percentages. Every value is truncated rather than rounded.
 */
namespace fenladex
{
    public class NumberFormatter {
        const string timeSeconds = @"{0}:{1}";
        const string timeFractions = @"{0}:{1}:{2}";
        /// <summary>
        /// 125.37 seconds gives "02:05:37"; negative input gives "-".
        /// </summary>
        public static string FormatTimeHundreds(float seconds)
        {
            if (seconds < 0) return "-";
            else return string.Format(timeFractions, AddZero(seconds/60), AddZero(seconds%60), AddZero((seconds%1)*100));
        }

        public static string FormatTimeTens(float seconds, bool minutesOptional)
        {
            if (seconds < 0) return "-";

            // Below a minute with minutesOptional set, prints seconds and tenths only, so 7.25
            // gives 07:2; otherwise 75.25 gives 01:15:2.
            if (minutesOptional && seconds < 60)
            {
                return string.Format(timeSeconds, AddZero(seconds), (int) ((seconds%1)*10));
            }else {
                return string.Format(timeFractions, AddZero(seconds / 60), AddZero(seconds % 60), (int)((seconds % 1) * 10));
            }
        }
        
        public static string FormatTime(int seconds)
        {
            if (seconds < 0) return "-";
            return string.Format(timeSeconds, AddZero(seconds/60), AddZero(seconds%60));
        }

        public static string AddZero(int value)
        {
            if (value < 10) return "0"+value;
            else return value.ToString();
        }

        /// <summary>
        /// Truncates toward zero before padding, so 5.9 shows as 05.
        /// </summary>
        private static string AddZero(float value)
        {
            return AddZero((int) value);
        }

        public static string FormatPercent(double normalized)
        {
            // 0.456 gives 45%.
            return string.Format("{0}%", (int)(normalized * 100));
        }
    }
}
