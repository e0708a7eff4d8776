// Stand-in for the licence source of bCUT (CyteRel.Formatting.DataFormatter). No licence can be
// had here, so this stand-in ALWAYS REFUSES: the program runs in demo mode (IsDemo is true), no
// CAM module is enabled, and sizes are shown as the demo text wherever the program asks for them.
// It holds no key and no switch that would pass the check.
using CyteRel.Works.Core.Measures;

namespace CyteRel.Formatting
{
    public class DataFormatter
    {
        /// <summary>
        /// Loads the licence; there is none to load, so every check below stays refused.
        /// </summary>
        public void Read()
        {
        }

        /// <summary>Demo mode: always on without a licence.</summary>
        public static bool Value_Ivk_0() { return true; }

        public static bool Value_Ivk_1() { return false; }
        public static bool Value_Ivk_2() { return false; }
        public static bool Value_Ivk_3() { return false; }
        public static bool Value_Ivk_4() { return false; }
        public static bool Value_Ivk_5() { return false; }
        public static bool Value_Ivk_6() { return false; }
        public static bool Value_Ivk_7() { return false; }
        public static bool Value_Ivk_8() { return false; }
        public static bool Value_Ivk_9() { return false; }
        public static bool Value_Ivk_10() { return false; }
        public static bool Value_Ivk_11() { return false; }
        public static bool Value_Ivk_12() { return false; }
        public static bool Value_Ivk_13() { return false; }
        public static bool Value_Ivk_14() { return false; }
        public static bool Value_Ivk_15() { return false; }
        public static bool Value_Ivk_16() { return false; }
        public static bool Value_Ivk_17() { return false; }

        /// <summary>
        /// Sizes are shown only under a licence; without one the demo text stands for them.
        /// </summary>
        public static string FormatLength(MeasuredValue length, MeasuredValue width, string demoText)
        {
            return demoText;
        }

        /// <summary>
        /// Without a licence the caller's texts (the demo text) are left as they are.
        /// </summary>
        public static void GetLength(MeasuredValue length, MeasuredValue width, ref string lengthText, ref string widthText)
        {
        }
    }
}
