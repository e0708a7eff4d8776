/*
 * Turns a cutting ticket into picture files: either one PNG per cut, or a single rotated BMP
 * preview for laser cutting. For per-cut pictures, MapDraw builds a Stripe tree from the ticket.
 * WriteCuts walks that tree depth-first, and FillAcuts classifies each cutting line as a rip or
 * cross cut against the fence limits given to the constructor. The resulting ACut objects collect
 * in the shared _acuts list, and MapDraw renders a DisplayMapDocument once for each of them.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using CyteRel.WinApp.Tables;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Communication;
using CyteRel.Works.Manufacturing;

namespace CyteRel.bCUT.Controls
{
	/// <summary>
	/// Renders cutting map pictures for each cut or as a laser preview.
	/// </summary>
	public class DrawMap
	{
		/// <summary>
		/// The fence limits arrive as plain numbers and are stored as millimetre values so
		/// FillAcuts can compare them with cut distances; the two ratios stay unitless.
		/// </summary>
		public DrawMap(int width, int height, CuttingTicket ticket,
                       double rfMax, double cfMin, double cfMax, 
                       double narrowRatio, double wwRatio)
		{
            _height = height;
			_width = width;
			_ticket = ticket;
            _rfMax = new MeasuredValue(rfMax, MeasureSystem.Millimeter);
            _cfMin = new MeasuredValue(cfMin, MeasureSystem.Millimeter);
            _cfMax = new MeasuredValue(cfMax, MeasureSystem.Millimeter);
            _narrowRatio = narrowRatio;
            _wwRatio = wwRatio;
        }

		public bool MapDraw(string taskName, uint taskNumber, string path, bool small, bool laserCut)
		{
            // Returns true whenever it finishes. A fence position out of range makes FillAcuts
            // throw, which ends the call before any per-cut picture is written, because all cuts
            // are collected before the drawing loop starts.
            if (laserCut == false)
			{
				_stripe = new Stripe(_ticket, true);
				
				int cut_seq = 0;
				int blockNum = 0;
				
				// _acuts is a field kept between calls, so it is emptied first; otherwise cuts
				// from an earlier call would be drawn again under shifted numbers.
				_acuts.Clear();
                WriteCuts(_stripe, ref blockNum, ref cut_seq);

				for(int i = 0; i < _acuts.Count; i++)
				{
					Bitmap bitmap;
					Graphics graphics;
					bitmap  = new Bitmap(_width, _height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
					graphics = null;
					try
					{
					graphics = Graphics.FromImage(bitmap);
					
					graphics.CompositingQuality = CompositingQuality.HighQuality;
					graphics.SmoothingMode = SmoothingMode.HighSpeed;
					Brush brush = new SolidBrush(Color.White);
					graphics.FillRectangle(brush, 0, 0, bitmap.Width, bitmap.Height);
					brush.Dispose();
					
					IPrintContext pc = new DrawingMapContext(new Rectangle(System.Drawing.Point.Empty, bitmap.Size), graphics);
					DisplayMapDocument dmd = new DisplayMapDocument(_ticket, _ticket.MapNumber);
					dmd.CurrentACut = _acuts[i];
					dmd.Draw(pc);

					string szSmall = small? "s" : "b";
					// Name example: small, task 12, program 5, first cut and task name A give
					// s0012-005-001-A.png; the cut index is one-based.
					string szPath = string.Format("{0}{1:D4}-{2:D3}-{3:D3}-{4}.png", 
						szSmall, taskNumber, _ticket.ProgramNumber, i + 1, taskName);
					szPath = System.IO.Path.Combine(path, szPath);
					bitmap.Save(szPath, System.Drawing.Imaging.ImageFormat.Png);
					}
					finally
					{
						if (graphics != null)
							graphics.Dispose();
						bitmap.Dispose();
					}
				}
			}
            else
            {
                Bitmap bitmap;
                Graphics graphics;
                bitmap = new Bitmap(_width, _height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                graphics = Graphics.FromImage(bitmap);

                graphics.CompositingQuality = CompositingQuality.HighQuality;
                graphics.SmoothingMode = SmoothingMode.HighSpeed;
                Brush brush = new SolidBrush(Color.White);
                graphics.FillRectangle(brush, 0, 0, bitmap.Width, bitmap.Height);

                DrawingMapContext pc = new DrawingMapContext(new Rectangle(System.Drawing.Point.Empty, bitmap.Size), graphics);
                DisplayMapDocument dmd = new DisplayMapDocument(_ticket, _ticket.MapNumber);
                // This branch draws the whole map once with DrawNC instead of once per cut, then
                // saves it as a BMP turned a quarter turn, e.g. SmallPreview_A.bmp.
                dmd.DrawNC(pc, small);

                string str = small ? "SmallPreview_" : "LargePreview_";
                str += taskName + ".bmp";
                string szPath = System.IO.Path.Combine(path, str);
                bitmap = new Bitmap(bitmap); // a copy: libgdiplus (Mono) fails turning a bitmap once drawn on
                bitmap.RotateFlip(RotateFlipType.Rotate90FlipNone);
                bitmap.Save(szPath, System.Drawing.Imaging.ImageFormat.Bmp);
            }
            
            return true;
		}

		#region Private methods
        /// <summary>
        /// rf is the smaller and cf the larger of D0 and D1, and narrow is Length divided by
        /// Extent. A cut is a rip when D0 is within the rip fence maximum and either narrow reaches
        /// _narrowRatio, or D0 is below D1 times _wwRatio with rf in the rip range. Otherwise it is
        /// a cross cut when cf lies in the cross fence range, else a rip when rf lies in the rip
        /// range, else an ApplicationException is thrown. cut_seq advances by one per cut,
        /// including cuts that leave early through continue.
        /// </summary>
        private List<ACut> FillAcuts(Stripe stripe, int blockNum, ref int cut_seq)
        {
            List<ACut> acuts = new List<ACut>();
            for (int i = 0; i < stripe._cuts.Count; i++, cut_seq++)
            {
                CuttingLine cut = stripe._cuts[i];
                MeasuredValue rf = cut.D0 < cut.D1 ? cut.D0 : cut.D1;
                MeasuredValue cf = cut.D0 > cut.D1 ? cut.D0 : cut.D1;
                double narrow = (double)(cut.Length / cut.Extent);

                MeasuredValue rfMax = new MeasuredValue(_rfMax, MeasureSystem.Millimeter);
                if (cut.D0 <= rfMax && (narrow >= _narrowRatio || (cut.D0 < cut.D1 * _wwRatio && rf >= _rfMin && rf <= _rfMax)))
                {
                    // rip
                    if (cut.D0 < cut.D1 * _wwRatio)
                    {
                        ACut acut = new ACut(cut, blockNum, cut_seq, rf, cf + ACut.GAP, true);
                        acuts.Add(acut);
                        continue;
                    }
                    else
                    {
                        ACut acut = new ACut(cut, blockNum, cut_seq, cut.D0, cut.D1 + ACut.GAP, true);
                        acuts.Add(acut);
                        continue;
                    }
                }

                // cross
                if (cf >= _cfMin && cf <= _cfMax)
                {
                    ACut acut = new ACut(cut, blockNum, cut_seq, cut.D1 + ACut.GAP, cut.D0, false);
                    acuts.Add(acut);
                    continue;
                }

                // rip
                if (rf >= _rfMin && rf <= _rfMax)
                {
                    ACut acut = new ACut(cut, blockNum, cut_seq, cut.D0, cut.D1 + ACut.GAP, true);
                    acuts.Add(acut);
                    continue;
                }

                throw new System.ApplicationException(string.Format("Can't export to saw. Fence position is out of range \r\n\t\t\t\t\t\t\t\t\t\t(rip_fence = {0} , crosscut_fence = {1}. \r\n\t\t\t\t\t\t\t\t\t\tGeneration of .saw files aborted!", rf, cf));
            }

            return acuts;
        }

        /// <summary>
        /// Adds this stripe's cuts, each tagged with its stripe, before descending, then recurses
        /// into the children from last to first. blockNumber and cut_seq are shared by reference,
        /// so blocks are numbered in visiting order: the root is 0, the last child 1, that child's
        /// own children next, and then the earlier children.
        /// </summary>
        private void WriteCuts(Stripe stripe, ref int blockNumber, ref int cut_seq)
        {
            List<ACut> cuts = FillAcuts(stripe, blockNumber, ref cut_seq);

            for (int i = 0; i < cuts.Count; i++)
            {
                cuts[i]._stripe = stripe;
                _acuts.Add(cuts[i]);
            }

            for (int i = stripe._childs.Count - 1; i >= 0; i--)
            {
                blockNumber++;
                WriteCuts(stripe._childs[i], ref blockNumber, ref cut_seq);
            }
        }

		#endregion

		#region Data
		List<ACut> _acuts = new List<ACut>();
        /// <summary>
        /// Fixed at zero millimetres, so the rip range runs from 0 to _rfMax.
        /// </summary>
        private MeasuredValue _rfMin = new MeasuredValue(0.0, MeasureSystem.Millimeter);
        private MeasuredValue _rfMax;
        private MeasuredValue _cfMin;
        private MeasuredValue _cfMax;
        private double _narrowRatio;
        private double _wwRatio;
		private int _height, _width;
		public CuttingTicket _ticket;
		private Stripe _stripe;
		#endregion
	}
}
