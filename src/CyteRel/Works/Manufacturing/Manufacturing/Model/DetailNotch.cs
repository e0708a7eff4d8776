/*
 * Holds the BOARDNOTCH entries of a detail, each a Notch whose _contour does the geometry work.
 * Reading collects BOARDNOTCH children in document order, and writing wraps the same list in a
 * NOTCH element. That order is also what IsEqual compares pairwise. The rotate methods and the two
 * hit tests loop over the notches, delegate to each contour and return at the first notch that
 * reports a hit.
 */
using System;
using System.Collections.Generic;

namespace CyteRel.Works.Manufacturing.Manufacturing.Model
{
    public class DetailNotch
    {
        public List<Notch> _listNotch = new List<Notch>();

        public DetailNotch()
            : base()
        {
        }

        public bool IsEqual(DetailNotch dNotch)
        {
            // Equal only when both lists have the same length and each pair at the same index
            // matches, so the same notches in another order compare unequal.
            if (_listNotch.Count != dNotch._listNotch.Count) return false;

            for (int i = 0; i < _listNotch.Count; ++i)
            {
                if (!_listNotch[i].IsEqual(dNotch._listNotch[i])) return false;
            }

            return true;
        }

        public void ReadDetailNotch(System.Xml.XmlReader reader)
        {
            // Depth of the starting element; the loop consumes its children and stops at its end
            // tag, which sits at this same depth.
            int depth = reader.Depth;

            while (reader.Read() && reader.Depth > depth)
            {
                if (reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if (reader.Name == "BOARDNOTCH")
                    {
                        Notch notch = new Notch();
                        notch.ReadNotch(reader);
                        _listNotch.Add(notch);
                    }
                    else
                    {
                        DetailContour.Skip(reader);
                    }
                }
            }
        }

        public void WriteDetailNotch(System.Xml.XmlWriter writer)
        {
            writer.WriteStartElement("NOTCH");

            for (int i = 0; i < _listNotch.Count; ++i)
            {
                _listNotch[i].WriteNotch(writer);
            }

            writer.WriteEndElement();
        }

        public void RotateArcs(double textureAng, double shiftX, double shiftY)
        {
            for (int i = 0; i < _listNotch.Count; ++i)
            {
                _listNotch[i]._contour.RotateArcs(textureAng, shiftX, shiftY);
            }
        }

        public void RotateSide(double textureAng, double shiftX, double shiftY)
        {
            for (int i = 0; i < _listNotch.Count; ++i)
            {
                DetailContour detContour = _listNotch[i]._contour;
                // Rotation by textureAng comes before the shift, so the offset is added in the
                // rotated frame.
                detContour.RotateSide(textureAng);
                detContour.Shift(shiftX, shiftY);
            }
        }

		/// <summary>
		/// Returns true whatever notches are held.
		/// </summary>
		public bool FaceSide()
		{
			return true;
		}

        public bool Crossing(List<Point2D> list, int rotated, CuttingDetail detail)
        {
	        for (int i = 0; i < _listNotch.Count; ++i)
            {
                Notch notch = _listNotch[i];
                if (notch._contour.Crossing(list, rotated, detail, 0, 0)) return true;

                // A notch whose contour contains list[0] also counts as a hit, so list must hold
                // at least one point whenever there are notches.
                int rAns = notch._contour.insideContour(list[0], rotated, detail);
                if (rAns == DetailContour.INSIDE) return true;
            }

            return false;
        }

        public bool InNotch(double X, double Y, int rotated, CuttingDetail detail, bool mirrorX, bool mirrorY)
        {
            Point2D p = new Point2D(X, Y);
            for (int i = 0; i < _listNotch.Count; ++i)
            {
                // The test runs against the copy returned by CalcMirrorContour for mirrorX and
                // mirrorY, not against the stored contour.
                DetailContour dc = _listNotch[i]._contour.CalcMirrorContour(mirrorX, mirrorY, detail);
                int rAns = dc.insideContour(p, rotated, detail);
                if (rAns == DetailContour.INSIDE) return true;
            }

            return false;
        }
    }
}
