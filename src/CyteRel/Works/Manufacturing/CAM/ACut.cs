/*
 * Builds the text records of a panel-saw program from cutting lines. An ACut starts with one
 * CuttingLine, and Join can add further lines, each spaced one repeat step further along. Write
 * then emits one "ACUT (...)" record from the first line's geometry. That record carries the fence
 * positions, the repeat count and, if enabled, a vacuum mask. WriteLines emits one "LINE (...)"
 * drawing record per joined line, with X mirrored. Fence positions and the count are changed by
 * Join, so all Join calls must come before Write for the record to reflect the whole group.
 */
using System.Collections.Generic;
using System.Text;
using CyteRel.Works.Core.Measures;

namespace CyteRel.Works.Manufacturing.CAM
{
    using Properties = CyteRel.Works.Server.Properties;
    /// <summary>
    /// Holds a group of identical repeated cuts; _num always equals _cuts.Count, since both start
    /// at one and each successful Join adds one to each.
    /// </summary>
    internal class ACut : CutLine
    {

        /// <summary>
        /// The six thresholds are running sums of the VDist0..VDist5 settings, built in the
        /// constructor; Write compares the cut length with _VDist1 to _VDist5 only.
        /// </summary>
        MeasuredValue _VDist0;
        MeasuredValue _VDist1;
        MeasuredValue _VDist2;
        MeasuredValue _VDist3;
        MeasuredValue _VDist4;
        MeasuredValue _VDist5;
        
        /// <summary>
        /// The vacuum flags are read from server settings once per instance; _pair and _v1.._v4
        /// each enable one digit of the mask Write emits.
        /// </summary>
        bool _vacuumEnable = Properties.ServerSettings.Default.AltendorfVacuumEnable;
        bool _pair = Properties.ServerSettings.Default.AltendorfVPair;
        bool _v1 = Properties.ServerSettings.Default.AltendorfV1;
        bool _v2 = Properties.ServerSettings.Default.AltendorfV2;
        bool _v3 = Properties.ServerSettings.Default.AltendorfV3;
        bool _v4 = Properties.ServerSettings.Default.AltendorfV4;


        /// <summary>
        /// Write skips the whole vacuum mask unless the cut's offset (extent2 in Write) is greater
        /// than this distance.
        /// </summary>
        MeasuredValue _sawDist = new MeasuredValue(Properties.ServerSettings.Default.AltendorfSawDist, MeasureSystem.Millimeter);

        
        CuttingLine _cut;
        /// <summary>
        /// Chooses which fence layout Write emits; Join sets it to true once a second cut has been
        /// joined.
        /// </summary>
        public bool ripFence;
        internal List<CuttingLine> _cuts;
        /// <summary>
        /// Offset used by Join, both to match a cut made without the rip fence and when computing
        /// the cross-fence position.
        /// </summary>
        public static readonly MeasuredValue GAP = MeasureSystem.Length.CreateDefault(0.01);
        MeasuredValue _ripFence, _crossFence;
        int _blockNum, _seq, _num;
        MeasuredValue _sawHeight, _materialThickness;

        /// <summary>
        /// Every measure is wrapped as millimetres, and the given cut becomes the first and
        /// geometry-defining entry of _cuts.
        /// </summary>
        public ACut(CuttingLine cut, int blockNum, int seq, MeasuredValue rf, MeasuredValue cf, MeasuredValue sawHeight, MeasuredValue materialThickness, bool ripFence)
        {
            _cut = cut;
            _num = 1;
            _blockNum = blockNum;
            _seq = seq;
            this.ripFence = ripFence;
            _ripFence = new MeasuredValue(rf, MeasureSystem.Millimeter);
            _crossFence = new MeasuredValue(cf, MeasureSystem.Millimeter);
            _sawHeight = new MeasuredValue(sawHeight, MeasureSystem.Millimeter);
            _materialThickness = new MeasuredValue(materialThickness, MeasureSystem.Millimeter);
            _cuts = new List<CuttingLine>();


            _cuts.Add(cut);

            // Each threshold adds the next setting to the previous total, e.g. settings 100, 200,
            // 300 give _VDist0=100, _VDist1=300, _VDist2=600.
            double dist = Properties.ServerSettings.Default.AltendorfVDist0;
            _VDist0 = new MeasuredValue(
                    dist,
                    MeasureSystem.Millimeter);
            dist += Properties.ServerSettings.Default.AltendorfVDist1;

            _VDist1 = new MeasuredValue(
                    dist,
                    MeasureSystem.Millimeter);
            dist += Properties.ServerSettings.Default.AltendorfVDist2;

            _VDist2 = new MeasuredValue(
                    dist,
                    MeasureSystem.Millimeter);
            dist += Properties.ServerSettings.Default.AltendorfVDist3;

            _VDist3 = new MeasuredValue(
                    dist,
                    MeasureSystem.Millimeter);
            dist += Properties.ServerSettings.Default.AltendorfVDist4;

            _VDist4 = new MeasuredValue(
                    dist,
                    MeasureSystem.Millimeter);
            dist += Properties.ServerSettings.Default.AltendorfVDist5;

            _VDist5 = new MeasuredValue(
                    dist,
                    MeasureSystem.Millimeter);
        }



        /// <summary>
        /// Returns false and changes nothing unless c starts exactly at the current rip-fence
        /// position; the comparisons are exact double equality.
        /// </summary>
        public bool Join(CuttingLine c)
        {
            // A cut whose start is beyond its end is never joined.
            if (c.D0 > c.D1)
                return false;

            if (ripFence && (double)_ripFence != (double)(c.D0))
                return false;

            // Without the rip fence the stored position is offset by GAP, so the next cut must
            // start at _ripFence minus GAP.
            if (!ripFence && (double)(_ripFence - GAP) != (double)(c.D0))
                return false;

            _cuts.Add(c);
            ripFence = true;
            _ripFence = new MeasuredValue(c.D0, MeasureSystem.Millimeter);
            // Uses _num before incrementing, so the first join gives Extent + GAP, and the second
            // gives (D0 + Width) * 1 + Extent + GAP, e.g. D0=500, Width=4, Extent=300 gives
            // 804.01.
            _crossFence = new MeasuredValue(((c.D0 + c.Width) * (_num - 1) + c.Extent + GAP), MeasureSystem.Millimeter);
            _num++;
            return true;
        }

        /// <summary>
        /// Fields are separated by ";". Flag 0 writes a trim cut with details and scrap info. Flags
        /// alongClearCut and crossClearCut write free-running trim cuts with swapped dimensions.
        /// numberClearCuts shifts the sequence number.
        /// </summary>
        public void Write(StringBuilder builder, bool firstClearCut, uint flag, uint numberClearCuts, IEnumerator<Scrap> scraps)
        {
            CuttingLine c = _cuts[0];

            MeasuredValue length = new MeasuredValue(c.Length, MeasureSystem.Millimeter);
            MeasuredValue extent = new MeasuredValue(c.Extent, MeasureSystem.Millimeter);
            MeasuredValue distance = new MeasuredValue(c.D0, MeasureSystem.Millimeter);

            builder.Append("ACUT (");
            builder.AppendFormat("{0};{1};", _blockNum, _seq + numberClearCuts);

            int scrappNumber = 0;

            if (flag == 0)
            {
                if (scraps != null)
                {
                    // Scrap is taken from the last joined cut (index _num - 1), while details and
                    // dimensions come from the first cut.
                    Scrap s = _cuts[_num - 1]._scrap;
                    if (s != null)
                    {
                        scrappNumber = s.GetNumber(scraps);
                    }
                }
            }
            if (flag == 0) //trim cut
            {
                // With no scrap, only one or two details produce a "=" field; three or more
                // details write nothing here. With scrap, the scrap number is written negated, and
                // "=0,0" is used if there are no details.
                if (c._details.Count > 0 || scrappNumber > 0)
                {
                    if (scrappNumber == 0)
                    {
                        if (c._details.Count == 1)
                        {
                            builder.AppendFormat("={0},{1}", c._details[0].DetailNumber, _num);
                        }
                        else if (c._details.Count == 2)
                        {
                            builder.AppendFormat("={0},{1},{2}", c._details[0].DetailNumber, _num, c._details[1].DetailNumber);
                        }
                    }
                    else
                    {
                        if (c._details.Count > 0)
                        {
                            builder.AppendFormat("={0},{1},-{2}", c._details[0].DetailNumber, _num, scrappNumber);
                        }
                        else
                        {
                            builder.AppendFormat("=0,0,-{0}", scrappNumber);
                        }
                    }
                }
            }
            builder.Append(";");

            if (flag == CuttingFlags.alongClearCut) // free running cut along (* Run without stop *)
            {
                builder.Append("Trim cut along");
                builder.Append(";");

                // For a vertical cut the extent is listed first; for a horizontal one the length,
                // so the first dimension follows the along direction.
                if (c.IsVertical)
                {
                    builder.AppendFormat("*{0:PC};", extent);
                    builder.AppendFormat("{0:PC}*{1:PC}*{2:PC};", extent, length, _materialThickness);
                }
                else
                {
                    builder.AppendFormat("*{0:PC};", length);
                    builder.AppendFormat("{0:PC}*{1:PC}*{2:PC};", length, extent, _materialThickness);
                }
            }
            else if (flag == CuttingFlags.crossClearCut) // free running cut across* Run without stop *
            {
                builder.Append("Trim cut cross");
                builder.Append(";");

                if (c.IsVertical)
                {
                    builder.AppendFormat("*{0:PC};", length);
                    builder.AppendFormat("{0:PC}*{1:PC}*{2:PC};", length, extent, _materialThickness);
                }
                else
                {
                    builder.AppendFormat("*{0:PC};", extent);
                    builder.AppendFormat("{0:PC}*{1:PC}*{2:PC};", extent, length, _materialThickness);
                }
            }
            else
            {
                // по умолчанию
                if (Properties.ServerSettings.Default.AltendorfTrimCut)
                {
                    // The label says Right or Left part depending on ripFence, and appends the
                    // scrap number when both a detail and scrap exist.
                    if (c._details.Count > 0)
                    {
                        if (ripFence)
                        {
                            builder.AppendFormat("{0} Right part finished", c._details[0].DetailNumber);
                        }
                        else
                        {
                            builder.AppendFormat("{0} Left part finished", c._details[0].DetailNumber);
                        }
                        if (scrappNumber > 0)
                        {
                            builder.AppendFormat(" - #{0} Scrap", scrappNumber);
                        }
                    }
                    else if (scrappNumber > 0)
                    {
                        builder.AppendFormat("{0} Scrap finished", scrappNumber);
                    }
                }
                builder.Append(";");
                builder.AppendFormat("*{0:PC};", length);
                builder.AppendFormat("{0:PC}*{1:PC}*{2:PC};", extent, length, _materialThickness);
            }

            // This field is 1 only for a trim cut that has at least one detail.
            if (c._details.Count > 0 && flag == 0)
            {
                builder.Append("1;");
            }
            else
            {
                builder.Append("0;");
            }

            if (flag == CuttingFlags.alongClearCut) // free running cut along (* Run without stop *)
            {
                if (c.IsVertical)
                {
                    builder.AppendFormat("{0:PC};{1:PC};", extent, length);
                }
                else
                {
                    builder.AppendFormat("{0:PC};{1:PC};", length, extent);
                }
            }
            else if (flag == CuttingFlags.crossClearCut) // free running cut across* Run without stop *
            {
                if (c.IsVertical)
                {
                    builder.AppendFormat("{0:PC};{1:PC};", length, extent);
                }
                else
                {
                    builder.AppendFormat("{0:PC};{1:PC};", extent, length);
                }
            }
            else
            {
                // Default cuts place the distance (D0) on the axis across the cut: first for
                // vertical cuts, second for horizontal ones.
                if (c.IsVertical)
                {
                    builder.AppendFormat("{0:PC};{1:PC};", distance, length);
                }
                else
                {
                    builder.AppendFormat("{0:PC};{1:PC};", length, distance);
                }
            }

            if (flag == 0) // trim cut
            {
                // Both placeholders take _num, so three joined cuts write "3;3x;"; free-running
                // cuts always write a count of one.
                builder.AppendFormat("{0};{0}x;", _num, _num);
            }
            else
            {
                builder.Append("1;1x;");
            }

            // The first clear cut writes only the saw height. Otherwise the order of the rip (P)
            // and cross (L) fence entries depends on the trim-cut setting and on ripFence.
            if (firstClearCut)
            {
                builder.AppendFormat("H;{0:PC};", _sawHeight);
            }
            else if (Properties.ServerSettings.Default.AltendorfTrimCut)
            {
                builder.AppendFormat("P;{0:PC};", _ripFence);
                if (ripFence)
                {
                    builder.AppendFormat("S;A;L;{0:PC};", _crossFence);
                    builder.AppendFormat("U;G;H;{0:PC};", _sawHeight);
                }
                else
                {
                    builder.AppendFormat("U;G;L;{0:PC};", _crossFence);
                    builder.AppendFormat("S;A;H;{0:PC};", _sawHeight);
                }
            }
            else
            {
                if (ripFence)
                {
                    builder.AppendFormat("P;{0:PC};", _ripFence);
                    builder.AppendFormat("S;A;L;{0:PC};", _crossFence);
                    builder.AppendFormat("U;G;H;{0:PC};", _sawHeight);
                }
                else
                {
                    builder.AppendFormat("L;{0:PC};", _crossFence);
                    builder.AppendFormat("S;A;P;{0:PC};", _ripFence);
                    builder.AppendFormat("U;G;H;{0:PC};", _sawHeight);
                }
            }
            builder.Append("U;A;S;0;U;A;M;");
            builder.AppendFormat("{0:PC};U;A", _materialThickness);
            if (_vacuumEnable)
            {
                uint mask = 0;
                // The default offset is D1 when the rip fence is used and D0 otherwise. For
                // free-running cuts, the offset and the length tested below are swapped so they
                // follow the cut direction.
                MeasuredValue extent2 = new MeasuredValue(ripFence ? c.D1 : c.D0, MeasureSystem.Millimeter);
                if (flag == CuttingFlags.alongClearCut)
                {
                    if (c.IsVertical)
                    {
                        extent2 = length;
                        length = extent;
                    }
                    else
                    {
                        extent2 = extent;
                    }
                }
                else if (flag == CuttingFlags.crossClearCut)
                {
                    if (c.IsVertical)
                    {
                        extent2 = extent;
                    }
                    else
                    {
                        extent2 = length;
                        length = extent;
                    }
                }
                if (extent2 > _sawDist)
                {
                    // Each enabled flag adds one decimal digit when the length exceeds its
                    // threshold; e.g. pair and v2 both passing give 10100, written as "10100" by
                    // D5.
                    if (_pair && length > _VDist1) mask += 10000;
                    if (_v1 && length > _VDist2) mask +=  1000;
                    if (_v2 && length > _VDist3) mask +=   100;
                    if (_v3 && length > _VDist4) mask +=    10;
                    if (_v4 && length > _VDist5) mask +=     1;
                }
                builder.AppendFormat(";V;{0:D5};S;0", mask);
            }
            builder.Append(")");
            builder.AppendLine();
        }

        /// <summary>
        /// Writes one record per joined cut, all sharing the ACut's sequence number, so a repeated
        /// group draws every line it covers.
        /// </summary>
        public void WriteLines(int blockNumber, MeasuredValue mirror_x, StringBuilder builder, uint numberClearCuts)
        {
            MeasuredValue weight = new MeasuredValue(1, MeasureSystem.Millimeter);
            MeasuredValue color = new MeasuredValue(3, MeasureSystem.Millimeter);

            for (int i = 0; i < _cuts.Count; i++)
            {
                CuttingLine c = _cuts[i];

                // X is mirrored about mirror_x, e.g. mirror_x=2800 and StartX=100 give 2700; Y is
                // written unchanged.
                MeasuredValue x0 = new MeasuredValue(mirror_x - c.StartX, MeasureSystem.Millimeter);
                MeasuredValue x1 = new MeasuredValue(mirror_x - c.EndX, MeasureSystem.Millimeter);

                builder.Append("LINE (");
                builder.AppendFormat("{0};{1};", blockNumber, _seq + numberClearCuts);
                builder.AppendFormat("{0:PC};", x0);
                builder.AppendFormat("{0:PC};", new MeasuredValue(c.StartY, MeasureSystem.Millimeter));
                builder.AppendFormat("{0:PC};", x1);
                builder.AppendFormat("{0:PC};", new MeasuredValue(c.EndY, MeasureSystem.Millimeter));
                // weight and color are wrapped as measures only so they can be formatted with the
                // "I" specifier.
                builder.AppendFormat("1;{0:I};1;2;{1:I};2", weight, color);

                builder.Append(")");
                builder.AppendLine();
            }
        }
    }
}
