using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing;
using DetailPlacement = CyteRel.Works.Manufacturing.DetailBlock.DetailPlacement;

namespace CyteRel.bCUT
{
    /// <summary>
    /// Класс для вывода размеров деталей с учетом установленных параметров парсинга.
    /// </summary>
    public class DimentionFormatter
    {
        /// <summary>
        /// Представление размеров детали в строковом виде.
        /// Длина х ширина (с учетом настроек парсинга).
        /// </summary>
        public static string FormatDetailDimension(CuttingDetail detail)
        {
            // A null detail yields an empty string. The other overloads have no null check and
            // would throw on null input.
            if (detail == null)
                return string.Empty;

            // Detail sizes are always wrapped as millimetres, while scrap sizes below use
            // Properties.Settings.DefaultLengthUnit, so the two can format differently for the
            // same numbers.
            var length = new MeasuredValue(detail.Length, MeasureSystem.Millimeter);
            var width = new MeasuredValue(detail.Width, MeasureSystem.Millimeter);

            return Formatting.DataFormatter.FormatLength(length, width, Properties.Strings.Demo);
        }

        /// <summary>
        /// Представление размеров детали в строковом виде.
        /// Длина х ширина (с учетом настроек парсинга).
        /// </summary>
        public static string FormatDetailDimension(MeasuredValue length, MeasuredValue width)
        {
            // Both values are rebuilt with the millimetre unit before formatting, the same as in
            // the detail overload.
            var len = new MeasuredValue(length, MeasureSystem.Millimeter);
            var wid = new MeasuredValue(width, MeasureSystem.Millimeter);

            return Formatting.DataFormatter.FormatLength(len, wid, Properties.Strings.Demo);
        }

        /// <summary>
        /// Представление размеров отхода в строковом виде.
        /// Длина х ширина (с учетом настроек парсинга).
        /// </summary>
        public static string FormatScrapDimension(Scrap scrap)
        {
            var length = new MeasuredValue(scrap.Length, Properties.Settings.DefaultLengthUnit);
            var width = new MeasuredValue(scrap.Width, Properties.Settings.DefaultLengthUnit);

            return Formatting.DataFormatter.FormatLength(length, width, Properties.Strings.Demo);
        }

        public static void GetDetailDimension(DetailPlacement detail, ref string length, ref string width)
        {
            // Both outputs are reset to Properties.Strings.Demo first, so values the caller passed
            // in never reach GetLength.
            length = Properties.Strings.Demo;
            width = Properties.Strings.Demo;

            Formatting.DataFormatter.GetLength(new MeasuredValue(detail.Length, Properties.Settings.DefaultLengthUnit),
                new MeasuredValue(detail.Width, Properties.Settings.DefaultLengthUnit), ref length, ref width);
        }

        public static void GetScrapDimension(Scrap scrap, ref string length, ref string width)
        {
            length = Properties.Strings.Demo;
            width = Properties.Strings.Demo;

            // This uses EffectiveDimension, whereas FormatScrapDimension uses Length and Width, so
            // the two methods can report different sizes for the same scrap.
            var len = new MeasuredValue(scrap.EffectiveDimension.Length, Properties.Settings.DefaultLengthUnit);
            var wid = new MeasuredValue(scrap.EffectiveDimension.Width, Properties.Settings.DefaultLengthUnit);

            Formatting.DataFormatter.GetLength(len, wid, ref length, ref width);
        }
    }
}
