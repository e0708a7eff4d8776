/*
 * Static helpers shared by the G-code writers: they walk the point lists of arcs, write G-code
 * lines with optional N numbers, collect and order the placed details that carry straight saw cuts
 * on one side of the sheet, copy allowance and edge data onto details, choose a drill or milling
 * tool for a hole, work out allowance offsets, and build and emit tool paths. A writer gets a path
 * from ToolPath, gets the depth of each pass from PassBottom, and writes the moves with
 * WriteMoves. Every written line goes through newString, which advances the line counter the
 * caller passes by ref. EdgeThickness, and so CalckXYAllowanse, read through the static
 * _operation, which must be assigned before they run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using CyteRel.Works.Manufacturing.Manufacturing.Model;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Manufacturing.CAM;
using static CyteRel.Works.Manufacturing.DetailBlock;
using CyteRel.Works.Server;
using CyteRel.Works.Core.Measures;

namespace CyteRel.Works.Manufacturing.CAM

{
    public class CommonGcode
    {
        /// <summary>
        /// One value shared by every caller of EdgeThickness; it holds whichever sawing operation
        /// was assigned last, so code that works with several operations must assign the right one
        /// before each use.
        /// </summary>
        public static ISawing _operation;
        /// <summary>
        /// Walks the arc's points from its start and adds up segment lengths, returning the first
        /// point at which the running length passes distance. Example: points 5 mm apart with
        /// distance 12 give 5, 10, then 15 &gt; 12, so the point at index 3 is returned. If the
        /// total never passes distance, the last point is returned, and with a single point that is
        /// StartPoint().
        /// </summary>
        public static Point2D findNext( Arc arc, double distance )
        {
            double length = 0;
            Point2D last = arc.StartPoint();
            for ( int index = 1; index < arc._points.Count; ++index )
            {
                Point2D point = arc._points[ index ];
                double dx = ( last.X - point.X );
                double dy = ( last.Y - point.Y );
                length += Math.Sqrt( dx * dx + dy * dy );
                last = point;
                if ( length > distance )
                {
                    return last;
                }
            }
            return last;
        }

        /// <summary>
        /// Picks the point at the middle index of the list, e.g. index 4 of 9 points or index 5 of
        /// 10; for a full circle sampled evenly this lies roughly opposite the start.
        /// </summary>
        public static Point2D findOppozite( Arc arc )
        {
            return arc._points[ arc._points.Count / 2 ];
        }

        /// <summary>
        /// Every comma in the line becomes a dot, so numbers formatted under a culture with a
        /// decimal comma still come out with a dot.
        /// </summary>
        public static void newString(StreamWriter stream, string tail)
        {
            tail = tail.Replace(',', '.');
            stream.WriteLine(tail);
        }

        /// <summary>
        /// A negative num switches numbering off and writes the line bare. Otherwise the line is
        /// prefixed with N and ten times the counter, e.g. num 3 gives "N30 ...", and num becomes 4
        /// for the next line.
        /// </summary>
        public static void newString(StreamWriter stream, ref int num, string tail)
        {
            if ( num < 0 )
            {
                newString(stream, tail);
                return;
            }
            tail = tail.Replace(',', '.');

            string s = string.Format("N{0} {1}", num * 10, tail);
            stream.WriteLine(s);
            num++;
        }

        /// <summary>
        /// Returns the placements whose straight saw cuts (from either cut list) lie on the
        /// requested side: visible cuts for the front, hidden cuts for the back. A placement is
        /// added once for each matching cut, so it can appear more than once.
        /// </summary>
        public static List<DetailPlacement> CollectSawCatDetails( CuttingTicket ticket, bool frontSide )
        {
            List<DetailPlacement> details = new List<DetailPlacement>();
            // Without blocks or a billet there is nothing to cut, and an empty list is returned.
            if ( ticket.BlockList == null || ticket.Billet == null )
            {
                return details;
            }


            // Visits every cell of each block's Nx by Ny grid of placements.
            for ( int index = 0; index < ticket.BlockList.Count; ++index )
            {
                DetailBlock block = ticket.BlockList[ index ];
                for ( uint ix = 0; ix < block.Nx; ++ix )
                {
                    for ( uint iy = 0; iy < block.Ny; ++iy )
                    {
                        DetailPlacement placement = block.GetDetail( ix, iy );
                        CuttingDetail detail = placement.Detail;
                        if ( detail != null && detail.Preprocessing != null &&
                             detail.Preprocessing.Sawcut != null )
                        {
                            List<StraigtSawCut> cuts = detail.Preprocessing.Sawcut._listStraigtSawCut;
                            for ( int i = 0; i < cuts.Count; ++i )
                            {
                                StraigtSawCut cut = cuts[ i ];
                                if ( !cut.Hidden && frontSide )
                                {
                                    details.Add( placement );
                                }
                                else if ( cut.Hidden && !frontSide )
                                {
                                    details.Add( placement );
                                }
                            }
                        }
						// Same test as above, run on the second cut list.
						if ( detail != null && detail.Preprocessing != null &&
                             detail.Preprocessing.Sawcut1 != null )
						{
							List<StraigtSawCut1> cuts = detail.Preprocessing.Sawcut1._listStraigtSawCut1;
							for ( int i = 0; i < cuts.Count; ++i )
							{
								StraigtSawCut1 cut = cuts[ i ];
								if ( !cut.Hidden && frontSide )
								{
									details.Add( placement );
								}
								else if ( cut.Hidden && !frontSide )
								{
									details.Add( placement );
								}
							}
						}
					}
                }
            }

            // Orders the result nearest-first, starting from the sheet origin for the front side
            // and from the corner at Y equal to the billet's Width in millimetres for the back
            // side.
            if ( details.Count > 0 )
            {
                double billetHeight = ticket.Billet.Dimension.Width.ToMillimeter;
                DetailPosSorter sorter = new DetailPosSorter();
                Point2D from = frontSide ? new Point2D( 0, 0 ) : new Point2D( 0, billetHeight );
                sorter.SortDetails( details, from );
            }


            return details;
        }

        /// <summary>
        /// Copies the four allowances and the four edge thicknesses from the allowance contour onto
        /// the detail; when there is no preprocessing or the contour is missing or empty, the
        /// detail's fields stay as they were.
        /// </summary>
        private static void DetailEdges( CuttingDetail detail )
        {
            if ( detail.Preprocessing != null )
            {
                DetailContour contour = detail.Preprocessing.AllowanceContour;
                if ( contour != null && contour._listContour.Count > 0 )
                {
                    DetailContour  cont = contour;
                    detail._leftAllowance   = cont.LeftAllowance();
                    detail._rightAllowance  = cont.RightAllowance();
                    detail._topAllowance    = cont.TopAllowance();
                    detail._bottomAllowance = cont.BottomAllowance();

                    detail._leftEdgeThickness   =  cont.LeftEdgeThickness();
                    detail._rightEdgeThickness  =  cont.RightEdgeThickness();
                    detail._topEdgeThickness    =  cont.TopEdgeThickness();
                    detail._bottomEdgeThickness =  cont.BottomEdgeThickness();
                }
            }
        }


        /// <summary>
        /// Runs DetailEdges on the detail of every placement in every block, so edge and allowance
        /// data are filled in before later steps read them.
        /// </summary>
        public static void TicketDetailsEdges( CuttingTicket ticket )
        {
            for ( int index = 0; index < ticket.BlockList.Count; ++index )
            {
                DetailBlock block = ticket.BlockList[ index ];
                for ( uint ix = 0; ix < block.Nx; ++ix )
                {
                    for ( uint iy = 0; iy < block.Ny; ++iy )
                    {
                        DetailEdges(block.GetDetail(ix, iy).Detail);
                    }
                }
            }
        }

        /// <summary>
        /// When useMilling is false, only drills are checked and the first one within 0.1 of the
        /// diameter is returned, or null if none is. When it is true, only milling tools are
        /// checked; the largest one smaller than the hole wins over one of equal diameter. Example:
        /// a hole of 8 with milling tools 6, 8 and 4 gets the 6. A diameter of zero or less returns
        /// null.
        /// </summary>
        public static GcodeTool findDrillingTool( List<GcodeTool> toolList, double diameter, bool useMilling )
        {
            if ( diameter <= 0 )
            {
                return null;
            }
            GcodeTool largest = null;
            GcodeTool milling = null;
            // Starting at 0 means a tool must have a positive diameter to be taken as the largest
            // smaller one.
            double minDiff = 0;
            for ( int i = 0; i < toolList.Count; ++i )
            {
                GcodeTool tool = toolList[ i ];
                // Skips tools of the other kind: drills when milling is asked for, milling tools
                // when it is not.
                if ( tool._millingTool && !useMilling ||
                     useMilling && !tool._millingTool )
                {
                    continue; 
                }
                double toolDiameter = tool._diameter;
                // Diameters count as equal within 0.1, e.g. 4.95 and 5.0.
                Boolean equedDiameter = Math.Abs(toolDiameter - diameter) < 0.1;
                if ( !tool._millingTool && equedDiameter ) // Ищем свёрло, распиливать не будем.
                {
                    return tool;
                }
                // If several milling tools match the diameter, the last one in the list is kept.
                if ( useMilling )
                {
                    if ( equedDiameter )
                    {
                        milling = tool;
                    }
                    if ( toolDiameter < diameter && toolDiameter > minDiff) // Распиливание, ищем то что поменьше, но явбольшее
                                                                           // равное ближайшее по диаметру.
                    {
                        minDiff = toolDiameter;
                        largest = tool;
                    }
                }
            }
            if ( largest != null )
            {
                return largest;
            }
            return milling;
        }

        /// <summary>
        /// Looks up the edge thickness for an edge code through _operation and turns a negative
        /// result into 0.
        /// </summary>
        private static double EdgeThickness( string str )
        {
            double result = _operation.edgeThickness(str);
            if (result < 0)
                result = 0;
            return result;
        }

        /// <summary>
        /// Returns the offset that puts the detail's length and width allowances on the sheet axes.
        /// Each allowance has its two edge thicknesses taken out, and the remainder is split in
        /// half. Example: a length allowance of 10 with edges of 2 and 0 gives half = 4, so the
        /// offset is 0 + 4 = 4 on X for an unrotated detail. Edge codes are the first and second
        /// characters of EdgeLen or EdgeHig, so a non-empty code must have at least two characters.
        /// </summary>
        public static Point2D CalckXYAllowanse(DetailPlacement block)
        {
            CuttingDetail detail = block.Detail;
            Point2D allow = new Point2D(0, 0);

            double lengthAllowance = detail.LengthAllowance.ToMillimeter;
            if (lengthAllowance > 0)
            {
                double leftEdge = 0;
                double rightEdge = 0;
                // Rotations 0 and 2 take the length allowance's edges from EdgeLen, and 1 and 3
                // take them from EdgeHig; 2 and 3 swap which character counts as left and which as
                // right.
                if (block.Rotated == 0)
                {
                    //кромка по длине (CheckPoints[1].X > CheckPoints[0].X)
                    leftEdge = String.IsNullOrEmpty(detail.EdgeLen) ? 0 : EdgeThickness(detail.EdgeLen.Substring(0, 1));
                    //кромка по длине (CheckPoints[1].X < CheckPoints[0].X)
                    rightEdge = String.IsNullOrEmpty(detail.EdgeLen) ? 0 : EdgeThickness(detail.EdgeLen.Substring(1, 1));
                }
                else if (block.Rotated == 2)
                {
                    //кромка по длине (CheckPoints[0].X > CheckPoints[1].X)
                    rightEdge = String.IsNullOrEmpty(detail.EdgeLen) ? 0 : EdgeThickness(detail.EdgeLen.Substring(0, 1));
                    //кромка по длине (CheckPoints[0].X < CheckPoints[1].X)
                    leftEdge = String.IsNullOrEmpty(detail.EdgeLen) ? 0 : EdgeThickness(detail.EdgeLen.Substring(1, 1));
                }
                else if (block.Rotated == 1)
                {
                    //кромка по ширине (CheckPoints[1].X > CheckPoints[0].X)
                    leftEdge = String.IsNullOrEmpty(detail.EdgeHig) ? 0 : EdgeThickness(detail.EdgeHig.Substring(0, 1));
                    //кромка по ширине (CheckPoints[1].X < CheckPoints[0].X)
                    rightEdge = String.IsNullOrEmpty(detail.EdgeHig) ? 0 : EdgeThickness(detail.EdgeHig.Substring(1, 1));
                }
                else if (block.Rotated == 3)
                {
                    //кромка по ширине (CheckPoints[0].X > CheckPoints[1].X)
                    rightEdge = String.IsNullOrEmpty(detail.EdgeHig) ? 0 : EdgeThickness(detail.EdgeHig.Substring(0, 1));
                    //кромка по ширине (CheckPoints[0].X < CheckPoints[1].X)
                    leftEdge = String.IsNullOrEmpty(detail.EdgeHig) ? 0 : EdgeThickness(detail.EdgeHig.Substring(1, 1));
                }
                // For a Rotated value outside 0 to 3, both edges stay 0, so half is the whole
                // allowance divided by two.
                double half = (lengthAllowance - leftEdge - rightEdge) / 2;
                if (block.Rotated == 0 || block.Rotated == 2)
                {
                    // An unrotated or half-turned detail lies lengthwise along X, so the length
                    // allowance goes to X; a quarter-turned one puts it on Y.
                    allow.X = rightEdge + half;
                }
                else
                {
                    allow.Y = rightEdge + half;
                }
            }
            // The width allowance repeats the length case with EdgeHig and EdgeLen swapped, and it
            // lands on the other axis.
            double WidthAllowance = detail.WidthAllowance.ToMillimeter;
            if (WidthAllowance > 0)
            {
                double leftEdge = 0;
                double rightEdge = 0;
                if (block.Rotated == 0)
                {
                    //кромка по ширине (CheckPoints[0].Y < CheckPoints[1].Y)
                    leftEdge = String.IsNullOrEmpty(detail.EdgeHig) ? 0 : EdgeThickness(detail.EdgeHig.Substring(0, 1));
                    //кромка по ширине (CheckPoints[0].Y > CheckPoints[1].Y)
                    rightEdge = String.IsNullOrEmpty(detail.EdgeHig) ? 0 : EdgeThickness(detail.EdgeHig.Substring(1, 1));
                }
                else if (block.Rotated == 2)
                {
                    //кромка по ширине (CheckPoints[0].Y > CheckPoints[1].Y)
                    rightEdge = String.IsNullOrEmpty(detail.EdgeHig) ? 0 : EdgeThickness(detail.EdgeHig.Substring(0, 1));
                    //кромка по ширине (CheckPoints[1].Y > CheckPoints[0].Y)
                    leftEdge = String.IsNullOrEmpty(detail.EdgeHig) ? 0 : EdgeThickness(detail.EdgeHig.Substring(1, 1));
                }
                else if (block.Rotated == 1)
                {
                    //кромка по длине (CheckPoints[0].Y < CheckPoints[1].Y)
                    leftEdge = String.IsNullOrEmpty(detail.EdgeLen) ? 0 : EdgeThickness(detail.EdgeLen.Substring(0, 1));
                    //кромка по длине (CheckPoints[0].Y > CheckPoints[1].Y)
                    rightEdge = String.IsNullOrEmpty(detail.EdgeLen) ? 0 : EdgeThickness(detail.EdgeLen.Substring(1, 1));
                }
                else if (block.Rotated == 3)
                {
                    //кромка по длине (CheckPoints[0].Y > CheckPoints[1].Y)
                    rightEdge = String.IsNullOrEmpty(detail.EdgeLen) ? 0 : EdgeThickness(detail.EdgeLen.Substring(0, 1));
                    //кромка по длине (CheckPoints[1].Y > CheckPoints[0].Y)
                    leftEdge = String.IsNullOrEmpty(detail.EdgeLen) ? 0 : EdgeThickness(detail.EdgeLen.Substring(1, 1));
                }
                double half = (WidthAllowance - leftEdge - rightEdge) / 2;
                if (block.Rotated == 0 || block.Rotated == 2)
                {
                    // Unlike the length case, this offset starts from the left edge.
                    allow.Y = leftEdge + half;
                }
                else
                {
                    allow.X = leftEdge + half;
                }
            }
            return allow;
        }

        /// <summary>
        /// The path a tool of the given diameter follows around a contour: side -1 outside it, 1
        /// inside it (offset by the tool radius plus the allowance and closed again, the outer
        /// corners rounded or, without round, met as lines), 0 along it. A path around the
        /// contour runs clockwise or counterclockwise as the machine sees it, its points put onto
        /// the sheet by place. The path starts at an item long enough for the ramp of the
        /// writers' zigzag (zigzag long, or twice the diameter and at least 10 mm).
        /// </summary>
        public static DetailContour ToolPath(DetailContour contour, double diameter, int side, double allowance, bool round, bool? clockwise, double zigzag, Func<Point2D, Point2D> place)
        {
            // Side 0 keeps a copy of the contour itself, so the tool runs along it.
            DetailContour path = new DetailContour(contour);
            if (side != 0)
            {
                // The offset is the tool radius plus the allowance, e.g. diameter 6 and allowance
                // 0.5 give 3.5.
                path = contour.CalcShiftContour(side > 0, diameter / 2 + allowance);
                path.ReOrder();
                // Corners are rounded only on an outside path with round set.
                path.LockContour(diameter / 2 + allowance, side < 0 && round);
                // The placing may mirror the sheet, which turns the direction round.
                Point2D o = place(new Point2D(0, 0)), x = place(new Point2D(1, 0)), y = place(new Point2D(0, 1));
                // The sign of the determinant of the mapped unit vectors is negative exactly when
                // place flips orientation, e.g. x mapped to (1,0) and y to (0,-1) gives -1.
                bool mirrored = (x.X - o.X) * (y.Y - o.Y) - (x.Y - o.Y) * (y.X - o.X) < 0;
                // The direction the machine sees is the contour's direction, flipped when the
                // placing mirrors it. The path is reversed only when that differs from the
                // requested one; a null clockwise leaves the direction as it is.
                if (clockwise.HasValue && path._listContour.Count > 0 && (path.ClockWise() != mirrored) != clockwise)
                    path.ReverseListContour();
            }
            if (path._listContour.Count > 0)
                path.FindZigzagItem(zigzag > 0 ? zigzag : Math.Max(diameter * 2, 10));
            return path;
        }

        /// <summary>
        /// The bottom of depth pass stepZ (from 1) of steps through thickness plus additional
        /// depth, measured from the table: the passes share the depth evenly, or, with lastStep
        /// set, the last pass takes lastStep and the others the rest.
        /// </summary>
        public static double PassBottom(double thickness, double additional, int stepZ, int steps, double lastStep)
        {
            // Example: thickness 18, additional 1 and 3 steps give step 19/3, so the bottoms are
            // about 11.667, 5.333 and then -1.
            double step = (thickness + additional) / steps;
            // With lastStep 3 in the same case, step becomes (19 - 3) / 2 = 8, so the bottoms are
            // 10, 2 and -1, and the last pass is 3 deep; a single pass ignores lastStep.
            if (lastStep > 0 && steps > 1)
                step = (thickness + additional - lastStep) / (steps - 1);
            // The final pass always ends at -additional, below the table surface, whatever
            // rounding the step has.
            return stepZ < steps ? thickness - stepZ * step : -additional;
        }

        /// <summary>
        /// The feed moves along a tool path, each point put onto the sheet by place: G01 to the end
        /// of each line and along elliptic arcs, G02/G03 with the radius for circular arcs (a full
        /// circle in two halves, a negative radius beyond a half turn), G02 where the arc turns
        /// clockwise on the sheet and G03 where it turns counterclockwise.
        /// </summary>
        public static void WriteMoves(StreamWriter stream, ref int num, DetailContour path, Func<Point2D, Point2D> place)
        {
            foreach (ContourItem item in path._listContour)
            {
                // Any item that is not an Arc is treated as a straight line to its end point.
                Arc arc = item as Arc;
                if (arc == null)
                {
                    Point2D end = place(new Point2D(item.EndPoint()));
                    newString(stream, ref num, string.Format("G01 X{0:F3} Y{1:F3}", end.X, end.Y));
                }
                else if (!arc.isCircle())
                {
                    // Point 0 is skipped because the previous move already ends there.
                    for (int i = 1; i < arc._points.Count; i++)
                    {
                        Point2D p = place(new Point2D(arc._points[i]));
                        newString(stream, ref num, string.Format("G01 X{0:F3} Y{1:F3}", p.X, p.Y));
                    }
                }
                else
                {
                    int n = arc._points.Count;
                    // Three points about a third of the way apart, after placing, show which way
                    // the arc turns on the sheet.
                    Point2D a = place(new Point2D(arc._points[0])), b = place(new Point2D(arc._points[n / 3])), c = place(new Point2D(arc._points[2 * n / 3]));
                    // A negative cross product of a-to-b and b-to-c means a clockwise turn, which
                    // is G02.
                    string g = (b.X - a.X) * (c.Y - b.Y) - (b.Y - a.Y) * (c.X - b.X) < 0 ? "G02" : "G03";
                    double r = Math.Abs(arc.rX);
                    Point2D end = place(new Point2D(arc.EndPoint()));
                    // A full circle cannot be given by its end point and radius alone, since the
                    // end equals the start, so it first moves to the middle point and then back to
                    // the end.
                    if (arc.isComplete())
                    {
                        Point2D half = place(new Point2D(findOppozite(arc)));
                        newString(stream, ref num, string.Format("{0} X{1:F3} Y{2:F3} R{3:F3}", g, half.X, half.Y, r));
                    }
                    else if (Math.Abs(arc.sweepAngle) > 180)
                        r = -r;
                    // For a full circle this second half keeps the positive radius, because the
                    // sign change applies only to arcs that are not complete.
                    newString(stream, ref num, string.Format("{0} X{1:F3} Y{2:F3} R{3:F3}", g, end.X, end.Y, r));
                }
            }
        }
    }
}
