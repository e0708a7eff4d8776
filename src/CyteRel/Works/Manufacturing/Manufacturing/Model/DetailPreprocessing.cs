/*
 * Keeps a cut part's machining data (its outline, outlines derived from it, and its saw cut,
 * notch, milling and drilling operations) and answers placement and collision questions about
 * them. The outline comes from the part's finished size or from XML. Its items get edge aliases
 * from the covering schema; these drive the allowance outline, which feeds the outside, drawing
 * and mirrored outlines, so a contour must exist before the Calc methods act. RotateSide turns the
 * outline and operations together and stores the angle and shift that the texture XML and
 * RotateArcs use. Static helpers map part points into cutting-ticket coordinates and intersect
 * segments, circles and arcs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyteRel.Works.Core;
using System.Xml;
using CyteRel.Works.Core.Measures;

namespace CyteRel.Works.Manufacturing.Manufacturing.Model
{
    /// <summary>
    /// Параметры обработки детали
    /// </summary>
    public class DetailPreprocessing
    {
        /// <summary>
        /// Codes that GabariteItem returns: 1 to 4 for the top, bottom, right and left sides and 5
        /// to 8 for the corner positions. They are public and writable, so changing one changes
        /// what GabariteItem reports.
        /// </summary>
        public static int _topEdge = 1;
        public static int _bottEdge = 2;
        public static int _rightEdge = 3;
        public static int _leftEdge = 4;
        public static int _LB = 5;
        public static int _LT = 6;
        public static int _RB = 7;
        public static int _RT = 8;
        /// <summary>
        /// Контур детали
        /// </summary>
        private DetailContour _contour;

        /// <summary>
        /// Только припуск
        /// </summary>
        private DetailContour _contourAllowance;
        
        /// <summary>
        /// Контур детали в размер заготовки
        /// </summary>
        private DetailContour _contourOutside;
        

        /// <summary>
        /// Largest X of _contour, cached by ContourUpdateEdges so its loop can recognise right-side
        /// items. It holds double.MinValue until that method runs with a contour.
        /// </summary>
        private double _maxX = double.MinValue;

        /// <summary>
        /// Largest Y of _contour, cached the same way so top-side items can be recognised.
        /// </summary>
        private double _maxY = double.MinValue;

        /// <summary>
        /// Контур детали для зеркальной фрезы - используется для отображения и выводится в PRG
        /// </summary>
        private DetailContour _contourMirror;

        /// <summary>
        /// Контур детали для отображения
        /// </summary>
        private DetailContour _contourDraw;

        /// <summary>
        /// Контур детали без обрезков
        /// Верхний и нижний подрезы и боковые по входу или выходу детали
        /// </summary>
        private DetailContour _contourEdgeless;


        /// <summary>
        /// Обработка - пиление
        /// </summary>
        private DetailSawCut _sawcut;

        /// <summary>
        /// Обработка - пиление
        /// </summary>
        private DetailSawCut1 _sawcut1;

        /// <summary>
        /// Обработка - вырезы
        /// </summary>
        private DetailNotch _notch;

        /// <summary>
        /// Обработка - фрезеровка
        /// </summary>
        private DetailMilling _milling;

        /// <summary>
        /// Обработка - отверстия
        /// </summary>
        private DetailDrilling _drilling;

        /// <summary>
        /// Поворот выкройки
        /// </summary>
        private double _textureAng;

        /// <summary>
        /// Translation applied to the pattern after rotation. RotateSide computes it,
        /// WriteTextureRotate and ReadTextureRotate store it as SHIFTX and SHIFTY, and RotateArcs
        /// reapplies it together with _textureAng.
        /// </summary>
        private double _shiftX;
        private double _shiftY;

        public bool _botNorm = true;
        
        /// <summary>
        /// Everything starts null, so the Have properties report false and most Calc methods return
        /// early until a contour is created or read from XML.
        /// </summary>
        public DetailPreprocessing()
        {
            _contour = null;
            _contourOutside = null;
            _sawcut = null;
            _sawcut1 = null;
            _notch = null;
            _milling = null;
            _drilling = null;
            _textureAng = 0;
            _botNorm = true;
        }

        public DetailContour Contour
        {
            get
            {
                return _contour;
            }
        }

        /// <summary>
        /// Builds the base outline from the finished size, Length minus LengthAllowance by Width
        /// minus WidthAllowance; for example a length of 600 with a 10 allowance gives a 590 long
        /// outline. Tagging the edges afterwards also rebuilds the allowance outline.
        /// </summary>
        public void CreateContour(CuttingDetail detail, IEdgeCoveringSchema schema, string edgeLen, string edgeHig)
        {
            MeasuredValue length = detail.Length - detail.LengthAllowance;
            MeasuredValue width = detail.Width - detail.WidthAllowance;
            _contour = new DetailContour(length, width);
            ContourUpdateEdges(schema, detail.EdgeLen, detail.EdgeHig);
        }

        /// <summary>
        /// Null until ContourAllowanceByEdges has run, and it can hold no items when the edge
        /// offset produced none. FindDeatilContour falls back to Contour in both cases.
        /// </summary>
        public DetailContour AllowanceContour {
            get {
                return _contourAllowance;
            }
        }
        
        /// <summary>
        /// An existing outline is kept unless it has _made set; in that case it is replaced by a
        /// plain outline of the given size. The allowance outline is recomputed either way.
        /// </summary>
        public void ContourAllowance(MeasuredValue Length, MeasuredValue Width, string EdgeLen, string EdgeHig, IEdgeCoveringSchema schema)
        {
            if (_contour == null || _contour._made)
            {
                _contour = new DetailContour(Length, Width);
                ContourUpdateEdges(schema, EdgeLen, EdgeHig);
            }
            ContourAllowanceByEdges();
        }

        /// <summary>
        /// Same decision as the overload above, but the size and edge strings come from the detail
        /// through CreateContour.
        /// </summary>
        public void ContourAllowance(CuttingDetail detail, IEdgeCoveringSchema schema)
        {
            if (_contour == null || _contour._made)
            {
                CreateContour(detail, schema, detail.EdgeLen, detail.EdgeHig);
            }
            ContourAllowanceByEdges();
        }

        /// <summary>
        /// Offsets the base outline by the edge aliases on its items, then normalises a non-empty
        /// result: ReOrder, move the start to the item GetFistPointItem picks, and lock with zero
        /// offset. Requires _contour to be set. A null or empty result is stored as it is.
        /// </summary>
        public void ContourAllowanceByEdges()
        {
            _contourAllowance = _contour.OffsetContourByEdges(false);
            if (_contourAllowance != null && _contourAllowance._listContour.Count > 0)
            {
                _contourAllowance.ReOrder();
                int fi = _contourAllowance.GetFistPointItem();
                _contourAllowance.ReBegin(fi);
                _contourAllowance.LockContour(0, false);
            }
        }


        /// <summary>
        /// Takes the single character at index from the edge string and returns the first schema
        /// alias whose Name equals it, scanning aliases in schema order. For example, index 1 of
        /// "AB" looks for an alias named "B". Returns null when the string is shorter than index
        /// plus one or when no alias matches.
        /// </summary>
        private EdgeAlias findInShema(IEdgeCoveringSchema schema , string edges , int index)
        {
            if(edges.Length <= index)
            {
                return null;
            }
            string E = edges.Substring(index, 1);
            int schemaAliasCount = schema.AliasCount;
            for(int i = 0; i < schemaAliasCount; i++)
            {
                EdgeAlias ed = schema.GetAlias(i);
                if(ed.Name == E)
                {
                    return ed;
                }
            }
            return null;
        }

        /// <summary>
        /// Установка типов обрезных кромок для контура
        /// </summary>
        /// <param name="schema">Схема обрезных кромок для заготовки</param>
        /// <param name="edgeLen">Обрезные кромки для длинно стороны (левая - правая) в схеме карта раскроя</param>
        /// <param name="edgeHig">Обрезные кромки для короткой стороны (нижняя - верхняя) в схеме карта раскроя</param>
        public void ContourUpdateEdges(IEdgeCoveringSchema schema, string edgeLen, string edgeHig)
        {
            // Without an outline nothing is tagged, and the cached maxima keep their earlier
            // values.
            if (_contour == null)
            {
                return;
            }
            _maxX = _contour.GetMaxX();
            _maxY = _contour.GetMaxY();

            // By the loop below, the first character of edgeLen ends up on top items and the
            // second on bottom items. The first character of edgeHig goes to left items and the
            // second to right items.
            EdgeAlias al = findInShema(schema, edgeLen, 0); //Верхняя, нижняя
            EdgeAlias ar = findInShema(schema, edgeLen, 1);

            EdgeAlias ab = findInShema(schema, edgeHig, 0); //Левая, правая
            EdgeAlias at = findInShema(schema, edgeHig, 1);

            //Нумерация сторон. Слева - снизу: 0,0
            // по Y - левый, по X - нижний
            for (int i = 0; i < _contour._listContour.Count; i++)
            {
                ContourItem it = _contour._listContour[i];
                Point2D pb = it.StartPoint();
                Point2D pe = it.EndPoint();
                // Sides are found with a 0.01 tolerance. An item is left when both ends have X
                // under 0.01, and right when both ends lie within 0.01 of the cached maximum X.
                // The left test measures from X = 0, so only items near that line count as left.
                if (pb.X < 0.01 && pe.X < 0.01)
                {                   //Левая
                    it._edge = ab;
                }
                else if (Math.Abs(_maxX - pb.X) < 0.01 && Math.Abs(_maxX - pe.X) < 0.01)
                {           //Правая
                    it._edge = at;
                }
                // The Y test is not an else of the X test, so an item meeting both ends up with
                // the bottom or top alias. Items on no side keep whatever _edge they had. For
                // example, a segment from (0,0) to (590,0) gets the second edgeLen alias.
                if (pb.Y < 0.01 && pe.Y < 0.01)
                {                   //Низ
                    it._edge = ar;
                }
                else if (Math.Abs(_maxY - pb.Y) < 0.01 && Math.Abs(_maxY - pe.Y) < 0.01)
                {           //Верх
                    it._edge = al;
                }
            }
            // The aliases drive the allowance offset, so the allowance outline is rebuilt whenever
            // they change.
            ContourAllowanceByEdges();
        }

        /// <summary>
        /// Prefers the allowance outline when it has items; otherwise returns the base outline,
        /// which may itself be null.
        /// </summary>
        private DetailContour FindDeatilContour()
        {
            DetailContour dc = _contourAllowance;
            if (dc != null && dc._listContour.Count > 0)
            {
                return dc;
            }
            return _contour;
        }

        /// <summary>
        /// Always rebuilds the allowance outline, shifts it (or the base outline when it is empty)
        /// outward by d into _contourOutside, normalises it, and then mirrors according to the
        /// display style. A mirrored result is only returned: _contourOutside keeps the unmirrored
        /// shape and _contourMirror is not touched.
        /// </summary>
        public DetailContour ContourForCutting(double d, CuttingDetail detail, IEdgeCoveringSchema schema, PatternDisplayStyle patternStyle)
        {
            if (_contour == null)
            {
                CreateContour(detail, schema, detail.EdgeLen, detail.EdgeHig);
            }
            ContourAllowanceByEdges();
            _contourOutside = FindDeatilContour().CalcShiftContour(false, d);
            _contourOutside.ReOrder();
            int fi = _contourOutside.GetFistPointItem();
            _contourOutside.ReBegin(fi);
            // Unlike CalcContourOutside, this path calls ReBegin and locks with false rather than
            // true.
            _contourOutside.LockContour(d, false);
            bool mirrorX = false;
            bool mirrorY = false;
            // Style mapping: AltendorfStyle mirrors both axes, NoStyle mirrors only Y,
            // StandardStyle mirrors neither, and any other style mirrors only X.
            if (patternStyle == PatternDisplayStyle.AltendorfStyle)
            {
                mirrorX = mirrorY = true;
            }
            else if (patternStyle == PatternDisplayStyle.NoStyle)
            {
                mirrorY = true;
            }
            else if (patternStyle != PatternDisplayStyle.StandardStyle)
            {
                mirrorX = true;
            }
            if (mirrorX || mirrorY)
            {
                return _contourOutside.CalcMirrorContour(mirrorX, mirrorY, detail);
            }
            else
            {
                return _contourOutside;
            }
        }

        /// <summary>
        /// Контур детали со смещением для выборки сделанного пропила (фрезы)
        /// </summary>
        /// <param name="d">Величина смещения</param>
        /// <returns>Смещенный контур детали</returns>
        public List<DetailContour> NotchForCutting(double d)
        {
            // Each notch outline is shifted by d with the inside flag set, then normalised like
            // the cutting outline. The list is empty when there are no notches, and the notches'
            // scrap fields are not changed.
            List<DetailContour> retList = new List<DetailContour>();
            if (HaveNotch)
            {
                for (int i = 0; i < _notch._listNotch.Count; i++)
                {
                    var c = _notch._listNotch[i]._contour.CalcShiftContour(true, d);
                    c.ReOrder();
                    int fi = c.GetFistPointItem();
                    c.ReBegin(fi);
                    c.LockContour(d, false);
                    retList.Add(c);
                }
            }
            return retList;
        }

        public DetailContour ContourOutside
        {
            get { return _contourOutside; }
        }

        /// <summary>
        /// Set only by CalcContourMirror; ContourForCutting returns its mirrored outline without
        /// storing it here.
        /// </summary>
        public DetailContour ContourMirror
        {
            get { return _contourMirror; }
        }

        /// <summary>
        /// Set by CalcContourOutside and CalcAllowanceContourOutside, in both cases from the base
        /// outline at half the saw offset.
        /// </summary>
        public DetailContour ContourDraw
        {
            get { return _contourDraw; }
        }

        /// <summary>
        /// Null until CalcContourEdgeless runs with a contour.
        /// </summary>
        public DetailContour ContourEdgeless
        {
            get { return _contourEdgeless; }
        }

        /// <summary>
        /// Расчет контура детали без обрезков
        /// </summary>
        /// <param name="inside">Внутр-внешн контуры</param>
        /// <param name="edgeBottom">По инструменту для нижней стороны детали (Top)</param>
        /// <param name="edgeTop">По инструменту для верхней стороны детали (Bot)</param>
        /// <param name="edgeLeft">По инструменту для левой стороны детали (Left)</param>
        /// <param name="edgeRight">По инструменту для правой стороны детали (Right)</param>
        /// <param name="edgeLB">По инструменту для левой нижней стороны детали (Top,Left)</param>
        /// <param name="edgeLT">По инструменту для левой верхней стороны детали (Bot,Left)</param>
        /// <param name="edgeRB">По инструменту для правой нижней стороны детали (Top,Right)</param>
        /// <param name="edgeRT">По инструменту для правой верхней стороны детали(Bot,Right)</param>
        public void CalcContourEdgeless(CuttingDetail detail, bool inside, CustomShapeMaterial edgeBottom, CustomShapeMaterial edgeTop, 
                                        CustomShapeMaterial edgeLeft, CustomShapeMaterial edgeRight, 
                                        CustomShapeMaterial edgeLB, CustomShapeMaterial edgeLT, 
                                        CustomShapeMaterial edgeRB, CustomShapeMaterial edgeRT)
        {
            if (_contour == null)
            {
                return;
            }
            // Offsets using the detail and the inside flag, then reorders and locks with zero
            // offset. No ReBegin is done, so the start item stays as the offset produced it.
            _contourEdgeless = _contour.OffsetContourByEdges(detail, inside);
            _contourEdgeless.ReOrder();
            _contourEdgeless.LockContour(0, false);
        }
        
        public void CalcContourMirror(bool mirrorX, bool mirrorY, CuttingDetail detail)
        {
            // Mirrors whatever _contourOutside holds, so CalcContourOutside,
            // CalcAllowanceContourOutside or ContourForCutting must run first. The two-part
            // CrossingContour reads the result.
            if (_contourOutside == null)
            {
                return;
            }
            _contourMirror = _contourOutside.CalcMirrorContour(mirrorX, mirrorY, detail);
        }

        /// <summary>
        /// Расчет контура детали в размер заготовки 
        /// </summary>
        /// <param name="d">На сколько выпилить</param>
        public void CalcContourOutside(double d)
        {
            // Produces two outward shifts of the base outline: the full d for _contourOutside and
            // half of it for _contourDraw, whose arcs are then recalculated. For example, d = 4
            // gives an offset of 4 for cutting and 2 for display.
            if (_contour == null)
            {
                return;
            }
            _contourOutside = _contour.CalcShiftContour(false, d);
            _contourOutside.ReOrder();
            _contourOutside.LockContour(d, true);
            
            _contourDraw = _contour.CalcShiftContour(false, d / 2);
            _contourDraw.ReOrder();
            _contourDraw.LockContour(d / 2, true);
            _contourDraw.ReCalcArcs(15);

        }
        
        /// <summary>
        /// Like CalcContourOutside, but the cutting outline is shifted from the allowance outline
        /// when that has items. The allowance outline is built only when it is null, and the
        /// drawing outline still comes from the base outline.
        /// </summary>
        public void CalcAllowanceContourOutside(double d, CuttingDetail detail, IEdgeCoveringSchema schema)
        {
            if (_contour == null)
            {
                CreateContour(detail, schema, detail.EdgeLen, detail.EdgeHig);
            }
            if (_contourAllowance == null)
            {
                ContourAllowanceByEdges();
            }
            var Target = FindDeatilContour();
            if (Target == null)
            {
                Target = _contour;
            }
            _contourOutside = Target.CalcShiftContour(false, d);
            _contourOutside.ReOrder();
            _contourOutside.LockContour(d, true);

            _contourDraw = _contour.CalcShiftContour(false, d / 2);
            _contourDraw.ReOrder();
            _contourDraw.LockContour(d / 2, true);
            _contourDraw.ReCalcArcs(15);
        }

        /// <summary>
        /// Расчет контура выреза для печати
        /// </summary>
        /// <param name="d">На сколько выпилить</param>
        /// <param name="mirrorX">Зеркально</param>
        /// <param name="mirrorY">Зеркально</param>
        public void CalcNotchScrap(double d, bool mirrorX, bool mirrorY, CuttingDetail detail) 
        {
            // Builds each notch's scrap outline and its mirror only when the scrap is missing or
            // empty, so later calls with another d or other mirror flags leave existing scraps as
            // they are. The scrap is locked before it is mirrored, so the mirror follows the
            // locked shape.
            if (_notch != null && _notch._listNotch.Count > 0)
            {
                for (int i = 0; i < _notch._listNotch.Count; i++)
                {
                    var Notch = _notch._listNotch[i];
                    if (Notch._contourScrap == null || Notch._contourScrap._listContour.Count == 0)
                    {
                        Notch._contourScrap = Notch._contour.CalcShiftContour(true, d);
                        Notch._contourScrap.LockContour(d, false);
                        Notch._contourScrapMirror = Notch._contourScrap.CalcMirrorContour(mirrorX, mirrorY, detail);
                    }
                }
            }
        }

        public DetailSawCut Sawcut { get { return _sawcut; } }
        public DetailSawCut1 Sawcut1 { get { return _sawcut1; } }

        public DetailNotch Notch { get { return _notch; } }

        public DetailMilling Milling { get { return _milling; } }

        public DetailDrilling Drilling { get { return _drilling; } }

        /// <summary>
        /// Counts only face and back holes. A part whose drilling has only edge holes reports false
        /// here and in HavePreprocessing; those holes show up through HaveEdgeDrilling instead.
        /// </summary>
        public bool HaveDrilling { get { return (_drilling != null) ? (_drilling._listBackDrilling.Count + _drilling._listFaceDrilling.Count) > 0 : false; } }

        /// <summary>
        /// Returns null when there is no drilling object, and assigning then does nothing.
        /// </summary>
        public List<Drilling> FaceDrilling
        {
            get
            {
                return (_drilling != null) ? _drilling._listFaceDrilling : null;
            }
            set
            {
                if (_drilling != null)
                {
                    _drilling._listFaceDrilling = value;
                }
            }
        }

        public List<Drilling> BackDrilling
        {
            get
            {
                return (_drilling != null) ? _drilling._listBackDrilling : null;
            }
            set
            {
                if (_drilling != null)
                {
                    _drilling._listBackDrilling = value;
                }
            }
        }
        /// <summary>
        /// Угол поворота выкройки
        /// </summary>
        public double TextureAng 
        {
            get
            {
                return _textureAng;
            }
            set
            {
                _textureAng = value;
            }
        }

        public double ShiftX 
        {
            get 
            {
                return _shiftX;
            }
            set
            {
                _shiftX = value;
            }
        }
        public double ShiftY 
        {
            get 
            {
                return _shiftY;
            }
            set
            {
                _shiftY = value;
            }
        }

        public bool HaveEdgeDrilling { get { return (_drilling != null) ? _drilling._listEdgeDrilling.Count > 0 : false; } }
        public List<Drilling> EdgeDrilling { get { return (_drilling != null) ? _drilling._listEdgeDrilling : null; } }
        /// <summary>
        /// Each side flag passes its own side code to GetListEdgeDrilling, and is false when there
        /// is no drilling object.
        /// </summary>
        public bool EdgeBottomDrilling() { return _drilling != null && _drilling.GetListEdgeDrilling(1); }
        public bool EdgeTopDrilling() { return _drilling != null && _drilling.GetListEdgeDrilling(2); }
        public bool EdgeLeftDrilling() { return _drilling != null && _drilling.GetListEdgeDrilling(3); }
        public bool EdgeRightDrilling() { return _drilling != null && _drilling.GetListEdgeDrilling(4); }

        public bool HaveSawCut { get { return _sawcut != null && _sawcut._listStraigtSawCut.Count > 0; } }

        public bool HaveSawCut1 { get { return _sawcut1 != null && _sawcut1._listStraigtSawCut1.Count > 0; } }

        public bool HaveNotch { get { return _notch != null && _notch._listNotch.Count > 0; } }
        /// <summary>
        /// Есть ли фрезы
        /// </summary>
        public bool HaveMilling 
        {
            get 
            {
                // Notches count as milling too, so this is true when either the milling list or
                // the notch list has items.
                return ((_milling != null && _milling._listMilling.Count > 0) || (_notch != null && _notch._listNotch.Count > 0)) ? true : false ;
            }
        }

        /// <summary>
        /// Tolerance of 0.1, ten times looser than the 0.01 used when tagging edges in
        /// ContourUpdateEdges.
        /// </summary>
        private bool isNear(double test, double val)
        {
            return Math.Abs(test - val) < 0.1;
        }
        /// <summary>
        /// Classifies one outline item against the bounding box of the whole base outline. The box
        /// takes arcs from their sample points and lines from both ends; other item kinds do not
        /// widen it. Returns 0 when there is no outline and -1 when no rule matches. An outline
        /// with no lines or arcs leaves the box inverted at its MaxValue and MinValue starting
        /// values, so nothing matches.
        /// </summary>
        public int GabariteItem(ContourItem test)
        {
            if (_contour == null)
            {
                return 0;
            }
            double minX = double.MaxValue;
            double minY = double.MaxValue;
            double maxX = double.MinValue;
            double maxY = double.MinValue;
            for (int i = 0; i < _contour._listContour.Count; i++)
            {
                ContourItem it = _contour._listContour[i];
                Arc a = it as Arc;
                if (a != null)
                {
                    List<Point2D> points = a._points;
                    for (int j = 0; j < points.Count; j++)
                    {
                        Point2D p = points[j];
                        if (p.X < minX)
                        {
                            minX = p.X;
                        }
                        if (p.X > maxX)
                        {
                            maxX = p.X;
                        }
                        if (p.Y < minY)
                        {
                            minY = p.Y;
                        }
                        if (p.Y > maxY)
                        {
                            maxY = p.Y;
                        }
                    }
                }
                else
                {
                    Lines l = it as Lines;
                    if (l != null)
                    {
                        Point2D ps = l.StartPoint();
                        if (ps.X < minX)
                        {
                            minX = ps.X;
                        }
                        if (ps.X > maxX)
                        {
                            maxX = ps.X;
                        }
                        if (ps.Y < minY)
                        {
                            minY = ps.Y;
                        }
                        if (ps.Y > maxY)
                        {
                            maxY = ps.Y;
                        }
                        Point2D pe = l.EndPoint();
                        if (pe.X < minX)
                        {
                            minX = pe.X;
                        }
                        if (pe.X > maxX)
                        {
                            maxX = pe.X;
                        }
                        if (pe.Y < minY)
                        {
                            minY = pe.Y;
                        }
                        if (pe.Y > maxY)
                        {
                            maxY = pe.Y;
                        }
                    }
                }
            }
            
            // For a line, whole sides are checked first in the order left, bottom, right, top, and
            // corners after that by start X and end Y. With a box of 0..590 by 0..400, (0,0) to
            // (0,400) gives _leftEdge. The line (0,350) to (40,400) fails every side test and
            // gives _LB because it starts at minX and ends at maxY.
            Lines tl = test as Lines;
            if (tl != null)
            {
                Point2D pl = tl.StartPoint();
                Point2D pls = tl.EndPoint();
                if (isNear(pl.X, minX) && isNear(pls.X, minX))
                {
                    return DetailPreprocessing._leftEdge;
                }
                if (isNear(pl.Y, minY) && isNear(pls.Y, minY))
                {
                    return DetailPreprocessing._bottEdge;
                }
                if (isNear(pl.X, maxX) && isNear(pls.X, maxX))
                {
                    return DetailPreprocessing._rightEdge;
                }
                if (isNear(pl.Y, maxY) && isNear(pls.Y, maxY))
                {
                    return DetailPreprocessing._topEdge;
                }
                if (isNear(pl.X, minX) && isNear(pls.Y, maxY))
                {
                    return DetailPreprocessing._LB;
                }
                if (isNear(pl.X, minX) && isNear(pls.Y, minY))
                {
                    return DetailPreprocessing._LT;
                }
                if (isNear(pl.X, maxX) && isNear(pls.Y, maxY))
                {
                    return DetailPreprocessing._RT;
                }
                if (isNear(pl.X, maxX) && isNear(pls.Y, minY))
                {
                    return DetailPreprocessing._RB;
                }
            }
            else
            {
                Arc aa = test as Arc;
                if (aa != null)
                {
                    // For an arc the corner tests come first. A right corner also needs the start
                    // away from maxY, so an arc that starts at the top right is not taken as _RT
                    // or _RB.
                    Point2D psa = aa.StartPoint();
                    Point2D pla = aa.EndPoint();
                    if (isNear(psa.X, minX) && isNear(pla.Y, maxY))
                    {
                        return DetailPreprocessing._LB;
                    }
                    if (isNear(psa.X, minX) && isNear(pla.Y, minY))
                    {
                        return DetailPreprocessing._LT;
                    }
                    if (isNear(psa.X, maxX) && !isNear(psa.Y, maxY) && isNear(pla.Y, maxY))
                    {
                        return DetailPreprocessing._RT;
                    }
                    if (isNear(psa.X, maxX) && !isNear(psa.Y, maxY) && isNear(pla.Y, minY))
                    {
                        return DetailPreprocessing._RB;
                    }
                    if (isNear(psa.X, minX) && isNear(pla.X, minX))
                    {
                        return DetailPreprocessing._leftEdge;
                    }
                    if (isNear(psa.Y, minY) && isNear(pla.Y, minY))
                    {
                        return DetailPreprocessing._bottEdge;
                    }
                    if (isNear(psa.X, maxX) && isNear(pla.X, maxX))
                    {
                        return DetailPreprocessing._rightEdge;
                    }
                    if (isNear(psa.Y, maxY) && isNear(psa.Y, maxY))
                    {
                        return DetailPreprocessing._topEdge;
                    }

                    // Last resort for arcs: touching maxX with either end gives _rightEdge;
                    // otherwise a start at maxY gives _topEdge.
                    if (isNear(psa.X, maxX) || isNear(pla.X, maxX))
                    {
                        return DetailPreprocessing._rightEdge;
                    }
                    if (isNear(psa.Y, maxY) || isNear(psa.Y, maxY))
                    {
                        return DetailPreprocessing._topEdge;
                    }
                }
            }

            return -1;
        }


        /// <summary>
        /// True when the base outline is a plain axis-aligned box: exactly four items, no arcs, and
        /// every line end on the minimum or maximum in both X and Y. Also true when there is no
        /// outline. Comparisons are exact, so a corner at 589.999 against 590 already makes it not
        /// a box.
        /// </summary>
        private bool NotGabariteContour()
        {
            if (_contour == null)
            {
                return true;
            }
            if (_contour._listContour.Count > 4 || _contour._listContour.Count < 4)
            {
                return false;
            }
            double minX = double.MaxValue;
            double minY = double.MaxValue;
            double maxX = double.MinValue;
            double maxY = double.MinValue;
            for (int i = 0; i < _contour._listContour.Count; i++)
            {
                ContourItem it = _contour._listContour[i];
                Arc a = it as Arc;
                if (a != null)
                {
                    return false;
                }
                Lines l = it as Lines;
                if (l != null)
                {
                    Point2D ps = l.StartPoint();
                    if (ps.X < minX)
                    {
                        minX = ps.X;
                    }
                    if (ps.X > maxX)
                    {
                        maxX = ps.X;
                    }
                    if (ps.Y < minY)
                    {
                        minY = ps.Y;
                    }
                    if (ps.Y > maxY)
                    {
                        maxY = ps.Y;
                    }
                    Point2D pe = l.EndPoint();
                    if (pe.X < minX)
                    {
                        minX = pe.X;
                    }
                    if (pe.X > maxX)
                    {
                        maxX = pe.X;
                    }
                    if (pe.Y < minY)
                    {
                        minY = pe.Y;
                    }
                    if (pe.Y > maxY)
                    {
                        maxY = pe.Y;
                    }
                }
            }
            // Second pass: any line end strictly between the minimum and maximum on either axis
            // means an extra vertex or a slanted side, so the outline is not a box.
            for (int i = 0; i < _contour._listContour.Count; i++)
            {
                Lines l = _contour._listContour[i] as Lines;
                if (l != null)
                {
                    Point2D ps = l.StartPoint();
                    if (ps.X > minX && ps.X < maxX)
                    {
                        return false;
                    }
                    if (ps.Y > minY && ps.Y < maxY)
                    {
                        return false;
                    }
                    Point2D pe = l.EndPoint();
                    if (pe.X > minX && pe.X < maxX)
                    {
                        return false;
                    }
                    if (pe.Y > minY && pe.Y < maxY)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// With contour true, a part counts as non-empty when its outline is not a plain box or it
        /// has any operation. With false, any outline object counts. Without an outline the first
        /// case reduces to HavePreprocessing, because NotGabariteContour then returns true.
        /// </summary>
        public bool NotEmpty(bool contour)
        {
            if (contour)
            {
                if (!NotGabariteContour() || HavePreprocessing())
                {
                    return true;
                }                
            }
            else
            {
                if (_contour != null || HavePreprocessing())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Есть ли обработка
        /// </summary>
        public bool HavePreprocessing()
        {
            // The outline itself is not counted. Edge-only drilling is not counted either, since
            // HaveDrilling ignores it.
            return HaveSawCut || HaveSawCut1 || HaveNotch || HaveMilling || HaveDrilling;
        }

        /// <summary>
        /// True only when a contour exists and has _made set.
        /// </summary>
        public bool RealContour
        {
            get { return _contour != null && _contour._made; }
        }
        /// <summary>
        /// Ориентирован ли контур детали стороной для обработки различных операций
        /// </summary>
        /// <returns>Да - лицо, нет - изнанка</returns>
        public bool FaceSide()
        {
            // Any outline makes the face side active regardless of operations. Without one, the
            // first present operation that reports FaceSide decides.
            if (_contour != null)
            {
                return true;
            }

            if (HaveSawCut && _sawcut.FaceSide())
            {
                return true;
            }
            if (HaveSawCut1 && _sawcut1.FaceSide())
            {
                return true;
            }
            if (HaveMilling && _milling.FaceSide())
            {
                return true;
            }
            
            if (HaveNotch && _notch.FaceSide())
            {
                return true;
            }
            if (HaveDrilling && _drilling.FaceSide())
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Обрабатывается ли изнанка детали
        /// </summary>
        /// <returns>Да - нет</returns>
        public bool BackSide()
        {
            // Saw cuts, milling and notches count for the back when they are not on the face.
            // Drilling asks its own BackSide, since it holds face and back holes separately.
            if (HaveSawCut && !_sawcut.FaceSide())
            {
                return true;
            }
            if (HaveSawCut1 && !_sawcut1.FaceSide())
            {
                return true;
            }
            if (HaveMilling && !_milling.FaceSide())
            {
                return true;
            }            
            if (HaveNotch && !_notch.FaceSide())
            {
                return true;
            }
            if (HaveDrilling && _drilling.BackSide())
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Only drilling decides the side queries; other operations are not consulted.
        /// </summary>
        public bool LeftSide() 
        {
            if (HaveDrilling)
            {
                return _drilling.LeftSide();
            }            
            return false;
        }

        public bool RightSide() 
        {
            if (HaveDrilling)
            {
                return _drilling.RightSide();
            }            
            return false;
        }

        public bool TopSide()
        {
            if (HaveDrilling)
            {
                return _drilling.TopSide();
            }            
            return false;
        }

        public bool BottomSide() 
        {
            if (HaveDrilling)
            {
                return _drilling.BottomSide();
            }
            return false;
        }

        /// <summary>
        /// Чтение контура детали
        /// </summary>
        /// <param name="reader"></param>
        public void ReadContour(XmlReader reader)
        {
            // The Read methods create their target lazily and then hand the reader on, so they can
            // be called in whatever order the XML elements appear.
            if (_contour == null)
            {
                _contour = new DetailContour();
            }
            _contour.ReadContour(reader);
        }

        /// <summary>
        /// Чтение обработки - вырезы
        /// </summary>
        public void ReadDetailNotch(XmlReader reader)
        {
            if (_notch == null)
            {
                _notch = new DetailNotch();
            }
            _notch.ReadDetailNotch(reader);
        }

        /// <summary>
        /// Чтение обработки - пиление
        /// </summary>
        public void ReadSawCut(XmlReader reader, bool fromXML)
        {
            if (_sawcut == null)
            {
                _sawcut = new DetailSawCut();
            }
            _sawcut.ReadSawCut(reader, fromXML);
        }
        
        /// <summary>
        /// Чтение обработки - пиление
        /// </summary>
        public void ReadSawCut1(XmlReader reader, bool fromXML)
        {
            if (_sawcut1 == null)
            {
                _sawcut1 = new DetailSawCut1();
            }
            // DetailSawCut1 is read through its own ReadSawCut, with the same fromXML flag as the
            // first saw cut.
            _sawcut1.ReadSawCut(reader, fromXML);
        }

        /// <summary>
        /// Чтение обработки - Долбяк
        /// </summary>
        public void ReadDetailMilling(XmlReader reader)
        {
            if (_milling == null)
            {
                _milling = new DetailMilling();
            }
            _milling.ReadDetailMilling(reader);
        }

        /// <summary>
        /// Чтение обработки - отверстия
        /// </summary>
        public void ReadDetailDrilling(XmlReader reader)
        {
            if (_drilling == null)
            {
                _drilling = new DetailDrilling();
            }
            _drilling.ReadDetailDrilling(reader);
        }

        /// <summary>
        /// Reads the ANG, SHIFTX and SHIFTY children of the element the reader stands on, until the
        /// depth falls back to that element's level or the input ends. Empty values leave the
        /// current field unchanged, and other child elements are skipped.
        /// </summary>
        public void ReadTextureRotate(XmlReader reader)
        {
            int depth = reader.Depth;
            // ReadElementContentAsString already moves the reader past the element it read, so
            // advanced suppresses the next Read. Without it, the sibling right after ANG, SHIFTX
            // or SHIFTY would be skipped.
            bool advanced = false;
            while ((advanced || reader.Read()) && reader.Depth > depth)
            {
                advanced = false;
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == "ANG")
                    {
                        string s = reader.ReadElementContentAsString();
                        advanced = true;
                        if (!string.IsNullOrEmpty(s))
                        {
                            _textureAng = Parser.ParseDouble(s);
                        }
                    }
                    else if (reader.Name == "SHIFTX")
                    {
                        string s = reader.ReadElementContentAsString();
                        advanced = true;
                        if (!string.IsNullOrEmpty(s))
                        {
                            _shiftX = Parser.ParseDouble(s);
                        }
                    }
                    else if (reader.Name == "SHIFTY")
                    {
                        string s = reader.ReadElementContentAsString();
                        advanced = true;
                        if (!string.IsNullOrEmpty(s))
                        {
                            _shiftY = Parser.ParseDouble(s);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Запись контура детали
        /// </summary>
        /// <param name="writer">Объект для записи</param>
        /// <param name="name">Имя контура</param>
        public void WriteContour(XmlWriter writer, string name)
        {
            if (_contour != null)
            {
                _contour.WriteContour(writer, name);
            }
        }

        /// <summary>
        /// Запись обработки - пиление
        /// </summary>
        /// <param name="writer">Объект для записи</param>
        public void WriteSawCut(XmlWriter writer)
        {
            if (_sawcut != null)
            {
                _sawcut.WriteSawCut(writer);
            }
        }

        /// <summary>
        /// Запись обработки - пиление
        /// </summary>
        /// <param name="writer">Объект для записи</param>
        public void WriteSawCut1(XmlWriter writer)
        {
            if (_sawcut1 != null)
            {
                _sawcut1.WriteSawCut(writer);
            }
        }

        /// <summary>
        /// Запись обработки - вырезы
        /// </summary>
        public void WriteDetailNotch(XmlWriter writer)
        {
            if (_notch != null)
            {
                _notch.WriteDetailNotch(writer);
            }
        }

        /// <summary>
        /// Запись обработки - Долбяк
        /// </summary>
        public void WriteDetailMilling(XmlWriter writer)
        {
            if (_milling != null)
            {
                _milling.WriteDetailMilling(writer);
            }
        }

        /// <summary>
        /// Запись обработки - отверстия
        /// </summary>
        public void WriteDetailDrilling(XmlWriter writer)
        {
            if (_drilling != null)
            {
                _drilling.WriteDetailDrilling(writer);
            }
        }

        /// <summary>
        /// Writes the element that ReadTextureRotate parses. The values use double.ToString() with
        /// no format provider, so the current culture decides the decimal separator, and
        /// Parser.ParseDouble has to accept that form when reading back.
        /// </summary>
        public void WriteTextureRotate(XmlWriter writer)
        {
            writer.WriteStartElement("TEXTUREANG");
            writer.WriteElementString("ANG", _textureAng.ToString());
            writer.WriteElementString("SHIFTX", _shiftX.ToString());
            writer.WriteElementString("SHIFTY", _shiftY.ToString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// Повернуть сторону выкройки и выровнять по точке 0:0.
        /// </summary>
        /// <param name="textureAng">На сколько поворачиваем, в градус.</param>
        /// <param name="w">Ширина увеличилась</param>
        /// <param name="l">Длина увеличилась</param>
        /// <returns>True - была выкройка, False - нет.</returns>
        public bool RotateSide(double textureAng, ref double w, ref double l)
        {
            // Returns false without an outline. The stored shift is reset first so an earlier
            // shift is not reused. When the outline actually turns, CalcShift yields the move back
            // to 0:0 and can enlarge w and l, and the outline and every present operation are
            // moved by the same angle and shift so they stay aligned. If CalcShift reports false,
            // the method still returns true, but nothing is shifted and the operations are not
            // turned.
            if (_contour == null)
            {
                return false;
            }
            _shiftX = 0;
            _shiftY = 0;

            if (_contour.RotateSide(textureAng))
            {//повернулась

                if (_contour.CalcShift(ref _shiftX, ref _shiftY, ref w, ref l))
                {
                    //вычислили степень выравнивания
                    _contour.Shift(_shiftX, _shiftY);

                    if (_sawcut != null)
                    {
                        _sawcut.RotateSide(textureAng, _shiftX, _shiftY);
                    }

                    if (_sawcut1 != null)
                    {
                        _sawcut1.RotateSide(textureAng, _shiftX, _shiftY);
                    }

                    if (_notch != null)
                    {
                        _notch.RotateSide(textureAng, _shiftX, _shiftY);
                    }

                    if (_milling != null)
                    {
                        _milling.RotateSide(textureAng, _shiftX, _shiftY);
                    }

                    if (_drilling != null)
                    {
                        _drilling.RotateSide(textureAng, _shiftX, _shiftY);
                    }
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Пересчитать дуги, после открытия выкройки.
        /// </summary>
        public void RotateArcs()
        {
            // Reapplies the stored angle and shift to the arcs of the outline, the notches and the
            // milling. Saw cuts and drilling are not touched here.
            if (_contour == null)
            {
                return;
            }
            _contour.RotateArcs(_textureAng, _shiftX, _shiftY);
            if (_notch != null)
            {
                _notch.RotateArcs(_textureAng, _shiftX, _shiftY);
            }
            if (_milling != null)
            {
                _milling.RotateArcs(_textureAng, _shiftX, _shiftY);
            }
        }

        /// <summary>
        /// Compares the stored shift and angle with exact double equality, then the outline and
        /// each operation. Both null matches, one null does not, and otherwise the operation's
        /// IsEqual decides. Derived outlines and _botNorm are not compared.
        /// </summary>
        public bool IsEqual(DetailPreprocessing preprocessing)
        {
            if (preprocessing == null)
            {
                return false;
            }

            if (_shiftX != preprocessing._shiftX)
            {
                return false;
            }
            if (_shiftY != preprocessing._shiftY)
            {
                return false;
            }
            if (_textureAng != preprocessing._textureAng)
            {
                return false;
            }

            if (_contour == null)
            {
                if (preprocessing._contour != null)
                {
                    return false;
                }
            }
            else
            {
                if (!_contour.IsEqual(preprocessing._contour))
                {
                    return false;
                }
            }

            if (_drilling == null)
            {
                if (preprocessing._drilling != null)
                {
                    return false;
                }
            }
            else
            {
                if (!_drilling.IsEqual(preprocessing._drilling))
                {
                    return false;
                }
            }

            if (_milling == null)
            {
                if (preprocessing._milling != null)
                {
                    return false;
                }
            }
            else
            {
                if (!_milling.IsEqual(preprocessing._milling))
                {
                    return false;
                }
            }

            if (_notch == null)
            {
                if (preprocessing._notch != null)
                {
                    return false;
                }
            }
            else
            {
                if (!_notch.IsEqual(preprocessing._notch))
                {
                    return false;
                }
            }

            if (_sawcut == null)
            {
                if (preprocessing._sawcut != null)
                {
                    return false;
                }
            }
            else
            {
                if (!_sawcut.IsEqual(preprocessing._sawcut))
                {
                    return false;
                }
            }

            if (_sawcut1 == null)
            {
                if (preprocessing._sawcut1 != null)
                {
                    return false;
                }
            }
            else
            {
                if (!_sawcut1.IsEqual(preprocessing._sawcut1))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Пересекает ли контур детали с полигоном
        /// </summary>
        /// <param name="list">Полигон</param>
        /// <param name="rotated">Разворот детали</param>
        /// <returns>Да - нет</returns>
        public bool CrossingContour(List<Point2D> list, int rotated, CuttingDetail detail)
        {
            // False without an outline; otherwise the outline's Crossing decides, with zero extra
            // offset.
            if (_contour == null)
            {
                return false;
            }
            return _contour.Crossing(list, rotated, detail, 0, 0);
        }

        /// <summary>
        /// Every polygon vertex must get a non-negative result from insideContour; one negative
        /// result means the polygon leaves the part. An empty list gives true. Requires _contour to
        /// be set.
        /// </summary>
        public bool InsideContour(List<Point2D> list, int rotated, CuttingDetail detail)
        {
            for (int i = 0; i < list.Count; i++)
            {
                Point2D p = list[i];
                if (_contour.insideContour(p, rotated, detail) < 0)
                {
                    return false;
                }
            }
            return true;
        }

        #region ContourCrossing
        /// <summary>
        /// Пересекаются ли контуры двух деталей
        /// </summary>
        /// <param name="offsetX">На сколько смещен контур детали</param>
        /// <returns>Да - нет</returns>
        public bool CrossingContour(CuttingDetail detail, double offsetX, double offsetY, 
                                int rotated, int this_rotated, CuttingDetail this_detail,
                                double d, bool mirrorX, bool mirrorY, IEdgeCoveringSchema schema)
        {
            // Decides whether another part, placed at offsetX, offsetY with its own rotation,
            // collides with this one. Crossing outlines mean a collision. Otherwise one part may
            // lie wholly inside the other, which is a collision unless the inner part sits inside
            // a notch scrap of the outer part; then it fits the cut-out and the result is false.
            // Disjoint parts give false. This part's _contour, _contourMirror and notch scrap
            // mirrors must already be computed.
            DetailContour mirThis = null;
            // A part without preprocessing is taken by its plain outline, worked out in a scratch
            // object so that the part itself stays without preprocessing.
            DetailPreprocessing other = detail.Preprocessing ?? new DetailPreprocessing();

            // Only the missing pieces of the other part are computed, in the order outline,
            // outside outline, mirror, using the mirror flags given here.
            if (other._contour == null)
            {
                other.CreateContour(detail, schema, detail.EdgeLen, detail.EdgeHig);
                other.CalcAllowanceContourOutside(d, detail, schema);
                other.CalcContourMirror(mirrorX, mirrorY, detail);
            }
            if (other._contourOutside == null)
            {
                other.CalcAllowanceContourOutside(d, detail, schema);
                other.CalcContourMirror(mirrorX, mirrorY, detail);
            }
            if (other._contourMirror == null)
            {
                other.CalcContourMirror(mirrorX, mirrorY, detail);
            }
            mirThis = other._contourMirror;

            DetailContour thisContour = _contourMirror;
            if (thisContour.Crossing(mirThis, offsetX, offsetY, rotated, detail, this_rotated, this_detail))
            {
                return true;
            }
            // The start of the other outline's first item stands for the whole part. It is turned
            // by the other part's rotation and moved by the offset into this part's frame; if it
            // lies inside, the parts nest.
            Point2D p = new Point2D(mirThis._listContour[0].StartPoint().X, mirThis._listContour[0].StartPoint().Y);
            if (rotated > 0)
            {
                DetailContour.Turn(ref p, rotated, detail);
            }
            p.X += offsetX;
            p.Y += offsetY;
            if (thisContour.insideContour(p, this_rotated, this_detail) == DetailContour.INSIDE)
            {
                if (_notch != null)
                {
                    if (_notch._listNotch.Count > 0)
                    {
                        for (int i = 0; i < _notch._listNotch.Count; i++)
                        {
                            // A notch scrap counts as the hole holding the other part when the
                            // other outline does not cross it and the test point lies inside it.
                            // The first such notch ends the search with false.
                            DetailContour cn = _notch._listNotch[i]._contourScrapMirror;
                            if (!mirThis.Crossing(cn, offsetX, offsetY, rotated, detail, this_rotated, this_detail))
                            {
                                if (cn.insideContour(p, this_rotated, detail) == DetailContour.INSIDE)
                                {
                                    return false;
                                }
                            }
                        }
                        // Notches exist but none holds the other part, so the nesting is a
                        // collision.
                        return true;
                    }
                }
                return true;
            }
            // Reverse test: the start of this part's base outline is turned by this part's
            // rotation, moved back by the offset, and checked against the other part's mirrored
            // outline, with the other part's notches deciding as above.
            Point2D p1 = new Point2D(_contour._listContour[0].StartPoint().X, _contour._listContour[0].StartPoint().Y);
            if (this_rotated > 0)
            {
                DetailContour.Turn(ref p1, this_rotated, this_detail);
            }
            p1.X -= offsetX;
            p1.Y -= offsetY;
            if (mirThis.insideContour(p1, rotated, detail) == DetailContour.INSIDE)
            {
                DetailNotch no = detail.Preprocessing._notch;
                if (no != null)
                {
                    if (no._listNotch.Count > 0)
                    {
                        for (int i = 0; i < no._listNotch.Count; i++)
                        {
                            DetailContour cn = no._listNotch[i]._contourScrapMirror;
                            if (!thisContour.Crossing(cn, offsetX, offsetY, rotated, detail, this_rotated, this_detail))
                            {
                                if (cn.insideContour(p1, rotated, detail) == DetailContour.INSIDE)
                                {
                                    return false;
                                }
                            }
                        }
                        return true;
                    }
                }
                return true;
            }
            return false;
        }
        #endregion

        #region poly

        /// <summary>
        /// Ориентировать контур, внести в полигон свободной заготовки
        /// </summary>
        /// <param name="point">Стартовая точка</param>
        /// <param name="wlabel">Ширина зоны для полигона</param>
        /// <param name="hlabel">Высота зоны для полигона</param>
        /// <returns>Подходит ли деталь разместа в заготовке</returns>
        public bool GetLabelPoint(ref Point2D point, double wlabel, double hlabel, int rotated, CuttingDetail detail)
        {
            // Searches for a spot where a label box of wlabel by hlabel, centred on point, avoids
            // the outline edge and face-side operations. Order of tries: the given point; then
            // along its Y from the left up to point.X; then from the mirrored position leftward
            // down to point.X; then along X = point.X upward, and finally downward the same way.
            // On failure, point is left as it was.
            List<Point2D> list = CalcList(point, wlabel, hlabel);
            if (!CrossingPreprocessing(list, rotated, detail))
            {
                return true;
            }
            //перебираем точки
            int indent = 3;
            int inc = 1;
            // The first X tried is indent plus half the label width. For point (300,200) and
            // wlabel 40, the left scan tries 23, 24 … 299, and the right scan below starts at 2 ×
            // 300 − 3 − 20 = 577 and goes down to 301.
            double refx = indent + wlabel / 2;
            double refy = point.Y;
            // The scan stops before point.X, which was already tried. A label wider than 2 ×
            // (point.X − 3) gives this loop no steps at all.
            while (refx < point.X)
            {
                Point2D pt = new Point2D(refx, refy);
                list = CalcList(pt, wlabel, hlabel);
                if (!CrossingPreprocessing(list, rotated, detail))
                {
                    point = pt;
                    return true;
                }
                refx += inc;
            }
            refx = point.X * 2.0 - indent - wlabel / 2;
            while (refx > point.X)
            {
                Point2D pt = new Point2D(refx, refy);
                list = CalcList(pt, wlabel, hlabel);
                if (!CrossingPreprocessing(list, rotated, detail))
                {
                    point = pt;
                    return true;
                }
                refx -= inc;
            }
            // The vertical scans start again from the original X, not from any position tried
            // above.
            refx = point.X;
            refy = indent + hlabel / 2;
            while (refy < point.Y)
            {
                Point2D pt = new Point2D(refx, refy);
                list = CalcList(pt, wlabel, hlabel);
                if (!CrossingPreprocessing(list, rotated, detail))
                {
                    point = pt;
                    return true;
                }
                refy += inc;
            }
            refy = point.Y * 2.0 - indent - hlabel / 2;
            while (refy > point.Y)
            {
                Point2D pt = new Point2D(refx, refy);
                list = CalcList(pt, wlabel, hlabel);
                if (!CrossingPreprocessing(list, rotated, detail))
                {
                    point = pt;
                    return true;
                }
                refy -= inc;
            }
            return false;
        }

        /// <summary>
        /// Corners of an axis-aligned box centred on point, counterclockwise from bottom left. For
        /// (10,10), width 4 and height 2 they are (8,9), (12,9), (12,11), (8,11).
        /// </summary>
        private List<Point2D> CalcList(Point2D point, double wlabel, double hlabel)
        {
            List<Point2D> list = new List<Point2D>();
            Point2D p = new Point2D(point.X - wlabel * 0.5, point.Y - hlabel * 0.5);
            Point2D p2 = new Point2D(point.X + wlabel * 0.5, point.Y - hlabel * 0.5);
            Point2D p3 = new Point2D(point.X + wlabel * 0.5, point.Y + hlabel * 0.5);
            Point2D p4 = new Point2D(point.X - wlabel * 0.5, point.Y + hlabel * 0.5);
            list.Add(p);
            list.Add(p2);
            list.Add(p3);
            list.Add(p4);
            return list;
        }

        /// <summary>
        /// Проверка обработки на пересечение с полигоном
        /// </summary>
        /// <param name="list">Полигон</param>
        /// <param name="rotated">Разворот детали</param>
        /// <returns></returns>
        public bool CrossingPreprocessing(List<Point2D> list, int rotated, CuttingDetail detail)
        {
            // Returns true at the first conflict: the polygon crosses the outline, has a vertex
            // outside it, or overlaps face-side milling, notches or saw cuts, or drilling on
            // either side. Requires an outline, since InsideContour uses it directly.
            if (CrossingContour(list, rotated, detail))
            {
                return true;
            }
            if (!InsideContour(list, rotated, detail))
            {
                return true;
            }
            if (CrossingMilling(list, rotated, detail))
            {
                return true;
            }
            if (CrossingNotch(list, rotated, detail))
            {
                return true;
            }
            if (CrossingSawCut(list, rotated, detail))
            {
                return true;
            }
            if (CrossingSawCut1(list, rotated, detail))
            {
                return true;
            }
            if (CrossingDrilling(list, rotated, detail))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Пересекается ли фреза с полигоном
        /// </summary>
        /// <param name="list">Полигон</param>
        /// <param name="rotated">Разворот детали</param>
        /// <returns></returns>
        public bool CrossingMilling(List<Point2D> list, int rotated, CuttingDetail detail)
        {
            if (_milling == null)
            {
                return false;
            }
            // Milling that is not on the face side is ignored for polygon tests.
            if (!_milling.FaceSide())
            {
                return false;
            }
            return _milling.Crossing(list, rotated, detail);
        }

        /// <summary>
        /// Пересекается ли выреза с полигоном
        /// </summary>
        /// <param name="list">Полигон</param>
        /// <param name="rotated">Разворот детали</param>
        /// <returns></returns>
        public bool CrossingNotch(List<Point2D> list, int rotated, CuttingDetail detail)
        {
            if (_notch == null)
            {
                return false;
            }
            if (!_notch.FaceSide())
            {
                return false;
            }
            return _notch.Crossing(list, rotated, detail);
        }

        /// <summary>
        /// Пересекается ли пропил с полигоном
        /// </summary>
        /// <param name="list">Полигон</param>
        /// <param name="rotated">Разворот детали</param>
        /// <returns></returns>
        public bool CrossingSawCut(List<Point2D> list, int rotated, CuttingDetail detail)
        {
            if (_sawcut == null)
            {
                return false;
            }
            if (!_sawcut.FaceSide())
            {
                return false;
            }
            return _sawcut.Crossing(list, rotated, detail);
        }

        /// <summary>
        /// Пересекается ли пропил с полигоном
        /// </summary>
        /// <param name="list">Полигон</param>
        /// <param name="rotated">Разворот детали</param>
        /// <returns></returns>
        public bool CrossingSawCut1(List<Point2D> list, int rotated, CuttingDetail detail)
        {
            if (_sawcut1 == null)
            {
                return false;
            }
            if (!_sawcut1.FaceSide())
            {
                return false;
            }
            return _sawcut1.Crossing(list, rotated, detail);
        }

        /// <summary>
        /// Пересекается ли просверловка с полигоном
        /// </summary>
        /// <param name="list">Полигон</param>
        /// <param name="rotated">Разворот детали</param>
        /// <returns></returns>
        public bool CrossingDrilling(List<Point2D> list, int rotated, CuttingDetail detail)
        {
            if (_drilling == null)
            {
                return false;
            }
            // Drilling counts when it has holes on the face or on the back; it is skipped only
            // when neither side reports holes.
            if (!_drilling.FaceSide() && !_drilling.BackSide())
            {
                return false;
            }
            return _drilling.Crossing(list, rotated, detail);
        }

        #endregion

        #region coordinates

        /// <summary>
        /// Maps a point of a placed part into ticket coordinates. Steps: turn by the placement
        /// rotation (with allowance through the detail, otherwise within the full length and
        /// width); add the placement position; add the allowances of the sides that end up at the
        /// lower left; then rotate into the ticket. Returns without change when the ticket, the
        /// placement or its detail is null.
        /// </summary>
        public static void TicketTurn(ref Point2D p, bool allowance,
                                DetailBlock.DetailPlacement detailPl, CuttingTicket ticket, int ticketRotated)
        {
            if (ticket == null)
            {
                return;
            }
            if (detailPl == null)
            {
                return;
            }
            CuttingDetail detail = detailPl.Detail;
            if (detail == null)
            {
                return;
            }
            int rotated = detailPl.Rotated;
            if (allowance)
            {
                DetailContour.Turn(ref p, rotated, detail);
            }
            else
            {
                DetailContour.Turn(ref p, rotated, detail.Length.ToMillimeter, detail.Width.ToMillimeter);
            }
            // точка смещения детали на заготовке
            p.X += detailPl.X.ToMillimeter;
            p.Y += detailPl.Y.ToMillimeter;

            // Allowances are added here for both values of allowance. With rotation 0,
            // _leftAllowance 5 and _bottomAllowance 3, a point at (110,60) after placement becomes
            // (115,63). Rotations outside 0 to 3 add nothing.
            if (rotated == 0)
            {
                p.X += detail._leftAllowance;
                p.Y += detail._bottomAllowance;
            }
            if (rotated == 1)
            {
                p.X += detail._topAllowance;
                p.Y += detail._leftAllowance;
            }
            if (rotated == 2)
            {
                p.X += detail._rightAllowance;
                p.Y += detail._topAllowance;
            }
            if (rotated == 3)
            {
                p.X += detail._bottomAllowance;
                p.Y += detail._rightAllowance;
            }

            TicketTurn(ref p, ticket, ticketRotated);
        }

        /// <summary>
        /// Variant that places the part through detail.OffsetX and OffsetY, measured from the
        /// corner chosen by style, instead of the placement position. It adds allowances only when
        /// allowance is true.
        /// </summary>
        public static void TicketTurn(ref Point2D p, bool allowance,
                                DetailBlock.DetailPlacement detailPl, CuttingTicket ticket, int ticketRotated, int style)
        {
            if (ticket == null)
            {
                return;
            }
            if (detailPl == null)
            {
                return;
            }
            CuttingDetail detail = detailPl.Detail;
            if (detail == null)
            {
                return;
            }
            
            int rotated = detailPl.Rotated;
            if (allowance)
            {
                DetailContour.Turn(ref p, rotated, detail);
            }
            else
            {
                DetailContour.Turn(ref p, rotated, detail.Length.ToMillimeter, detail.Width.ToMillimeter);
            }

            // Корректировка координаты в меньшую и большую сторону на размер припуска
            Point2D DetailCorn = new Point2D(detail.OffsetX.ToMillimeter, detail.OffsetY.ToMillimeter);
            double a = DetailCorn.X;
            double b = DetailCorn.Y;
            // Finished size along the ticket axes. For rotation 1 or 3 the part lies turned, so
            // the finished width runs along X and the finished length along Y.
            double xWidth = rotated != 1 && rotated != 3 ?
                            detail.Length.ToMillimeter - detail.LengthAllowance.ToMillimeter :
                            detail.Width.ToMillimeter - detail.WidthAllowance.ToMillimeter;

            double yWidth = rotated != 1 && rotated != 3 ?
                            detail.Width.ToMillimeter - detail.WidthAllowance.ToMillimeter :
                            detail.Length.ToMillimeter - detail.LengthAllowance.ToMillimeter;

            // Effective billet size: the width bounds the Y re-expression and the length bounds
            // the X re-expression.
            double maxWidthPlanksBillet = ticket.Billet.EffectiveDimension.Width.ToMillimeter;
            double maxLengthPlanksBillet = ticket.Billet.EffectiveDimension.Length.ToMillimeter;

            // смещение детали по координатам
            switch (style)
            {
                case 0: // в нижнем левом углу - XplusYplus
                    // Re-expresses the offset from the opposite edge. With an effective billet
                    // width of 2070, OffsetY 100 and a finished Y size of 400, the corner's Y
                    // becomes 2070 − 100 − 400 = 1570.
                    DetailCorn.Y = maxWidthPlanksBillet - b - yWidth;
                    break;
                case 1: // в левый верхний угол - XminusYplus
                    DetailCorn.X = maxLengthPlanksBillet - a - xWidth;
                    DetailCorn.Y = maxWidthPlanksBillet - b - yWidth;
                    break;
                case 2: // в правый нижний угол - XplusYminus
                    break;
                default: // в правый верхний угол - XminusYminus
                    DetailCorn.X = maxLengthPlanksBillet - a - xWidth;
                    break;
            }
            // точка смещения детали на заготовке
            p.X += DetailCorn.X;
            // DetailCorn now holds the part's corner on the billet as seen from the chosen corner;
            // with style 2 it is the raw offset.
            p.Y += DetailCorn.Y;

            // смещение детали, с учетом балансира (припуска)
            if (allowance)
            {
                if (rotated == 0)
                {
                    p.X += detail._leftAllowance;
                    p.Y += detail._bottomAllowance;
                }
                else if (rotated == 1)
                {
                    p.X += detail._topAllowance;
                    p.Y += detail._leftAllowance;
                }
                else if (rotated == 2)
                {
                    p.X += detail._rightAllowance;
                    p.Y += detail._topAllowance;
                }
                else if (rotated == 3)
                {
                    p.X += detail._bottomAllowance;
                    p.Y += detail._rightAllowance;
                }
            }
            TicketTurn(ref p, ticket, ticketRotated);
        }
                        

        /// <summary>
        /// Turns a point inside the billet's effective rectangle by ticketRotated quarter-turns,
        /// then adds the wane of the side that lands on the axes. For a 2800 by 2070 billet,
        /// rotation 2 maps (100,50) to (2700,2020), rotation 1 maps (x,y) to (2070 − y, x), and
        /// rotation 3 maps it to (y, 2800 − x). Other rotation values leave the point unchanged and
        /// add no wane.
        /// </summary>
        public static void TicketTurn(ref Point2D p, CuttingTicket ticket, int ticketRotated)
        {
            double maxWidthPlanksDetail = ticket.Billet.EffectiveDimension.Length.ToMillimeter;
            double maxLengthPlanksDetail = ticket.Billet.EffectiveDimension.Width.ToMillimeter;
            if (ticketRotated == 1 || ticketRotated == 3)
            {
                maxLengthPlanksDetail = maxWidthPlanksDetail;
                maxWidthPlanksDetail = ticket.Billet.EffectiveDimension.Width.ToMillimeter;
            }
            // Holds the original Y, because rotations 1 and 3 overwrite p.Y before the new X is
            // computed from it.
            double buf = p.Y;
            if (ticketRotated == 1)
            {
                p.Y = p.X;
                p.X = maxWidthPlanksDetail - buf;
            }
            else if (ticketRotated == 2)
            {
                p.Y = maxLengthPlanksDetail - buf;
                p.X = maxWidthPlanksDetail - p.X;
            }
            else if (ticketRotated == 3)
            {
                p.Y = maxLengthPlanksDetail - p.X;
                p.X = buf;
            }

            // Wane sides added per rotation: 0 adds left and bottom, 1 top and left, 2 right and
            // top, 3 bottom and right.
            if (ticketRotated == 0)
            {
                p.X += ticket.Billet.Wane.Left.ToMillimeter;
                p.Y += ticket.Billet.Wane.Bottom.ToMillimeter;
            }
            else if (ticketRotated == 1)
            {
                p.X += ticket.Billet.Wane.Top.ToMillimeter;
                p.Y += ticket.Billet.Wane.Left.ToMillimeter;
            }
            else if (ticketRotated == 2)
            {
                p.X += ticket.Billet.Wane.Right.ToMillimeter;
                p.Y += ticket.Billet.Wane.Top.ToMillimeter;
            }
            else if (ticketRotated == 3)
            {
                p.X += ticket.Billet.Wane.Bottom.ToMillimeter;
                p.Y += ticket.Billet.Wane.Right.ToMillimeter;
            }
        }

        /// <summary>
        /// Reflects the point inside the billet according to style before the ticket rotation: 0
        /// flips Y, 1 flips both, 2 keeps the point, and anything else flips X. For a 2800 by 2070
        /// billet and style 1, (100,50) becomes (2700,2020).
        /// </summary>
        public static void TicketTurn(ref Point2D p, CuttingTicket ticket, int ticketRotated, int style)
        {
            double maxWidthPlanksDetail = ticket.Billet.EffectiveDimension.Length.ToMillimeter;
            double maxLengthPlanksDetail = ticket.Billet.EffectiveDimension.Width.ToMillimeter;
            double a = p.X;
            double b = p.Y;
            // смещение детали точки детали по координатам
            switch (style)
            {
                case 0: // в нижнем левом углу - XplusYplus
                    p.Y = maxLengthPlanksDetail - b;
                    break;
                case 1: // в левый верхний угол - XminusYplus
                    p.X = maxWidthPlanksDetail - a;
                    p.Y = maxLengthPlanksDetail - b;
                    break;
                case 2: // в правый нижний угол - XplusYminus
                    break;
                default: // в правый верхний угол - XminusYminus
                    p.X = maxWidthPlanksDetail - a;
                    break;
            }
            TicketTurn(ref p, ticket, ticketRotated);
        }

        /// <summary>
        /// Applies the same corner re-expression as the style overload of TicketTurn to a given
        /// corner point, with no turning and no allowances. Returns without change when the ticket,
        /// the placement or its detail is null.
        /// </summary>
        public static void DetailCorn(ref Point2D detailCorn,
                                DetailBlock.DetailPlacement detailPl, CuttingTicket ticket, int ticketRotated, int style)
        {
            if (ticket == null)
            {
                return;
            }
            if (detailPl == null)
            {
                return;
            }
            CuttingDetail detail = detailPl.Detail;
            if (detail == null)
            {
                return;
            }
            int rotated = detailPl.Rotated;
            double a = detailCorn.X;
            double b = detailCorn.Y;
            double xWidth = rotated != 1 && rotated != 3 ?
                            detail.Length.ToMillimeter - detail.LengthAllowance.ToMillimeter :
                            detail.Width.ToMillimeter - detail.WidthAllowance.ToMillimeter;

            double yWidth = rotated != 1 && rotated != 3 ?
                            detail.Width.ToMillimeter - detail.WidthAllowance.ToMillimeter :
                            detail.Length.ToMillimeter - detail.LengthAllowance.ToMillimeter;

            double maxWidthPlanksBillet = ticket.Billet.EffectiveDimension.Width.ToMillimeter;
            double maxLengthPlanksBillet = ticket.Billet.EffectiveDimension.Length.ToMillimeter;
            // смещение детали по координатам
            switch (style)
            {
                case 0: // в нижнем левом углу - XplusYplus
                    detailCorn.Y = maxWidthPlanksBillet - b - yWidth;
                    break;
                case 1: // в левый верхний угол - XminusYplus
                    detailCorn.X = maxLengthPlanksBillet - a - xWidth;
                    detailCorn.Y = maxWidthPlanksBillet - b - yWidth;
                    break;
                case 2: // в правый нижний угол - XplusYminus
                    break;
                default: // в правый верхний угол - XminusYminus
                    detailCorn.X = maxLengthPlanksBillet - a - xWidth;
                    break;
            }
        }

        /// <summary>
        /// Reflects within an l by w rectangle in millimetres: x becomes l − x and y becomes w − y,
        /// so with l = 600 an X of 100 becomes 500. The result is built in millimetres whatever
        /// unit the input used, and Z is passed on as it is; l and w must be given in millimetres.
        /// </summary>
        public static Point3 MirrorPoint(bool mirrorX, bool mirrorY, double l, double w, Point3 point)
        {
            double x = point._x.ToMillimeter;
            double y = point._y.ToMillimeter;
            if (mirrorX)
            {
                x = l - x;
            }
            if (mirrorY)
            {
                y = w - y;
            }
            return new Point3(new MeasuredValue(x, MeasureSystem.Millimeter), new MeasuredValue(y, MeasureSystem.Millimeter), point._z);
        }

        /// <summary>
        /// Same reflection on plain coordinates, with no unit conversion.
        /// </summary>
        public static Point2D MirrorPoint(bool mirrorX, bool mirrorY, double l, double w, Point2D point)
        {
            double x = point.X;
            double y = point.Y;
            if (mirrorX)
            {
                x = l - x;
            }
            if (mirrorY)
            {
                y = w - y;
            }
            return new Point2D(x, y);
        }
        #endregion

        #region Crossing

        /// <summary>
        /// Пересечение двух отрезков
        /// </summary>
        public static bool CrossingLineLine(Point2D a1, Point2D a2, Point2D b1, Point2D b2)
        {
            // Orientation test: the segments cross properly when each one's ends lie strictly on
            // opposite sides of the other's line. For (0,0) to (2,2) against (0,2) to (2,0), the
            // products are 4 and −4 both ways, so they cross. The four checks after that treat a
            // near-zero product with the point inside the other segment's box as touching, so
            // shared ends and collinear overlaps count as crossing.
            double z1 = ZvectorProduct(a1, a2, b1);
            double z2 = ZvectorProduct(a1, a2, b2);
            double z3 = ZvectorProduct(b1, b2, a1);
            double z4 = ZvectorProduct(b1, b2, a2);
            if (z1 * z2 < 0 && z3 * z4 < 0)
            {
                return true;
            }
            if (Math.Abs(z1) < 1e-9 && OnSegment(a1, a2, b1))
            {
                return true;
            }
            if (Math.Abs(z2) < 1e-9 && OnSegment(a1, a2, b2))
            {
                return true;
            }
            if (Math.Abs(z3) < 1e-9 && OnSegment(b1, b2, a1))
            {
                return true;
            }
            if (Math.Abs(z4) < 1e-9 && OnSegment(b1, b2, a2))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Z component of (a − a0) × (b − a0): positive when b lies to the left of the direction
        /// from a0 to a, negative when to the right, zero when collinear. For a0 (0,0), a (1,0) and
        /// b (0,1) it is 1.
        /// </summary>
        private static double ZvectorProduct(Point2D a0, Point2D a, Point2D b)
        {
            Point2D p1 = new Point2D(a.X - a0.X, a.Y - a0.Y);
            Point2D p2 = new Point2D(b.X - a0.X, b.Y - a0.Y);
            return p1.X * p2.Y - p2.X * p1.Y;
        }

        /// <summary>
        /// Only an inclusive bounding-box test. It means "on the segment" only for a point already
        /// known to be collinear, which CrossingLineLine ensures before calling it.
        /// </summary>
        private static bool OnSegment(Point2D a1, Point2D a2, Point2D p)
        {
            return p.X >= Math.Min(a1.X, a2.X) &&
                    p.X <= Math.Max(a1.X, a2.X) &&
                    p.Y >= Math.Min(a1.Y, a2.Y) &&
                    p.Y <= Math.Max(a1.Y, a2.Y);
        }

        /// <summary>
        /// Пересечение кривой и отрезка
        /// </summary>
        public static bool CrossingCircleLine(Point2D center, double r, Point2D a, Point2D b)
        {
            // Puts a + t(b − a) into the circle equation, giving A t² + B t + C = 0, and reports a
            // hit when a root t lies in [0,1]. A segment entirely inside the circle has both roots
            // outside that range and gives false. For centre (0,0), r = 1 and a segment from
            // (−2,0) to (2,0): A = 16, B = −16, C = 3, discriminant 64, t1 = 0.25, so the result
            // is true.
            double dx = b.X - a.X;      // setup quadratic formula
            double dy = b.Y - a.Y;
            double lsX = a.X - center.X;
            double lsY = a.Y - center.Y;
            double A = dx * dx + dy * dy;
            double B = 2 * (lsX * dx + lsY * dy);
            double C = lsX * lsX + lsY * lsY - r * r;
            double dis = Discriminant(A, B, C);                    // discriminant
            if (dis < 0)                             // no intersection
            {
                return false;
            }
            dis = Math.Sqrt(dis);
            double t1 = (-B - dis) / (2 * A);   // near intersection
            double t2 = (-B + dis) / (2 * A);   // far intersection
            if (t1 >= 0 && t1 <= 1)           // if "near" is on the segment - intersection
            {
                return true;
            }
            if (t2 >= 0 && t2 <= 1)           // if "far" is on the segment - intersection
            {
                return true;
            }
            //не пересекаются
            return false;
        }

        /// <summary>
        /// Нет ли корня на дуге
        /// </summary>
        /// <param name="transformAngle">Изначальный угол для определения трансформации эллипса в окружность</param>
        /// <param name="rx">Большая ось</param>
        /// <param name="ry">Меньшая ось</param>
        /// <param name="root">Корень</param>
        /// <returns>Есть на дуге или нет</returns>
        public static bool RootOnArc(double transformAngle, double rx, double ry, Point2D root)
        {//x^2 / a^2 + y^2 / b^2 = 1
            // Turns the point by minus transformAngle, given in degrees, into the ellipse's own
            // axes, then accepts it when x²/rx² + y²/ry² differs from 1 by no more than
            // Arc.tolerans. The point is taken relative to the ellipse centre. With angle 0, rx 2
            // and ry 1, the point (2,0) gives exactly 1.
            double an = DetailContour.FromGradToRad(transformAngle);
            double x = Math.Cos(an) * root.X + Math.Sin(an) * root.Y;
            double y =  -Math.Sin(an) * root.X + Math.Cos(an) * root.Y;
            if (Math.Abs(x * x / rx / rx + y * y / ry / ry - 1) > Arc.tolerans)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Проверяет лежит ли точка между start и end двигаясь против часовой стрелки
        /// </summary>
        /// <param name="p">Начало координат</param>
        /// <param name="start">Начало дуги</param>
        /// <param name="end">Конец дуги</param>
        /// <param name="root">Проверяемая точка</param>
        /// <returns>Лежит или нет</returns>
        public static bool RootInArc(Point2D p, Point2D start, Point2D end, Point2D root)
        {
            // Start and end are moved into the frame centred on p, while root is used as given and
            // must already be relative to p. By the code, the accepted range is the sweep
            // counterclockwise from end to start, bounds included: start 90° and end 0° accept 0°
            // to 90°; start 0° and end 90° accept 90° through 360° and 0°.
            Point2D s1 = GetNewPoint(p, start);
            Point2D e1 = GetNewPoint(p, end);
            Point2D r1 = new Point2D(root);

            double s = PointAngle(s1);
            double e = PointAngle(e1);
            double r = PointAngle(r1);

            if (s > e)
            {
                if (r <= s && r >= e)
                {
                    return true;
                }
            }
            else
            {   //должен лежать при вращении в обратную сторону
                if (r <= s || r >= e)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Вычисляет угол  поворота для эллипса
        /// </summary>
        public static double CorrectAngleStart(Point2D p, Point2D start, Point2D root)
        {
            // Signed angle from root to start in radians, folded into [−π, π]. A start at 10° and
            // a root at 350° give −340°, which is folded to 20°.
            Point2D s1 = GetNewPoint(p, start);
            Point2D r1 = new Point2D(root);

            double s = PointAngle(s1);
            double r = PointAngle(r1);

            double ret = s - r;

            if (ret < -Math.PI)
            {
                ret += 2 * Math.PI;
            }
            if (ret > Math.PI)
            {
                ret -= 2 * Math.PI;
            }
            return ret;
        }

        /// <summary>
        /// Вычисляет угол  поворота для эллипса
        /// </summary>
        public static double CorrectAngleEnd(Point2D p, Point2D end, Point2D root)
        {
            // Signed angle from end to root, folded into [−π, π] the same way.
            Point2D e1 = GetNewPoint(p, end);
            Point2D r1 = new Point2D(root);

            double e = PointAngle(e1);
            double r = PointAngle(r1);

            double ret = r - e;

            if (ret < -Math.PI)
            {
                ret += 2 * Math.PI;
            }
            if (ret > Math.PI)
            {
                ret -= 2 * Math.PI;
            }
            return ret;
        }

        /// <summary>
        /// Определяет переходим координаты точки в новую СК, с центром c в старой
        /// </summary>
        public static Point2D GetNewPoint(Point2D c, Point2D p)
        {
            return new Point2D(p.X - c.X, p.Y - c.Y);
        }

        /// <summary>
        /// Получает угол для точки - [0..2pi) 
        /// </summary>
        public static double PointAngle(Point2D p)
        {
            // Exact zero Y is handled before Atan2: positive X gives 0 and anything else gives π,
            // including the origin itself. Otherwise Atan2's result is moved into [0, 2π), so
            // (0,−1) gives 3π/2.
            if (p.Y == 0)
            {
                if (p.X > 0)
                {
                    return 0;
                }
                return Math.PI; // p.X < 0
            }
            double a = Math.Atan2(p.Y, p.X);
            for (; a < 0; a += 2 * Math.PI)
            {
            }
            for (; a > 2 * Math.PI; a -= 2 * Math.PI)
            {
            }

            return a;
        }

        /// <summary>
        /// Пересекается ли дуга с отрезком
        /// </summary>
        public static bool CrossingArcLine(Point2D p, double r, Point2D start, Point2D end, Point2D a, Point2D b)
        {

            // Moves the segment into the frame centred on p, so the circle becomes x² + y² = r²
            // and the roots can go straight to RootInArc, which moves start and end itself.
            a.X -= p.X;
            a.Y -= p.Y;
            b.X -= p.X;
            b.Y -= p.Y;

            double minX = Math.Min(a.X, b.X);
            double maxX = Math.Max(a.X, b.X);

            // Horizontal segment: y is fixed, so x = ±√(r² − Y²), and each root must lie within
            // the segment's X range and on the arc. With r = 5 and Y = 3 the roots are 4 and −4.
            if (a.Y == b.Y)
            {
                double Y = a.Y;
                if (r * r < Y * Y)
                {
                    return false;
                }
                double root = Math.Sqrt(r * r - Y * Y);
                if (root >= minX && root <= maxX)
                {
                    Point2D p1 = new Point2D(root, Y);

                    if (RootInArc(p, start, end, p1))
                    {
                        return true;
                    }
                }
                root = -root;
                if (root >= minX && root <= maxX)
                {
                    Point2D p1 = new Point2D(root, Y);
                    if (RootInArc(p, start, end, p1))
                    {
                        return true;
                    }
                }
                return false;
            }
            // Vertical segment, handled the same way on Y. With r = 5 and X = 3 the candidate Y
            // values are 4 and −4.
            if (a.X == b.X)
            {
                double X = a.X;
                if (r * r < X * X)
                {//радиус дуги меньше a - нет пересечения
                    return false;
                }
                double root = Math.Sqrt(r * r - X * X);
                double minY = Math.Min(a.Y, b.Y);
                double maxY = Math.Max(a.Y, b.Y);
                if (root >= minY && root <= maxY)
                {
                    Point2D pp = new Point2D(X, root);
                    if (RootInArc(p, start, end, pp))
                    {
                        return true;
                    }
                }
                root = -root;
                if (root >= minY && root <= maxY)
                {
                    Point2D pp = new Point2D(X, root);
                    if (RootInArc(p, start, end, pp))
                    {
                        return true;
                    }
                }
                return false;
            }

            //y = eX + f = a.X * (a.Y - b.Y) / (a.X - b.X) + f
            //a.Y = a.X * (a.Y - b.Y) / (a.X - b.X) + f
            //f = a.Y - a.X * (a.Y - b.Y) / (a.X - b.X)
            double e = (a.Y - b.Y) / (a.X - b.X);
            // General case: putting the line y = e x + f into the circle gives (1 + e²)x² + 2ef x
            // + f² − r² = 0. Checking the root's X against the segment's X range is enough because
            // the point lies on the line. For ends (0,5) and (5,0) with r = 5: e = −1, f = 5, A =
            // 2, B = −10, C = 0, discriminant 100, roots 5 and 0.
            double f = a.Y - e * a.X;

            double A = 1 + e * e;
            double B = 2 * e * f;
            double C = f * f - r * r;

            double d = Discriminant(A, B, C);
            if (d < 0)
            {
                //корней нет
                return false;
            }
            // A zero discriminant means the line touches the circle at a single point, so only one
            // root is tested.
            if (d == 0)
            {
                double ret = Root(A, B, d, true);
                if (ret >= minX && ret <= maxX)
                {
                    Point2D pres = new Point2D(ret, e * ret + f);
                    if (RootInArc(p, start, end, pres))
                    {
                        return true;
                    }
                }
            }
            else
            {
                double ret = Root(A, B, d, true);
                if (ret >= minX && ret <= maxX)
                {
                    Point2D pres = new Point2D(ret, e * ret + f);
                    if (RootInArc(p, start, end, pres))
                    {
                        return true;
                    }
                }
                ret = Root(A, B, d, false);
                if (ret >= minX && ret <= maxX)
                {
                    Point2D pres = new Point2D(ret, e * ret + f);
                    if (RootInArc(p, start, end, pres))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Пересекаются ли две дуги
        /// </summary>
        public static bool CrossingArcArc(Point2D c2d, double r, Point2D poiStart, Point2D poiEnd,
                                            Point2D c2d1, double r1, Point2D poiStart1, Point2D poiEnd1)
        {
            // Intersects the two full circles and accepts a point only when it lies within both
            // arcs, each tested in its own centre's frame. Circles whose centres are farther apart
            // than r + r1 give false at once.
            double x1 = c2d.X;
            double x2 = c2d1.X;
            double L = x2 - x1;
            double y1 = c2d.Y;
            double y2 = c2d1.Y;
            double H = y2 - y1;
            double d = Math.Sqrt(L * L + H * H);

            if (r + r1 < d)
            {//окружности не пересекаются
                return false;
            }

            if (H == 0)
            {
                if (L == 0)
                {
                    // Same centre and radius means the arcs share a circle, so the answer is
                    // whether the second arc's start or end falls within the first arc's range.
                    // Same centre with different radii gives false.
                    if (r == r1)
                    {//Совпадающие окружности - проверяем концы дуги
                        if (RootInArc(c2d, poiStart, poiEnd, poiStart1) || RootInArc(c2d, poiStart, poiEnd, poiEnd1))
                        {
                            return true;
                        }
                        return false;
                    }
                    return false;
                }
                // Centres on one horizontal line: subtracting the circle equations gives the
                // vertical line x = v, and y = y1 ± √(r² − (v − x1)²). For centres (0,0) and
                // (8,0), both with radius 5: v = 64 / 16 = 4 and add = 9, so the points are (4,3)
                // and (4,−3).
                double v = (r * r - r1 * r1 - x1 * x1 + x2 * x2) / (2 * L);
                double add = (r * r - (v - x1) * (v - x1));
                if (add < 0)
                {
                    return false;
                }
                if (add == 0)
                {
                    double u = y1;
                    Point2D res = new Point2D(v, u);

                    if (RootInArc(c2d, poiStart, poiEnd, GetNewPoint(c2d, res)))
                    {
                        if (RootInArc(c2d1, poiStart1, poiEnd1, GetNewPoint(c2d1, res)))
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    double sq = Math.Sqrt(add);
                    double u = y1 + sq;
                    Point2D res = new Point2D(v, u);

                    if (RootInArc(c2d, poiStart, poiEnd, GetNewPoint(c2d, res)))
                    {
                        if (RootInArc(c2d1, poiStart1, poiEnd1, GetNewPoint(c2d1, res)))
                        {
                            return true;
                        }
                    }

                    u = y1 - sq;
                    res = new Point2D(v, u);

                    if (RootInArc(c2d, poiStart, poiEnd, GetNewPoint(c2d, res)))
                    {
                        if (RootInArc(c2d1, poiStart1, poiEnd1, GetNewPoint(c2d1, res)))
                        {
                            return true;
                        }
                    }
                }

            }
            else
            {
                // Otherwise, subtracting the equations gives the line y = −e x + f with e = L / H,
                // and putting it into the first circle gives A v² + B v + C = 0. For centres (0,0)
                // and (0,8), both with radius 5: e = 0, f = 4, A = 1, B = 0, C = −9, discriminant
                // 36, so the points are (3,4) and (−3,4).
                double e = L / H;
                double f = (r * r - r1 * r1 + x2 * x2 - x1 * x1 + y2 * y2 - y1 * y1) / (2 * (y2 - y1));

                double A = 1 + e * e;
                double B = 2 * (e * (y1 - f) - x1);
                double C = (f - y1) * (f - y1) + x1 * x1 - r * r;

                double d1 = Discriminant(A, B, C);
                if (d1 < 0)
                {
                    return false;
                }
                if (d1 == 0)
                {
                    double v = -B / 2 / A;
                    double u = -v * e + f;

                    Point2D res = new Point2D(v, u);
                    if (RootInArc(c2d, poiStart, poiEnd, GetNewPoint(c2d, res)))
                    {
                        if (RootInArc(c2d1, poiStart1, poiEnd1, GetNewPoint(c2d1, res)))
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    double sq = Math.Sqrt(d1);
                    double v = (-B + sq) / 2 / A;
                    double u = -v * e + f;

                    Point2D res = new Point2D(v, u);
                    if (RootInArc(c2d, poiStart, poiEnd, GetNewPoint(c2d, res)))
                    {
                        if (RootInArc(c2d1, poiStart1, poiEnd1, GetNewPoint(c2d1, res)))
                        {
                            return true;
                        }
                    }

                    v = (-B - sq) / 2 / A;
                    u = -v * e + f;

                    res = new Point2D(v, u);
                    if(RootInArc(c2d, poiStart, poiEnd, GetNewPoint(c2d, res)))
                    {
                        if (RootInArc(c2d1, poiStart1, poiEnd1, GetNewPoint(c2d1, res)))
                        {
                            return true;
                        }
                    }
                }
                    
            }
            return false;
        }

        /// <summary>
        /// Вычисляет дискриминант
        /// </summary>
        /// <param name="a">Коэффициент</param>
        /// <param name="b">Коэффициент</param>
        /// <param name="c">Коэффициент</param>
        /// <returns>Дискриминант</returns>
        public static double Discriminant(double a, double b, double c)
        {
            // b² − 4ac. A negative value means no real root, and zero means one double root.
            return b * b - 4 * a * c;
        }

        /// <summary>
        /// Returns (−b + √D) / 2a when first is true and (−b − √D) / 2a otherwise. D must not be
        /// negative, since Math.Sqrt of a negative number gives NaN.
        /// </summary>
        public static double Root(double a, double b, double D, bool first)
        {
            double root = -b;
            if (first)
            {
                root += Math.Sqrt(D);
            }
            else
            {
                root -= Math.Sqrt(D);
            }
            root /= (2 * a);
            return root;
        }
        #endregion

    }
}
