/*
 * Produces machining program text for parts cut from a billet. WriteTicket writes one program for
 * a whole nested sheet. WriteDetail writes a file for a single part, with a block per side. Both
 * emit fixed header and block lines, then operation lines of the form W#code{ ... }W, whose
 * coordinates mostly pass through round with two decimals, a point separator and no trailing
 * zeros. On the sheet, each part's geometry is turned by DetailContour.Turn when its block
 * rotation is positive, then shifted by the part's offset plus the billet's left and bottom wane.
 * Face-drilling holes from all parts are gathered first, grouped by diameter and ordered by
 * HoleSorter, so the sheet side lists labels, then drillings, then each part's routing paths.
 */
namespace CyteRel.Works.Manufacturing.Manufacturing
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Text;

	using CyteRel.Works.Manufacturing.Manufacturing.Model;


	public partial class Tcn
	{
		/// <summary>
		/// Writes the program for one nested sheet in a fixed order: header and sheet size,
		/// constant parameter blocks, SIDE#1 with labels, drillings and per-detail routing, then
		/// empty SIDE#2 to SIDE#6. Every detail's sheet position is its OffsetX/OffsetY plus the
		/// billet's left and bottom wane, so the wane is read once and handed to each helper.
		/// </summary>
		public void WriteTicket(StreamWriter stream, CuttingTicket ticket, uint group, uint operationNumber, double wlabel, double hlabel)
		{
			stream.WriteLine("TPA\\ALBATROS\\EDICAD\\02.00:1123:r0w0s42");
			stream.WriteLine("$=prototype file for nesting");
			stream.WriteLine("::SIDE=1;");
			// Billet size in millimetres goes on the size line: Length as DL, Width as DH and
			// material thickness as DS.
			double thickness = ticket.Billet.Material.Thickness.ToMillimeter;
			double length = ticket.Billet.Dimension.Length.ToMillimeter;
			double width = ticket.Billet.Dimension.Width.ToMillimeter;

			// Only the left and bottom wane are read; they shift every detail, hole and label
			// coordinate on the sheet.
			double waneLeft = ticket.Billet.Wane.Left.ToMillimeter;
			double waneBottom = ticket.Billet.Wane.Bottom.ToMillimeter;

			// Sheet dimensions are formatted with round(), so their decimal separator is always
			// a point.
			string str = $"::UNm DL={round(length, 2, '.', true)} DH={round(width, 2, '.', true)} DS={round(thickness, 2, '.', true)}";
			stream.WriteLine(str);

			stream.WriteLine("'tcn version=2.9.12");
			stream.WriteLine("'code=ansi");

			// Constant parameter blocks whose contents do not depend on the ticket.
			stream.WriteLine("EXE{");
			stream.WriteLine("#0=0");
			stream.WriteLine("#1=0");
			stream.WriteLine("#2=0");
			stream.WriteLine("#3=0");
			stream.WriteLine("#3=0");
			stream.WriteLine("}EXE");
			stream.WriteLine("OFFS{");
			stream.WriteLine("#0=0.0|0");
			stream.WriteLine("#1=0.0|0");
			stream.WriteLine("#2=0.0|0");
			stream.WriteLine("#3=0.0|0");
			stream.WriteLine("#4=0.0|0");
			stream.WriteLine("#5=0.0|0");
			stream.WriteLine("#6=0.0|0");
			stream.WriteLine("#7=0.0|0");
			stream.WriteLine("}OFFS");
			stream.WriteLine("VARV{");
			stream.WriteLine("#0=0.0|0");
			stream.WriteLine("#1=0.0|0");
			stream.WriteLine("#2=0.0|0");
			stream.WriteLine("#3=0.0|0");
			stream.WriteLine("#4=0.0|0");
			stream.WriteLine("#5=0.0|0");
			stream.WriteLine("#6=0.0|0");
			stream.WriteLine("#7=0.0|0");
			stream.WriteLine("#8=0.0|0");
			stream.WriteLine("#9=0.0|0");
			stream.WriteLine("#10=0.0|0");
			stream.WriteLine("#11=0.0|0");
			stream.WriteLine("#12=0.0|0");
			stream.WriteLine("#13=0.0|0");
			stream.WriteLine("#14=0.0|0");
			stream.WriteLine("#15=0.0|0");
			stream.WriteLine("}VARV");
			stream.WriteLine("VAR{");
			stream.WriteLine("}VAR");
			stream.WriteLine("SPEC{");
			stream.WriteLine(":: GRAIN=%;0 NEST=%;1 SIDEPREV=%;0 GRADD=%;0");
			stream.WriteLine("}SPEC");
			stream.WriteLine("INFO{");
			stream.WriteLine("}INFO");
			stream.WriteLine("OPTI{");
			stream.WriteLine("}OPTI");
			stream.WriteLine("LINK{");
			stream.WriteLine("}LINK");
			// SIDE#0 stays empty; all sheet operations go inside SIDE#1, which stays open until
			// after the routing loop.
			stream.WriteLine("SIDE#0{");
			stream.WriteLine("}SIDE");
			stream.WriteLine("SIDE#1{");

			// Labels are written only when both label dimensions are nonzero; a zero width or
			// height skips the whole label pass, while drilling and routing still follow.
			if (wlabel != 0 && hlabel != 0)
			{
				for (int i = 0; i < ticket.BlockList.Count; i++)
				{
					DetailBlock curr = ticket.BlockList[i];

					for (uint defX = 0; defX < curr.Nx; defX++)
					{
						for (uint defY = 0; defY < curr.Ny; defY++)
						{
							// The default label anchor is the centre of the block's cell: half of
							// dDetailL across and half of dDetailW up, measured from the detail's
							// own origin.
							double lengthDetail = curr.dDetailW;
							Point2D labelPos = new Point2D(curr.dDetailL / 2, lengthDetail / 2);

							CuttingDetail detail = curr.GetDetail(defX, defY).Detail;
							bool writeDetl = true;

							// With preprocessing present, GetLabelPoint may move the anchor
							// through the ref argument, given the label size, block rotation and
							// detail; a false result drops this detail's label.
							if (detail.Preprocessing != null)
							{
								writeDetl = detail.Preprocessing.GetLabelPoint(ref labelPos, wlabel, hlabel, curr.Rotated, detail);
							}

							if (writeDetl)
							{
								// The cast to int truncates toward zero, so label positions are
								// whole millimetres; offset 100.0 plus anchor 250.7 plus wane 10
								// gives 360.7 and writes 360.
								int x = (int)(detail.OffsetX.ToMillimeter + labelPos.X + waneLeft);
								int y = (int)(detail.OffsetY.ToMillimeter + labelPos.Y + waneBottom);

								// The label line carries the position in #8020/#8021 and names an
								// image built from detail.Number; Number 7 gives label7.BMP.
								str = "W#1057{";
								str += $" ::WT2  #8098=barcode.tmcr #6=1 #8020={x} #8021={y} #8092=..\\..\\barcode #8044=0 #8103=0 #8104=0 #8504=45 #8505=30 #8507=label{detail.Number}.BMP";
								str += " }W";
								stream.WriteLine(str);
							}
						}
					}

				}
			}

			// Drillings for all details are collected and written as one batch before any contour,
			// so holes of one diameter come out together rather than interleaved with each
			// detail's routing.
			List<StrDrilligs> listDrillings = GetListDrilling(ticket, waneLeft, waneBottom);
			WriteStrDrilling(stream, listDrillings);

			// Each placement is routed in block order, then by column (defX) and row (defY), with
			// the block's rotation applied to that detail's geometry.
			for (int i = 0; i < ticket.BlockList.Count; i++)
			{
				DetailBlock curr = ticket.BlockList[i];
				for (uint defX = 0; defX < curr.Nx; defX++)
				{
					for (uint defY = 0; defY < curr.Ny; defY++)
					{
						WriteDetailFace(stream, curr.GetDetail(defX, defY), curr.Rotated, waneLeft, waneBottom);
					}
				}
			}

			// Closes SIDE#1; the remaining sides are emitted empty for the sheet.
			stream.WriteLine("}SIDE");
			stream.WriteLine("SIDE#2{");
			stream.WriteLine("}SIDE");
			stream.WriteLine("SIDE#3{");
			stream.WriteLine("}SIDE");
			stream.WriteLine("SIDE#4{");
			stream.WriteLine("}SIDE");
			stream.WriteLine("SIDE#5{");
			stream.WriteLine("}SIDE");
			stream.WriteLine("SIDE#6{");
			stream.WriteLine("}SIDE");

		}
		/// <summary>
		/// One diameter bucket: diam is the key and str81 holds the finished drilling lines for
		/// that diameter in insertion order.
		/// </summary>
		private class StrDrilligs
		{
			public double diam;
			public List<string> str81;
			public StrDrilligs(double d)
			{
				diam = d;
				str81 = new List<string>();
			}
		}
		/// <summary>
		/// Writes the buckets in creation order and, within each bucket, the lines in the order
		/// they were added.
		/// </summary>
		private void WriteStrDrilling(StreamWriter stream, List<StrDrilligs> listDrillings)
		{
			for (int i = 0; i < listDrillings.Count; i++)
			{
				for (int j = 0; j < listDrillings[i].str81.Count; j++)
				{
					stream.WriteLine(listDrillings[i].str81[j]);
				}
			}
		}
		/// <summary>
		/// Appends the line to the first bucket whose diameter matches, or starts a new bucket at
		/// the end; adding 5, 8, 5 yields buckets [5: two lines, 8: one line].
		/// </summary>
		private void AddStrDrilling(double diam, string str81, List<StrDrilligs> listDrillings)
		{
			for (int i = 0; i < listDrillings.Count; i++)
			{
				// Exact double comparison: 5.0 and 5.000001 form separate buckets.
				if (listDrillings[i].diam == diam)
				{
					listDrillings[i].str81.Add(str81);
					return;
				}
			}
			StrDrilligs str = new StrDrilligs(diam);
			str.str81.Add(str81);
			listDrillings.Add(str);
		}
		/// <summary>
		/// Collects every face-drilling hole of every placed detail in sheet coordinates and groups
		/// the holes by start diameter. It orders each group with HoleSorter and turns each hole
		/// into a W#81 line. The returned buckets keep the order in which diameters were first met.
		/// </summary>
		private List<StrDrilligs> GetListDrilling(CuttingTicket ticket, double waneLeft, double waneBottom)
		{
			List<StrDrilligs> listDrillings = new List<StrDrilligs>();

			// Intermediate grouping: each inner list holds the positioned holes of one diameter
			// before they are formatted.
			List<List<Hole>> listHoles = new List<List<Hole>>();

			for (int i = 0; i < ticket.BlockList.Count; i++)
			{
				DetailBlock curr = ticket.BlockList[i];

				for (uint defX = 0; defX < curr.Nx; defX++)
				{
					for (uint defY = 0; defY < curr.Ny; defY++)
					{
						DetailBlock.DetailPlacement dp = curr.GetDetail(defX, defY);

						if (dp.Detail.Preprocessing != null && dp.Detail.Preprocessing.FaceDrilling != null)
						{
							if (dp.Detail.Preprocessing.FaceDrilling.Count > 0)
							{
								// Sheet origin of this detail: its offset plus wane, the same
								// shift WriteDetailFace uses for routing.
								double L = dp.Detail.OffsetX.ToMillimeter + waneLeft;
								double W = dp.Detail.OffsetY.ToMillimeter + waneBottom;
								List<Drilling> drillings = dp.Detail.Preprocessing.FaceDrilling;
								for (int d = 0; d < drillings.Count; d++)
								{
									List<Holes> holesList = drillings[d].listHoles;

									for (int e = 0; e < holesList.Count; e++)
									{
										Holes holes = holesList[e];
										// Depth and diameter come from the Holes group, not from
										// the individual hole, and are stamped on each copy so
										// they travel with it through sorting.
										double len = holes._length.ToMillimeter;
										double diam = holes._startDiam.ToMillimeter;

										List<Hole> hh = new List<Hole>();
										for (int j = 0; j < holes.holes.Count; j++)
										{
											// A new Hole is built from the model hole and receives
											// the computed fields, so the assignments below go to
											// the new object.
											Hole hole = new Hole(holes.holes[j]);
											hole._len = len;
											hole._diam = diam;
											Point2D p = new Point2D(hole._base._x.ToMillimeter, hole._base._y.ToMillimeter);
											// Rotation is applied in detail coordinates before the
											// sheet shift; a zero or negative Rotated leaves the
											// point unchanged.
											if (curr.Rotated > 0) DetailContour.Turn(ref p, curr.Rotated, dp.Detail);
											hole._x = p.X + L;
											hole._y = p.Y + W;

											hh.Add(hole);
										}
										// The first group starts the list; later groups merge into
										// a list whose first hole has the same diameter, or are
										// appended. Empty lists never match because the Count
										// check skips them.
										if (listHoles.Count == 0)
										{
											listHoles.Add(hh);
										}
										else
										{
											bool find = false;
											for (int ii = 0; ii < listHoles.Count; ii++)
											{
												List<Hole> hlist = listHoles[ii];
												if (hlist.Count > 0 && hlist[0]._diam == holes._startDiam.ToMillimeter)
												{
													hlist.AddRange(hh);
													find = true;
													break;
												}
											}
											if (!find) listHoles.Add(hh);
										}
									}
								}
							}
						}
					}
				}
			}
			// HoleSorter orders each diameter group before formatting, so the order within a
			// diameter follows the sorter rather than detail order.
			HoleSorter holeSorter = new HoleSorter();
			for (int i = 0; i < listHoles.Count; i++)
			{
				List<Hole> list = listHoles[i];
				holeSorter.SortHoles(list);
				for (int j = 0; j < list.Count; j++)
				{
					Hole hole = list[j];
					double x = hole._x;
					double y = hole._y;
					double len = hole._len;
					double diam = hole._diam;

					// Drilling line: x in #1, y in #2, the negated depth in #3 and the diameter in
					// #1002, each rounded to two decimals; the other fields are constant.
					string str = "W#81{";
					str += $" ::WTp #8015=0 " +
						$"#1={round(x, 2, '.', true)} " +
						$"#2={round(y, 2, '.', true)} " +
						$"#3={round(-len, 2, '.', true)}  " +
						$"#1002={round(diam, 2, '.', true)} " +
						$"#201=1 " +
						$"#203=1 " +
						$"#204=0 " +
						$"#1001=1";
					str += " }W";
					// Every hole in a listHoles group shares the same _diam, so each group's
					// sorted lines land in a single bucket.
					AddStrDrilling(diam, str, listDrillings);
				}
			}
			listHoles.Clear();
			return listDrillings;
		}
		/// <summary>
		/// Routes one placed detail; dX/dY place it on the sheet and turn is its block rotation.
		/// Without preprocessing only a Length by Width rectangle is cut through the full
		/// thickness. Otherwise visible milling, notches, visible saw cuts and finally the outer
		/// contour are written in that order.
		/// </summary>
		private void WriteDetailFace(StreamWriter stream, DetailBlock.DetailPlacement curr, int turn, double waneLeft, double waneBottom)
		{
			double dX = curr.Detail.OffsetX.ToMillimeter + waneLeft;
			double dY = curr.Detail.OffsetY.ToMillimeter + waneBottom;
			// Material thickness, used as the cut depth for notches, saw cuts and the outer
			// contour.
			double lenBillet = curr.Detail.Billet.Material.Thickness.ToMillimeter;

			if (curr.Detail.Preprocessing == null)
			{
				var contour = new DetailContour(curr.Detail.Length, curr.Detail.Width);
				WriteContour(stream, contour, lenBillet, dX, dY, curr.Detail, turn, false);
				return;
			}

			if (curr.Detail.Preprocessing.Milling != null)
			{
				for (int i = 0; i < curr.Detail.Preprocessing.Milling._listMilling.Count; i++)
				{
					if (!curr.Detail.Preprocessing.Milling._listMilling[i].Hidden)
					{
						// Milling paths use their own depth dy instead of the thickness; hidden
						// milling is left out of the sheet program.
						var dy = curr.Detail.Preprocessing.Milling._listMilling[i].dy;
						var contour = curr.Detail.Preprocessing.Milling._listMilling[i]._contour;
						WriteContour(stream, contour, dy, dX, dY, curr.Detail, turn, false);
					}
				}
			}

			if (curr.Detail.Preprocessing.Notch != null)
			{
				for (int i = 0; i < curr.Detail.Preprocessing.Notch._listNotch.Count; i++)
				{
					var contour = curr.Detail.Preprocessing.Notch._listNotch[i]._contour;
					WriteContour(stream, contour, lenBillet, dX, dY, curr.Detail, turn, false);
				}
			}

			if (curr.Detail.Preprocessing.Sawcut != null)
			{
				for (int i = 0; i < curr.Detail.Preprocessing.Sawcut._listStraigtSawCut.Count; i++)
				{
					StraigtSawCut ssc = curr.Detail.Preprocessing.Sawcut._listStraigtSawCut[i];
					if (!ssc.Hidden)
					{
						WriteSawcut(stream, ssc, lenBillet, dX, dY, curr.Detail, turn);
					}
				}
			}

			if (curr.Detail.Preprocessing.Contour != null)
			{
				DetailContour d = curr.Detail.Preprocessing.Contour;
				WriteContour(stream, d, lenBillet, dX, dY, curr.Detail, turn, false);
			}
		}


		/// <summary>
		/// Writes a contour as one routing path: a plunge at the first point to the given depth,
		/// then a line for each further line point and a three-point arc for each arc. With
		/// startWithLine the path opens with a line from its first point instead of the plunge.
		/// Points are copied, since rotation and offset change them in place.
		/// </summary>
		private void WriteContour(StreamWriter stream, DetailContour contour, double depth, double dX, double dY, CuttingDetail detail, int rotated, bool startWithLine)
		{
			// Null or empty contours write nothing, not even the plunge.
			if (contour == null || contour._listContour.Count == 0)
				return;

			Point2D first = contour._listContour[0].StartPoint();
			// Plunge at the first point: it is rotated if needed, shifted by dX/dY, and the depth
			// is written negated in #3, so depth 18 writes #3=-18.
			if (!startWithLine)
			{
				Point2D p = new Point2D(first.X, first.Y);
				if (rotated > 0) DetailContour.Turn(ref p, rotated, detail);
				stream.WriteLine($"W#89{{ ::WTr #8015=0 #1={round(p.X + dX, 2, '.', true)} #2={round(p.Y + dY, 2, '.', true)} #3={round(-depth, 2, '.', true)} }}W");
			}

			foreach (ContourItem item in contour._listContour)
			{
				Arc arc = item as Arc;
				// An arc needs at least three sample points to supply a middle point; the middle
				// is the sample at index Count/2, such as index 2 of 5.
				if (arc != null && arc._points.Count > 2)
				{
					Point2D middle = arc._points[arc._points.Count / 2];
					stream.WriteLine(W2104(Copy(arc.StartPoint()), Copy(arc.EndPoint()), Copy(middle), rotated, detail, dX, dY));
				}
				else if (item is Lines lines)
				{
					// Point 0 of a line list gets no line of its own; only points 1 onward produce
					// W#2201 lines.
					for (int i = 1; i < lines.listLinePoints.Count; i++)
					{
						Point2D p = new Point2D(lines.listLinePoints[i]._x.ToMillimeter, lines.listLinePoints[i]._y.ToMillimeter);
						// With startWithLine, the very first segment also carries the contour's
						// first point, since no plunge line has set it.
						if (startWithLine && item == contour._listContour[0] && i == 1)
							stream.WriteLine(W2201Added(Copy(first), p, rotated, detail, dX, dY));
						else
							stream.WriteLine(W2201(p, rotated, detail, dX, dY));
					}
				}
				else
				{
					// Any item that is neither an arc with three or more points nor a Lines list
					// becomes a straight line to its end point.
					stream.WriteLine(W2201(Copy(item.EndPoint()), rotated, detail, dX, dY));
				}
			}
		}

		private static Point2D Copy(Point2D p)
		{
			return new Point2D(p.X, p.Y);
		}

		/// <summary>
		/// Formats an arc from end point and centre. The centre's offset from the start is reduced
		/// to its larger component: #31 when |X| &gt; |Y|, #32 otherwise, with param34 passed
		/// through. Start (0,0) and centre (5,1) writes #31=5.
		/// </summary>
		private string W2101(Point2D poiStart, Point2D poiEnd, Point2D c2d, int rotated, CuttingDetail detail, int param34, double dX, double dY)
		{
			if (rotated > 0)
			{
				DetailContour.Turn(ref poiEnd, rotated, detail);
				DetailContour.Turn(ref poiStart, rotated, detail);
				DetailContour.Turn(ref c2d, rotated, detail);
			}

			double X = c2d.X - poiStart.X;
			double Y = c2d.Y - poiStart.Y;

			double x = poiEnd.X + dX;
			double y = poiEnd.Y + dY;

			string str = "W#2101{";
			if (Math.Abs(X) > Math.Abs(Y))
			{
				str += $" ::WTa #8015=0 #1={round(x, 2, '.', true)} #2={round(y, 2, '.', true)} #31={round(X, 2, '.', true)} #34={param34}";
			}
			else
			{
				str += $" ::WTa #8015=0 #1={round(x, 2, '.', true)} #2={round(y, 2, '.', true)} #32={round(Y, 2, '.', true)} #34={param34}";
			}
			str += " }W";
			return str;
		}
		/// <summary>
		/// Three-point arc line: start in #8121/#8122, end in #1/#2 and middle sample in
		/// #8020/#8021, each rotated in detail coordinates and then shifted by dX/dY.
		/// </summary>
		private string W2104(Point2D poiStart, Point2D poiEnd, Point2D middle, int rotated, CuttingDetail detail, double dX, double dY)
		{
			if (rotated > 0)
			{
				DetailContour.Turn(ref poiEnd, rotated, detail);
				DetailContour.Turn(ref poiStart, rotated, detail);
				DetailContour.Turn(ref middle, rotated, detail);
			}

			double mX = middle.X + dX;
			double mY = middle.Y + dY;

			double x = poiEnd.X + dX;
			double y = poiEnd.Y + dY;

			double X = poiStart.X + dX;
			double Y = poiStart.Y + dY;

			string str = "W#2104{";
			str += $" ::WTa #8015=0 #8121={round(X, 2, '.', true)} #8122={round(Y, 2, '.', true)} #8123=0 #1={round(x, 2, '.', true)} #2={round(y, 2, '.', true)} #8020={round(mX, 2, '.', true)} #8021={round(mY, 2, '.', true)}";

			str += " }W";
			return str;
		}
		/// <summary>
		/// Line to p: rotate, then shift onto the sheet; p (10,5) with dX 100, dY 20 and no
		/// rotation writes #1=110 #2=25.
		/// </summary>
		private string W2201(Point2D p, int rotated, CuttingDetail detail, double dX, double dY)
		{
			if (rotated > 0) DetailContour.Turn(ref p, rotated, detail);

			p.X += dX;
			p.Y += dY;

			string str = "W#2201{";
			str += $" ::WTl #8015=0 #1={round(p.X, 2, '.', true)} #2={round(p.Y, 2, '.', true)}";
			str += " }W";
			return str;
		}
		/// <summary>
		/// Like W2201, but also writes the segment's start point in #8121/#8122 for a path that
		/// opens without a plunge.
		/// </summary>
		private string W2201Added(Point2D p0, Point2D p, int rotated, CuttingDetail detail, double dX, double dY)
		{
			if (rotated > 0)
			{
				DetailContour.Turn(ref p0, rotated, detail);
				DetailContour.Turn(ref p, rotated, detail);
			}
			p0.X += dX;
			p0.Y += dY;
			p.X += dX;
			p.Y += dY;

			string str = "W#2201{";
			str += $" ::WTl #8015=0 #8121={round(p0.X, 2, '.', true)} #8122={round(p0.Y, 2, '.', true)} #8123=0 #1={round(p.X, 2, '.', true)} #2={round(p.Y, 2, '.', true)}";
			str += " }W";
			return str;
		}

		/// <summary>
		/// Writes one straight saw cut as a plunge at its base point followed by a line to the
		/// point len along the direction; base (10,20), dir (1,0) and len 300 end at (310,20). Both
		/// points are rotated with the detail and shifted by dX/dY.
		/// </summary>
		public void WriteSawcut(StreamWriter stream, StraigtSawCut sawcut, double thickness, double dX, double dY, CuttingDetail detail, int rotated)
		{
			double xmin = 0, xmax = 0, ymin = 0, ymax = 0;
			sawcut._edgeGeomForm._contour.GetContourMinMax(thickness, ref xmin, ref xmax, ref ymin, ref ymax);

			double heigth = Math.Abs(ymax - xmax);

			double X = sawcut._base1._x.ToMillimeter;
			double Y = sawcut._base1._y.ToMillimeter;
			double len = sawcut._len.ToMillimeter;
			double DX = sawcut._dir._x * len;
			double DY = sawcut._dir._y * len;

			Point2D base2d = new Point2D(X, Y);
			Point2D bottom = new Point2D(X + DX, Y + DY);

			if (rotated > 0)
			{
				DetailContour.Turn(ref base2d, rotated, detail);
				DetailContour.Turn(ref bottom, rotated, detail);
			}
			base2d.X += dX;
			base2d.Y += dY;
			bottom.X += dX;
			bottom.Y += dY;


			// This plunge carries #50=1, which the routing plunge in WriteContour does not.
			string str = "W#89{";
			str += $" ::WTs #8015=0 #1={round(base2d.X, 2, '.', true)} #2={round(base2d.Y, 2, '.', true)} #3={round(-heigth, 2, '.', true)} #50=1 ";
			str += " }W";
			stream.WriteLine(str);


			str = "W#2201{";
			str += $" ::WTl #8015=0 #1={round(bottom.X, 2, '.', true)} #2={round(bottom.Y, 2, '.', true)}";
			str += " }W";
			stream.WriteLine(str);
		}

		/// <summary>
		/// Returns 1 when the first, middle and last points turn counterclockwise (positive cross
		/// product). Returns 0 when they turn clockwise, are collinear, or number fewer than three.
		/// </summary>
		private int GetParam34(List<Point2D> contour, DetailContour cont)
		{
			int size = contour.Count;
			double res = 0;
			if (size > 2)
			{
				Point2D point1 = contour[0];
				Point2D point2 = contour[size - 1];
				Point2D pointMiddle = contour[size / 2];
				res = vectCalcNormal(point1, pointMiddle, point2);
			}
			if (res > 0) return 1;
			return 0;
		}

		/// <summary>
		/// Z component of the cross product of b-a and c-a; it is positive when c lies
		/// counterclockwise of b around a, and a (0,0), b (1,0), c (0,1) gives 1.
		/// </summary>
		public static double vectCalcNormal(Point2D a, Point2D b, Point2D c)
		{
			Point2D v1 = new Point2D(b.X - a.X, b.Y - a.Y);
			Point2D v2 = new Point2D(c.X - a.X, c.Y - a.Y);
			return v1.X * v2.Y - v1.Y * v2.X;
		}
		/// <summary>
		/// Formats a number with at most precission decimals and delim as separator. It adds half a
		/// unit away from zero, truncates to long for the integer part, then peels fraction digits
		/// one at a time. At precision 2, 1.237 becomes 1.24 and, with suppressZero, 3.0 becomes 3;
		/// -0.3 stays -0.3 through the sign fix at the end, and -0.001 becomes 0.
		/// </summary>
		public static string round(double valueRounded, int precission, char delim, bool suppressZero)
		{
			// NaN is formatted as 0.
			if (double.IsNaN(valueRounded)) valueRounded = 0;
			double halfUnit = (0.5) * Math.Pow(0.1, precission);

			// Bias away from zero so that the truncating cast rounds by magnitude: 1.237 + 0.005 =
			// 1.242, which truncates to fraction digits 2 and 4.
			valueRounded = (valueRounded >= 0) ? valueRounded + halfUnit : valueRounded - halfUnit;
			long roundL = 0;

			try
			{
				if (valueRounded > long.MaxValue) valueRounded = long.MaxValue;
				if (valueRounded < long.MinValue) valueRounded = long.MinValue;
				roundL = (long)valueRounded;
			}
			catch (Exception)
			{
				if (valueRounded >= long.MaxValue)
				{
					string res = valueRounded.ToString() ?? "";

					if (precission != 0)
					{
						res += delim.ToString();
						for (int i = 0; i < precission; i++)
						{
							res += "0";
						}
					}

					return res;
				}
			}

			// Integer part; for negative values the cast truncates toward zero, so -12.35 gives
			// -12, and the fraction is taken from the absolute remainder.
			string _result = roundL.ToString() ?? "";

			double remainder = 0;

			if (precission != 0)
			{
				string _frac = string.Empty;

				// Each pass multiplies the remainder by ten, keeps the integer digit and subtracts
				// it; a remainder of 0.35 yields 3, then 5.
				remainder = Math.Abs(valueRounded - (double)roundL);
				for (int i = 0; i < precission; i++)
				{
					int digit = (int)(remainder *= 10);
					_frac += digit.ToString();
					remainder -= (double)digit;
				}

				// Trailing zeros are trimmed, and when every digit is zero the separator is
				// dropped too, so 3.00 becomes 3.
				if (suppressZero)
				{
					int finalLength = _frac.Length;
					for (int i = finalLength - 1; i > -1; i--)
					{
						if (_frac[i] != '0') break;
						finalLength--;
					}
					if (finalLength != 0) _result += delim + _frac.Substring(0, finalLength);
				}
				else
				{
					_result += delim + _frac;
				}
			}

			// Minus zerro (-0.xxx)
			if (valueRounded < 0 && roundL == 0 && Math.Abs(valueRounded) >= 2 * halfUnit)
				_result = "-" + _result;

			// Values between -1 and 0 have had their minus sign restored when at least one unit of
			// the last digit: -0.3 gives -0.3, but -0.004 gives 0.
			return _result;
		}

		/// <summary>
		/// Writes one part to its own file: header, side list, part size, then SIDE#1 (outer
		/// contour, face drilling, notches, visible milling, visible saw cuts) unless excluded.
		/// SIDE#2 follows with back drilling, hidden milling and hidden saw cuts, and SIDE#3 to
		/// SIDE#6 appear only for edges that have drilling. Contour and saw-cut helpers get zero
		/// offsets, rotation 0 and a null detail, which works because Turn is skipped when rotation
		/// is 0.
		/// </summary>
		public void WriteDetail(string saveFile, CuttingDetail Detail, bool excludeSide1)
		{
			// FileMode.Create overwrites an existing file; the writer encodes as UTF-8.
			FileStream fsDAC = new FileStream(saveFile, FileMode.Create);
			StreamWriter swDAC = new StreamWriter(fsDAC, Encoding.UTF8);
			if (swDAC != null)
			{
				swDAC.WriteLine("TPA\\ALBATROS\\EDICAD\\02.00:991:r0w0h0s8");

				// Side list, for instance ::SIDE=1,2; for a part with face and back work.
				string str = GetSideString(Detail);
				swDAC.WriteLine(str);

				double thickness = Detail.Billet.Material.Thickness.ToMillimeter;

				str = $"::UNm DL={round(Detail.Length.ToMillimeter, 2, '.', true)} DH={round(Detail.Width.ToMillimeter, 2, '.', true)} DS={round(thickness, 2, '.', true)}";
				swDAC.WriteLine(str);

				if (!excludeSide1)
				{
					swDAC.WriteLine("SIDE#1{");

					if (Detail.Preprocessing.Contour != null)
					{
						DetailContour cont = Detail.Preprocessing.Contour;
						WriteContour(swDAC, cont, thickness, 0, 0, null, 0, false);
					}

					if (Detail.Preprocessing.FaceDrilling.Count > 0)
					{
						List<Drilling> drillings = Detail.Preprocessing.FaceDrilling;
						WriteDrillings(swDAC, drillings, 1, Detail);
					}

					if (Detail.Preprocessing.Notch != null)
					{
						for (int i = 0; i < Detail.Preprocessing.Notch._listNotch.Count; i++)
						{
							var contour = Detail.Preprocessing.Notch._listNotch[i]._contour;
							WriteContour(swDAC, contour, thickness, 0, 0, null, 0, false);
						}
					}

					if (Detail.Preprocessing.Milling != null)
					{
						for (int i = 0; i < Detail.Preprocessing.Milling._listMilling.Count; i++)
						{
							if (!Detail.Preprocessing.Milling._listMilling[i].Hidden)
							{
								double xmin = 0, xmax = 0, ymin = 0, ymax = 0;
								Detail.Preprocessing.Milling._listMilling[i]._geomForm._contour.GetContourMinMax(thickness, ref xmin, ref xmax, ref ymin, ref ymax);

								var contour = Detail.Preprocessing.Milling._listMilling[i]._contour;
								WriteContour(swDAC, contour, Detail.Preprocessing.Milling._listMilling[i].dy, 0, 0, null, 0, false);
							}
						}
					}

					if (Detail.Preprocessing.Sawcut != null)
					{
						for (int i = 0; i < Detail.Preprocessing.Sawcut._listStraigtSawCut.Count; i++)
						{
							StraigtSawCut ssc = Detail.Preprocessing.Sawcut._listStraigtSawCut[i];
							if(!ssc.Hidden)
							{
								WriteSawcut(swDAC, ssc, thickness, 0, 0, null, 0);
							}
						}
					}

					swDAC.Write("}SIDE\n");
				}
				swDAC.Write("SIDE#2{\n");

				if (Detail.Preprocessing.BackDrilling.Count > 0)
				{
					List<Drilling> drillings = Detail.Preprocessing.BackDrilling;
					WriteDrillings(swDAC, drillings, 2, Detail);
				}

				// Hidden milling and saw cuts, skipped on SIDE#1, are written here on the back
				// side.
				if (Detail.Preprocessing.Milling != null)
				{
					for (int i = 0; i < Detail.Preprocessing.Milling._listMilling.Count; i++)
					{
						if (Detail.Preprocessing.Milling._listMilling[i].Hidden)
						{
							double xmin = 0, xmax = 0, ymin = 0, ymax = 0;
							Detail.Preprocessing.Milling._listMilling[i]._geomForm._contour.GetContourMinMax(thickness, ref xmin, ref xmax, ref ymin, ref ymax);

							var contour = Detail.Preprocessing.Milling._listMilling[i]._contour;
							WriteContour(swDAC, contour, Detail.Preprocessing.Milling._listMilling[i].dy, 0, 0, null, 0, false);
						}
					}
				}

				if (Detail.Preprocessing.Sawcut != null)
				{
					for (int i = 0; i < Detail.Preprocessing.Sawcut._listStraigtSawCut.Count; i++)
					{
						StraigtSawCut ssc = Detail.Preprocessing.Sawcut._listStraigtSawCut[i];
						if (ssc.Hidden)
						{
							WriteSawcut(swDAC, ssc, thickness, 0, 0, null, 0);
						}
					}
				}


				// Side closers from here on are written without a newline, and each following SIDE
				// block starts with WriteLine() to end the previous line, so the file ends right
				// after the last }SIDE.
				swDAC.Write("}SIDE");


				// Each edge side gets the full EdgeDrilling list; WriteEdgeDrillings keeps only
				// the holes whose direction matches that edge.
				if (Detail.Preprocessing.EdgeBottomDrilling())
				{
					swDAC.WriteLine();
					swDAC.WriteLine("SIDE#3{");
					List<Drilling> drillings = Detail.Preprocessing.EdgeDrilling;
					WriteEdgeDrillings(swDAC, drillings, 3, Detail);
					swDAC.Write("}SIDE");
				}

				if (Detail.Preprocessing.EdgeRightDrilling())
				{
					swDAC.WriteLine();
					swDAC.WriteLine("SIDE#4{");
					List<Drilling> drillings = Detail.Preprocessing.EdgeDrilling;
					WriteEdgeDrillings(swDAC, drillings, 4, Detail);
					swDAC.Write("}SIDE");
				}

				if (Detail.Preprocessing.EdgeTopDrilling())
				{
					swDAC.WriteLine();
					swDAC.WriteLine("SIDE#5{");
					List<Drilling> drillings = Detail.Preprocessing.EdgeDrilling;
					WriteEdgeDrillings(swDAC, drillings, 5, Detail);
					swDAC.Write("}SIDE");
				}

				if (Detail.Preprocessing.EdgeLeftDrilling())
				{
					swDAC.WriteLine();
					swDAC.WriteLine("SIDE#6{");
					List<Drilling> drillings = Detail.Preprocessing.EdgeDrilling;
					WriteEdgeDrillings(swDAC, drillings, 6, Detail);
					swDAC.Write("}SIDE");
				}

				swDAC.Flush();
				swDAC.Close();
			}
		}
		/// <summary>
		/// Builds ::SIDE= with the numbers of the sides that have work, in order 1 to 6 and comma
		/// separated; face and left give ::SIDE=1,6; and no sides give ::SIDE=;.
		/// </summary>
		private string GetSideString(CuttingDetail Detail)
		{
			string str = "::SIDE=";
			bool comma = false;
			if (Detail.Preprocessing.FaceSide())
			{
				str += "1";
				comma = true;
			}
			if (Detail.Preprocessing.BackSide())
			{
				if (comma) str += ",";
				str += "2";
				comma = true;
			}

			if (Detail.Preprocessing.BottomSide())
			{
				if (comma) str += ",";
				str += "3";
				comma = true;
			}

			if (Detail.Preprocessing.RightSide())
			{
				if (comma) str += ",";
				str += "4";
				comma = true;
			}

			if (Detail.Preprocessing.TopSide())
			{
				if (comma) str += ",";
				str += "5";
				comma = true;
			}

			if (Detail.Preprocessing.LeftSide())
			{
				if (comma) str += ",";
				str += "6";
			}

			str += ";";

			return str;

		}
		/// <summary>
		/// Writes edge drilling for one side, keeping a hole only when its direction matches the
		/// side: side 3 needs dir.y &gt; 0, 5 dir.y &lt; 0, 4 dir.x &lt; 0 and 6 dir.x &gt; 0.
		/// Other codes write nothing. Kept holes are mapped into the side's plane by Transformation
		/// and formatted like face holes.
		/// </summary>
		public void WriteEdgeDrillings(StreamWriter stream, List<Drilling> drillings, int code, CuttingDetail detail)
		{
			for (int i = 0; i < drillings.Count; i++)
			{
				List<Holes> holesList = drillings[i].listHoles;

				for (int j = 0; j < holesList.Count; j++)
				{
					Holes holes = holesList[j];
					double len = holes._length.ToMillimeter;
					double diam = holes._startDiam.ToMillimeter;
					for (int k = 0; k < holes.holes.Count; k++)
					{
						Hole hole = holes.holes[k];

						if ((code == 3 && hole._dir._y > 0) ||
							(code == 5 && hole._dir._y < 0) ||
							(code == 6 && hole._dir._x > 0) ||
							(code == 4 && hole._dir._x < 0)
							)
						{

							Point2D p = Transformation(hole._base, code, detail);

							string str = "W#81{";
							str += $" ::WTp #8015=0 " +
								$"#1={round(p.X, 2, '.', true)} " +
								$"#2={round(p.Y, 2, '.', true)} " +
								$"#3={round(-len, 2, '.', true)}  " +
								$"#1002={round(diam, 2, '.', true)} " +
								$"#201=1 " +
								$"#203=1 " +
								$"#204=0 " +
								$"#1001=1";
							str += " }W";
							stream.WriteLine(str);
						}
					}
				}
			}
		}




		/// <summary>
		/// Maps a 3D hole base point into the 2D frame of a side: the second coordinate becomes
		/// thickness minus z, and the first is x or y, mirrored by length or width on sides 5 and
		/// 6. With thickness 18, z 6 and x 100, side 5 with length 600 gives (500, 12).
		/// </summary>
		private Point2D Transformation(Point3 point, int code, CuttingDetail detail)
		{
			double thickness = detail.Billet.Material.Thickness.ToMillimeter;
			double width = detail.Width.ToMillimeter;
			double length = detail.Length.ToMillimeter;

			double z = thickness - point._z.ToMillimeter;
			if (code == 2)  // BackSide
			{
				return new Point2D(point._x.ToMillimeter, point._y.ToMillimeter);
			}
			if (code == 3) // BottomSide
			{
				return new Point2D(point._x.ToMillimeter, z);
			}

			if (code == 4) // RightSide
			{
				return new Point2D(point._y.ToMillimeter, z);
			}

			if (code == 5)  // TopSide
			{
				return new Point2D(length - point._x.ToMillimeter, z);
			}

			if (code == 6) // LeftSide
			{
				return new Point2D(width - point._y.ToMillimeter, z);
			}

			// Side 1 and any unknown code use x and y unchanged, the same result as side 2.
			return new Point2D(point._x.ToMillimeter, point._y.ToMillimeter);
		}

		/// <summary>
		/// Writes every hole in the list as a W#81 line with no direction filter; positions come
		/// from Transformation, which leaves x and y unchanged for sides 1 and 2.
		/// </summary>
		public void WriteDrillings(StreamWriter stream, List<Drilling> drillings, int code, CuttingDetail detail)
		{
			for (int i = 0; i < drillings.Count; i++)
			{
				List<Holes> holesList = drillings[i].listHoles;

				for (int j = 0; j < holesList.Count; j++)
				{
					Holes holes = holesList[j];
					double len = holes._length.ToMillimeter;
					double diam = holes._startDiam.ToMillimeter;
					for (int k = 0; k < holes.holes.Count; k++)
					{
						Hole hole = holes.holes[k];

						Point2D p = Transformation(hole._base, code, detail);

						string str = "W#81{";
						str += $" ::WTp #8015=0 " +
							$"#1={round(p.X, 2, '.', true)} " +
							$"#2={round(p.Y, 2, '.', true)} " +
							$"#3={round(-len, 2, '.', true)}  " +
							$"#1002={round(diam, 2, '.', true)} " +
							$"#201=1 " +
							$"#203=1 " +
							$"#204=0 " +
							$"#1001=1";
						str += " }W";
						stream.WriteLine(str);
					}
				}
			}
		}
	}
}
