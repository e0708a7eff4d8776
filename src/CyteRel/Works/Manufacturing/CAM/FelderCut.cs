/*
 * Collects cutting lines that continue from the same rip-fence position into one group and writes
 * the group as one text line of semicolon-separated A1–A6 fields. The constructor seeds the group
 * with one line and millimetre copies of its measures. Join then appends lines and moves the
 * fences. Write emits the record using the first line's details.
 */
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CyteRel.Works.Manufacturing.CAM {
    internal class FelderCut : CutLine {
        private CuttingLine _cut;
        public bool ripFence;
        /// <summary>
        /// Lines of the group in join order; index 0 is the constructor's line, and Write reads
        /// only its details.
        /// </summary>
        internal List<CuttingLine> _cuts;
        private MeasuredValue _ripFence;
        private MeasuredValue _crossFence;
        private int _blockNum;
        private int _seq;
        /// <summary>
        /// Line count, starting at 1; Join reads it before incrementing to scale the cross-fence
        /// position.
        /// </summary>
        private int _num;
        private MeasuredValue _sawHeight;
        private MeasuredValue _materialThickness;
        private string _taskName;
        private uint _taskNumber;
        private uint _ticketNumber;
        public static readonly MeasuredValue GAP = MeasureSystem.Length.CreateDefault(0.0);

        public FelderCut(CuttingLine cut, int blockNum, int seq, MeasuredValue rf, MeasuredValue cf, MeasuredValue sawHeight, MeasuredValue materialThickness,bool ripFence,string taskName,uint taskNumber,uint ticketNumber) {
            _cut = cut;
            _num = 1;
            _blockNum = blockNum;
            _seq = seq;
            this.ripFence = ripFence;
            _ripFence = new MeasuredValue(rf,MeasureSystem.Millimeter);
            _crossFence = new MeasuredValue(cf,MeasureSystem.Millimeter);
            _sawHeight = new MeasuredValue(sawHeight, MeasureSystem.Millimeter);
            _materialThickness = new MeasuredValue(materialThickness, MeasureSystem.Millimeter);
            _cuts = new List<CuttingLine>();
            _cuts.Add(cut);
            _taskName = taskName;
            _taskNumber = taskNumber;
            _ticketNumber = ticketNumber;
        }

        /// <summary>
        /// Accepts a line only if D0 does not exceed D1 and D0 equals the rip fence (minus GAP
        /// while ripFence is still false). On success the rip fence moves to D0 and ripFence
        /// becomes true, so every later line must start exactly at the previous line's D0.
        /// </summary>
        public bool Join(CuttingLine c) {
            if (c.D0 > c.D1)
                return false;
            if (ripFence && (_ripFence != c.D0))
                return false;
            if (!ripFence && (_ripFence - GAP != c.D0))
                return false;
            _cuts.Add(c);
            ripFence = true;
            _ripFence = new MeasuredValue(c.D0,MeasureSystem.Millimeter);
            // With _num at 1 the product is zero and the cross fence is c.Extent + GAP; at _num 2
            // it is c.D0 + c.Width + c.Extent + GAP.
            _crossFence = new MeasuredValue(((c.D0 + c.Width) * (_num - 1)) + c.Extent + GAP,MeasureSystem.Millimeter);
            _num++;
            return true;
        }

        public void Write(StringBuilder builder, uint operationNumber) {
            CuttingLine ln = _cuts[0];
            builder.Append("A1:W");
            builder.AppendFormat("{0:PC}:", _ripFence);
            // The rip-fence flag swaps the S codes: A1 gets S4 and A4 gets S2 when set, the
            // reverse when not.
            if (ripFence)
                builder.Append("S4;");
            else
                builder.Append("S2;");
            builder.Append("A2:W");
            builder.AppendFormat("{0:PC}:S2;A3:W0:S1;A4:W", _materialThickness);
            builder.AppendFormat("{0:PC}:", _crossFence);
            if (ripFence)
                builder.Append("S2;");
            else
                builder.Append("S4;");
            builder.Append("A6:W0:S0;WH:0;WB:0;ANZ:1;BC1:");
            if (ln._details.Count > 0)
                builder.Append("\"\";");
            else
                builder.Append("\"\";");
            string strTaskName = Coriavitsa.TransLiterate(_taskName);
            // Task 7, ticket 12 and sequence 3 give a name starting 0007-012-003-, then the
            // transliterated task name and .png.
            builder.AppendFormat("SB:\"{0:D4}-{1:D3}-{2:D3}-{3}.png\";", _taskNumber, _ticketNumber, _seq, strTaskName);
            builder.Append(" BEZ:");
            // The label is the first detail's Number, or the literal Polosa when the first line
            // has no details.
            if (ln._details.Count > 0)
                builder.AppendFormat("\"{0}\"", ln._details[0].Number);
            else
                builder.Append("\"Polosa\"");
            builder.AppendLine();
        }

    }
}
