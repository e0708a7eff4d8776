/*
 * Keeps sheet offcuts as counted sets tied to a parent sheet billet, with free and reserved piece
 * counts, per-user locks on the free pieces, defect rectangles, and swap-based content exchange.
 * Serialization is two-step for both SheetScrapSet and Defect: ReadXml stores only the parent's
 * Guid, and Resolve must run afterwards to look up the parent object (and, for a set, copy its
 * wane); writing needs that parent in place. ScrapUndo snapshots one user's locked count from a
 * scrap and moves pieces between that snapshot and the scrap's Action counter. AssetManager
 * assembles catalogue XML from resource fragments chosen by two grouping settings, registers the
 * resulting catalogues, then registers the built-in entities.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Threading;
using System.Xml;
using System.Xml.XPath;

using CyteRel.PDM;
using CyteRel.Geometry;

using CyteRel.Works.Core;
using CyteRel.Works.Assets;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Communication;
using CyteRel.Works.Core.Measures;

namespace CyteRel.Works.Server
{
    /// <summary>
    /// A set of same-sized offcuts cut from one parent sheet billet, holding the counts, per-user
    /// locks, defects and edit-lock users for that set.
    /// </summary>
    [Guid("8FAC0512-735F-4677-B0D8-989EB3FB23A9")]
    public class SheetScrapSet : ModelObject, ISheetScrap, IModifiable, IExternalReferring, ILocked, IXmlSerializable
    {
        /// <summary>
        /// Set only by ReadXml from the parentBilletID attribute and stays Guid.Empty otherwise;
        /// Resolve turns it into _parentBillet.
        /// </summary>
        private Guid _parentBilletID = Guid.Empty;
        #region members
        /// <summary>
        /// Guid.Empty in either field means that slot is not held by anyone; GetEnabled reads both.
        /// </summary>
        private Guid _lockUser, _modifyUser;
        /// <summary>
        ///  Используетя в центре лазерной резки для блокировки
        /// </summary>
        private bool _lockedForEdit;
        /// <summary>
        /// Constructors that take a parent copy its Wane into _wane once, so a later change to the
        /// parent's wane is not seen here unless Wane is set or Resolve runs again.
        /// </summary>
        public ISheetBillet _parentBillet;
        /// <summary>
        /// Edge margins on four sides; EffectiveDimension subtracts them from _dimension.
        /// </summary>
        protected SheetWane _wane;
        public SquareDimension _dimension;
        public string _comment;
        /// <summary>
        /// The ReservedQuantity setter clamps negatives to zero, while FreeQuantity and AddScrapSet
        /// store whatever they are given.
        /// </summary>
        public int _freeQuantity, _reservedQuantity;
        public Guid _supplyID;
        public DateTime _date;
        public Defects _defects;
        /// <summary>
        /// Counter adjusted by ScrapUndo as pieces are reserved or freed; it is not written to XML.
        /// </summary>
        public int _action;
        /// <summary>
        /// One entry per user with the number of free pieces that user holds; AllLocked sums them.
        /// Can become null through the Lockeds setter, and the lock methods that check for it treat
        /// null as no locks.
        /// </summary>
        public List<LockedByUser> _lockeds;
        #endregion members

        #region ctor

        /// <summary>
        /// Reads parent.Wane straight away, so parent must not be null; the supply starts empty and
        /// the defect and lock lists start empty.
        /// </summary>
        public SheetScrapSet(ISheetBillet parent, Guid id, SquareDimension dimension, string comment,
            int freeQuantity, int reservedQuantity, DateTime date)
            : base(id)
        {
            _parentBillet = parent;
            _wane = parent.Wane;
            _dimension = dimension;
            _comment = comment;
            _freeQuantity = freeQuantity;
            _reservedQuantity = reservedQuantity;
            _supplyID = Guid.Empty;
            _date = date;
            _defects = new Defects();
            _lockeds = new List<LockedByUser>();
            _action = 0;
        }
        /// <summary>
        /// Shorthand for a single new free piece: one free, none reserved, empty comment and the
        /// current local time as the date.
        /// </summary>
        public SheetScrapSet(ISheetBillet parent, Guid id, SquareDimension dimension)
            : base(id)
        {
            _parentBillet = parent;
            _wane = parent.Wane;
            _dimension = dimension;
            _comment = "";
            _freeQuantity = 1;
            _reservedQuantity = 0;
            _supplyID = Guid.Empty;
            _date = DateTime.Now;
            _defects = new Defects();
            _lockeds = new List<LockedByUser>();
            _action = 0;
        }
        /// <summary>
        /// Used before ReadXml: dimension, parent, wane, counts and date keep their defaults until
        /// ReadXml and Resolve fill them, so members that read the parent throw until then.
        /// </summary>
        public SheetScrapSet(Guid id) : base(id)
        {
            _comment = "";
            _supplyID = Guid.Empty;
            _defects = new Defects();
            _lockeds = new List<LockedByUser>();
            _action = 0;
        }
        public Guid LockUser
        {
            set { _lockUser = value; }
            get { return _lockUser; }
        }
        public Guid ModifyUser
        {
            set { _modifyUser = value; }
            get { return _modifyUser; }
        }
        /// <summary>
        /// True only when each of the two slots is either empty or held by this user. Example: lock
        /// held by user A and modify slot empty gives true for A and false for B.
        /// </summary>
        public bool GetEnabled(Guid user)
        {
            return ((_lockUser == Guid.Empty || user == _lockUser) && (_modifyUser == Guid.Empty || user == _modifyUser));
        }
        /// <summary>
        ///  clone constructor
        /// </summary>
        private SheetScrapSet(SheetScrapSet copy)
            : base((ModelObject)copy)
        {
            // Copies values field by field; _action and the lock and modify users are not set
            // here, so the clone's _action starts at 0.
            _dimension = copy._dimension;
            _wane = copy.Wane;
            _comment = copy._comment;
            _parentBillet = copy._parentBillet;
            _freeQuantity = copy._freeQuantity;
            _reservedQuantity = copy._reservedQuantity;
            _supplyID = copy._supplyID;
            _date = copy._date;
            // The defect list is copied into a new list, so adding or removing defects on the
            // clone leaves the source list alone, though both lists hold the same defect objects.
            _defects = new Defects();
            _defects.DefectList = new List<IDefect>(copy._defects.DefectList);
            // Lock entries are rebuilt one by one with the same user and piece count, so changing
            // a count on the clone does not change the source; a null source list stays null.
            _lockeds = null;
            if (copy._lockeds != null)
            {
                _lockeds = new List<LockedByUser>();
                foreach (LockedByUser l in copy._lockeds)
                {
                    LockedByUser c = new LockedByUser(l._user, 0);
                    c._freescraps = l._freescraps;
                    _lockeds.Add(c);
                }
            }
        }

        #endregion ctor
        #region XML

        /// <summary>
        ///  Returns the XML tag corresponding to this object
        /// </summary>
        public static string Node
        {
            // Element name that WriteXml emits and that ReadXml insists on for every element it
            // meets.
            get { return "sheetscrapset"; }
        }
        /// <summary>
        ///  Serializes the derived object
        /// </summary>
        /// <param name="writer">XmlWriter</param>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(Node);
            // Reads _parentBillet.ID, so a set built by ReadXml must be resolved before it is
            // written again; the Guid passes through Substitution.GetGuid on the way out.
            writer.WriteAttributeString("parentBilletID", Substitution.GetGuid(_parentBillet.ID).ToString());
            // Lengths go out in millimeters, matching the Millimeter unit ReadXml builds the
            // dimension with.
            writer.WriteAttributeString("length", _dimension.Length.ToMillimeter.ToString());
            writer.WriteAttributeString("width", _dimension.Width.ToMillimeter.ToString());
            // Only the dimension, comment, counts, supply and date are written; defects, lock
            // entries, Action and the lock users are not part of the element.
            writer.WriteAttributeString("comment", _comment);
            writer.WriteAttributeString("freeQuantity", _freeQuantity.ToString());
            writer.WriteAttributeString("reservedQuantity", _reservedQuantity.ToString());
            writer.WriteAttributeString("supplyID", Substitution.GetGuid(_supplyID).ToString());
            // Stored as raw ticks so the value round-trips exactly; DateTime.Kind is not kept, so
            // ReadXml produces an Unspecified value.
            writer.WriteAttributeString("date", _date.Ticks.ToString());
            writer.WriteEndElement();
        }
        /// <summary>
        ///  Schema is not supported
        /// </summary>
        /// <returns>Xml Schema</returns>
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        ///  Reads the derived object
        /// </summary>
        /// <param name="reader">XmlReader</param>
        public void ReadXml(XmlReader reader)
        {
            // Fixed unit for the length and width read below, pairing with the millimeter values
            // WriteXml emits.
            IMeasureUnit unit = MeasureSystem.Millimeter;
            // The first Read steps onto the first node and its depth becomes the floor; the loop
            // keeps reading until the reader ends or climbs above that depth.
            reader.Read();
            int depth = reader.Depth;
            while (reader.Read() && reader.Depth >= depth)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    // Any element inside the range that is not sheetscrapset aborts the read; if
                    // several matching elements appear, each overwrites the fields and the last
                    // one wins.
                    if (reader.Name != Node) throw new XmlException("Invalid Sheetscrapset declaration in source xml.");

                    // Every attribute is required and a missing one raises XmlException; a
                    // malformed Guid or integer raises the parser's own exception instead.
                    if (!reader.MoveToAttribute("parentBilletID")) throw new XmlException("Sheetscrapset parentBilletID is undefined in source xml.");
                    _parentBilletID = new Guid(reader.Value);

                    if (!reader.MoveToAttribute("length")) throw new XmlException("Sheetscrapset length is undefined in source xml.");
                    string txt = reader.Value;
                    txt = txt.Trim().ToLower();
                    double length = Parser.ParseDouble(txt);

                    if (!reader.MoveToAttribute("width")) throw new XmlException("Sheetscrapset width is undefined in source xml.");
                    txt = reader.Value;
                    txt = txt.Trim().ToLower();
                    double width = Parser.ParseDouble(txt);
                    // Built with the millimeter unit, so length 1200 and width 800 read back as a
                    // 1200 mm by 800 mm dimension.
                    _dimension = new SquareDimension(length, width, unit);

                    if (!reader.MoveToAttribute("comment")) throw new XmlException("Sheetscrapset comment is undefined in source xml.");
                    _comment = reader.Value;

                    if (!reader.MoveToAttribute("freeQuantity")) throw new XmlException("Sheetscrapset freeQuantity is undefined in source xml.");
                    txt = reader.Value;
                    txt = txt.Trim().ToLower();
                    _freeQuantity = Int32.Parse(txt);

                    if (!reader.MoveToAttribute("reservedQuantity")) throw new XmlException("Sheetscrapset reservedQuantity is undefined in source xml.");
                    txt = reader.Value;
                    txt = txt.Trim().ToLower();
                    _reservedQuantity = Int32.Parse(txt);

                    if (!reader.MoveToAttribute("supplyID")) throw new XmlException("Sheetscrapset supplyID is undefined in source xml.");
                    _supplyID = new Guid(reader.Value);

                    if (!reader.MoveToAttribute("date")) throw new XmlException("Sheetscrapset date is undefined in source xml.");
                    txt = reader.Value;
                    txt = txt.Trim().ToLower();
                    Int64 dateVal = Int64.Parse(txt);
                    // Rebuilds the date from the ticks written by WriteXml.
                    _date = new DateTime(dateVal);
                }
            }
        }
        /// <summary>
        ///  Performs internal links restoration after deserialization
        /// </summary>
        /// <param name="resolver">IReferenceResolver</param>
        public void Resolve(IReferenceResolver resolver)
        {
            // Must run after ReadXml: looks up the stored parent ID as a sheet billet, casts it to
            // ISheetBillet, and copies its wane; if the lookup gives null, reading Wane throws.
            GuidPtr ptr = new GuidPtr(_parentBilletID, EntitiesGuid.SheetBilletType);
            IUnique item = resolver.GetObject(ptr);
            _parentBillet = (ISheetBillet)item;
            _wane = _parentBillet.Wane;
        }
        #endregion  XML
        #region Specials   

        /// <summary>
        /// Сравнение по полному набору дефектов.
        /// Учитывает слоты,а так же размеры defects
        /// </summary>     
        /// <returns>true если ошибки совпадают</returns>
        public bool DefectListEquals(List<IDefect> defects)
        {
            // Order-free match: counts must be equal, and each incoming defect must equal some own
            // defect exactly on X, Y, W, H and the Laser flag. Matches are not used up, so own [A,
            // B] against incoming [A, A] returns true.
            if (_defects.DefectList.Count == 0 && defects.Count == 0) return true;
            if (_defects.DefectList.Count != defects.Count) return false;
            for (int i = 0; i < defects.Count; i++)
            {
                IDefect a = defects[i];
                bool found = false;
                for (int j = 0; j < _defects.DefectList.Count; j++)
                {
                    IDefect b = _defects.DefectList[j];
                    if (b.X != a.X || b.Y != a.Y || b.W != a.W || b.H != a.H || b.Laser != a.Laser) continue;
                    found = true;
                    break;
                }
                if (!found) return false;
            }
            return true;
        }
        /// <summary>
        /// Идентичны ли ошибки действительности (без учеты слотов, но с учетом
        /// размеров defects).
        /// </summary>
        /// <returns>true если ошибки совпадают</returns>
        public bool DefectListIdentical(List<ClipRect> rects)
        {
            // Same matching as DefectListEquals but against plain rectangles: own defects with
            // Laser set are never accepted as a match, and coordinates are compared with exact
            // double equality.
            if (_defects.DefectList.Count == 0 && rects.Count == 0) return true;
            if (_defects.DefectList.Count != rects.Count) return false;
            for (int i = 0; i < rects.Count; i++)
            {
                ClipRect a = rects[i];
                bool found = false;
                for (int j = 0; j < _defects.DefectList.Count; j++)
                {
                    IDefect b = _defects.DefectList[j];
                    if (b.X != a.X || b.Y != a.Y || b.W != a.W || b.H != a.H || b.Laser) continue;
                    found = true;
                    break;
                }
                if (!found) return false;
            }
            return true;
        }
        /// <summary>
        /// Reads through to the parent, so it throws while _parentBillet is still null after a bare
        /// construction.
        /// </summary>
        public double MaterialThickness
        {
            get { return _parentBillet.MaterialThickness; }
        }
        /// <summary>
        /// Counts lock entries (users), not locked pieces; the setter discards its value.
        /// </summary>
        public int LockedCounter
        {
            get { return _lockeds.Count; }
            set { }
        }
        #endregion
        #region LockedForEdit
        /// <summary>
        /// Plain flag that is neither serialized nor copied by the clone constructor.
        /// </summary>
        public bool LockedForEdit
        {
            set { _lockedForEdit = value; }
            get { return _lockedForEdit; }
        }
        #endregion LockedForEdit
        #region ILockFreeQuantity Members
        /// <summary>
        /// Setting this changes only this set's margins, not the parent's.
        /// </summary>
        public SheetWane Wane
        {
            get
            {
                return _wane;
            }
            set
            {
                _wane = value;
            }
        }
        public List<LockedByUser> Lockeds
        {
            get
            {
                return _lockeds;
            }
            set
            {
                _lockeds = value;
            }
        }
        /// <summary>
        /// Total pieces locked across all users; 0 when the list is null. Example: entries of 2 and
        /// 1 give 3.
        /// </summary>
        public int AllLocked()
        {
            if (_lockeds == null) return 0;
            int count = 0;
            for (int i = 0; i < _lockeds.Count; i++)
                count += _lockeds[i]._freescraps;
            return count;
        }
        /// <summary>
        /// Gives the user every free piece that no one has locked yet, adding to an existing entry
        /// or creating one. Example: FreeQuantity 5 with another user holding 2 gives a new user 3;
        /// if locks already exceed FreeQuantity, the amount added is negative.
        /// </summary>
        public void LockFreeScraps(Guid user)
        {
            if (_lockeds == null) _lockeds = new List<LockedByUser>();
            for (int i = 0; i < _lockeds.Count; i++)
                if (_lockeds[i]._user == user)
                {
                    _lockeds[i]._freescraps += FreeQuantity - AllLocked();
                    return;
                }
            LockedByUser lbu = new LockedByUser(user, 0);
            lbu._freescraps = FreeQuantity - AllLocked();
            _lockeds.Add(lbu);
        }
        /// <summary>
        /// Drops the first entry for the user, which releases all that user's pieces at once;
        /// LockFreeScraps keeps one entry per user, so one removal is enough.
        /// </summary>
        public void UnLockFreeScraps(Guid user)
        {
            if (_lockeds == null) return;
            for (int i = 0; i < _lockeds.Count; i++)
                if (_lockeds[i]._user == user)
                {
                    _lockeds.RemoveAt(i);
                    return;
                }
        }
        /// <summary>
        /// Subtracts the action from the user's locked count without clamping, so a negative action
        /// returns pieces; does nothing for a user without an entry.
        /// </summary>
        public void ChangeFreeScraps(Guid user, int action)
        {
            if (_lockeds == null) return;
            for (int i = 0; i < _lockeds.Count; i++)
                if (_lockeds[i]._user == user)
                {
                    _lockeds[i]._freescraps -= action;
                    return;
                }
        }
        /// <summary>
        /// 0 both for a user with no entry and for a null list.
        /// </summary>
        public int GetFreeQuantity(Guid user)
        {
            if (_lockeds == null) return 0;
            for (int i = 0; i < _lockeds.Count; i++)
                if (_lockeds[i]._user == user)
                    return _lockeds[i]._freescraps;
            return 0;
        }
        /// <summary>
        /// Free pieces still unlocked by anyone. Example: 5 free with locks of 2 and 1 gives 2.
        /// </summary>
        public int GetRealFreeQuantity()
        {
            int fq = _freeQuantity;
            for (int i = 0; i < _lockeds.Count; i++)
                fq -= _lockeds[i]._freescraps;
            return fq;
        }
        #endregion
        #region ILockedDefectsScrap Members

        /// <summary>
        /// Returns the live list, so callers edit the set's defects directly; a null assignment is
        /// ignored and the old list kept.
        /// </summary>
        public List<IDefect> DefectList
        {
            get { return _defects.DefectList; }
            set { if (value != null) _defects.DefectList = value; }
        }

        #endregion
        #region IModifiable Members

        /// <summary>
        /// Exchanges the content fields with the other set, so both objects change; the ID, parent
        /// billet, Action and lock users stay where they are. Throws InvalidCastException if other
        /// is not a SheetScrapSet.
        /// </summary>
        public virtual void ReplaceContent(IModifiable other)
        {
            SheetScrapSet o = (SheetScrapSet)other;
            Swap.swap(ref o._wane, ref _wane);
            Swap.swap(ref o._dimension, ref _dimension);
            Swap.swap(ref o._freeQuantity, ref _freeQuantity);
            Swap.swap(ref o._reservedQuantity, ref _reservedQuantity);
            Swap.swap(ref o._comment, ref _comment);
            Swap.swap(ref o._supplyID, ref _supplyID);
            Swap.swap(ref o._date, ref _date);
            Swap.swap(ref o._defects, ref _defects);
             Swap.swap(ref o._lockeds, ref _lockeds);
        }
        /// <summary>
        ///  Copies object with overrided IModifiable attributes
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {            
            // Goes through the private copy constructor, so the clone gets its own defect list and
            // rebuilt lock entries.
            return new SheetScrapSet(this);
        }
        /// <summary>
        /// В стоквых программах используется метод Equals
        /// для оценки объекта перед добавлением его либо в DrawingList 
        /// либо в ScrapList.
        /// Поэтому сравниваем только PhysicalParameters
        /// Очень рекомендуется!!!
        /// </summary>
        public bool Equals(IBillet billet)
        {
            // Non-sets and null give false and the same instance gives true; otherwise dimension,
            // the wane check, the same parent instance and both counts must all agree.
            if (Object.ReferenceEquals(billet, null) || (!(billet is SheetScrapSet))) return false;
            if (ReferenceEquals(this, billet)) return true;
            SheetScrapSet scrap = (SheetScrapSet)billet;
            return (_dimension == scrap._dimension && Wane.Equals(scrap) && ReferenceEquals(_parentBillet,
                scrap._parentBillet) && _reservedQuantity == scrap._reservedQuantity && _freeQuantity == scrap._freeQuantity);
        }
        /// <summary>
        /// Сравнение IModifiable объектов выполняется через object.Equals.
        /// </summary>
        /// <param name="other">другой объект</param>
        /// <returns>результат сравнения</returns>
        public bool Equals(IModifiable other)
        {
            // The cast to object sends the call to the object overload, so this overload does not
            // call itself.
            return Equals((object)other);
        }
        /// <summary>
        /// Same checks as Equals(IBillet) without the free and reserved counts, so sets that differ
        /// only in how many pieces they hold count as similar.
        /// </summary>
        public bool Similar(IBillet billet)
        {
            if (Object.ReferenceEquals(billet, null) || (!(billet is SheetScrapSet))) return false;
            if (ReferenceEquals(this, billet)) return true;
            SheetScrapSet scrap = (SheetScrapSet)billet;
            return (_dimension == scrap._dimension && Wane.Equals(scrap) && ReferenceEquals(_parentBillet, scrap._parentBillet));
        }
        /// <summary>
        /// Adds only the counts: 2 free and 1 reserved plus 3 free and 0 reserved give 5 free and 1
        /// reserved; the added set's defects and locks are not merged and it is left unchanged.
        /// </summary>
        public void AddScrapSet(SheetScrapSet add)
        {
            _reservedQuantity += add._reservedQuantity;
            _freeQuantity += add._freeQuantity;
        }
        #endregion

        #region ISheetScrap Members
        /// <summary>
        ///  Dimensions of a sheet
        /// </summary>
        public SquareDimension Dimension
        {
            // The new size changes EffectiveDimension as well.
            set { _dimension = value; }
            get { return _dimension; }
        }
        public bool IsScrap { get { return true; } }
        /// <summary>
        ///  Scrap comment
        /// </summary>
        public string Comment
        {
            set { _comment = value; }
            get { return _comment; }
        }
        /// <summary>
        ///  freely available scraps in this set
        /// </summary>
        public int FreeQuantity
        {
            set { _freeQuantity = value; }
            get { return _freeQuantity; }
        }
        /// <summary>
        ///  reserved scraps in this set
        /// </summary>
        public int ReservedQuantity
        {
            set
            {
                // Negative values are stored as zero, so setting -3 leaves 0 reserved.
                if (value < 0) value = 0;
                _reservedQuantity = value;
            }
            get { return _reservedQuantity; }
        }
        /// <summary>
        ///  Параметр, необходимый для Undo/Redo.
        /// </summary>
        public int Action
        {
            set { _action = value; }
            get { return _action; }
        }
        /// <summary>
        ///  Supply in which this sheet was scrapped
        /// </summary>
        public Guid SupplyID
        {
            // Set only by constructors, ReadXml or ReplaceContent; there is no setter.
            get { return _supplyID; }
        }
        /// <summary>
        ///  Data of scrapping
        /// </summary>
        public DateTime Date
        {
            get { return _date; }
        }
        /// <summary>
        ///  Effective size of the scraps by this billet
        /// </summary>
        public SquareDimension EffectiveDimension
        {
            get
            {
                // Subtracts the side margins from the length and the top and bottom margins from
                // the width. Example: 1000 by 500 with margins 10, 10, 5 and 5 gives 980 by 490.
                var length = (_dimension.Length) - (_wane.Right + _wane.Left);
                var width = (_dimension.Width) - (_wane.Top + _wane.Bottom);
                return new SquareDimension(length, width);
            }
        }
        /// <summary>
        ///  Dimensionless
        /// </summary>
        public MeasuredValue Weight
        {
            // A new default MeasuredValue on every call; no weight is worked out.
            get { return new MeasuredValue(); }
        }

        public ISheetBillet Billet
        {
            get { return _parentBillet; }
        }
        #endregion ISheetScrap Members
        #region IReferring Members
        /// <summary>
        ///  Returns all calatogues referred by this
        /// </summary>
        /// <param name="links">Links to calatogues</param>
        public void GetReferredItems(List<Link> links)
        {
            // The parent billet is the one item this set refers to.
            links.Add(new Link(_parentBillet, false));
        }
        /// <summary>
        ///  Does nothing
        /// </summary>
        /// <param name="item">Link to calatogues</param>
        public void OnLink(IUnique item)
        {
        }
        /// <summary>
        ///  Does nothing
        /// </summary>
        /// <param name="item">Link to calatogues</param>
        public void OnUnLink(IUnique item)
        {
        }
        /// <summary>
        ///  Does nothing
        /// </summary>
        /// <param name="resolver">IReferenceResolver</param>
        public void ResolveReferences(IReferenceResolver resolver)
        {
        }
        #endregion IReferring Members

        #region related to SheetBillet

        /// <summary>
        ///  Returns material by parent billet
        /// </summary>
        /// <returns></returns>
        public ISheetMaterial Material
        {
            // The setter writes to the parent billet, so every set sharing that billet instance
            // sees the new material.
            get { return _parentBillet.Material; }
            set { _parentBillet.Material = value; }
        }
        /// <summary>
        /// Returns Billet sets by parent billet
        /// </summary>
        public List<ISheetBillet> Billets
        {
            // Passed straight through from the parent billet.
            get { return _parentBillet.Billets; }
        }
        #endregion  related to SheetBillet

    }
    // laser holes - element of sheet
    [Guid("F650376C-D4F4-4c66-8ED4-4868E005F485")]
    public class LaserHole : Defect
    {
        #region ctor
        /// <summary>
        /// Same data as a plain Defect; only the Laser override differs, which lets
        /// DefectListEquals tell the two apart and makes DefectListIdentical skip it.
        /// </summary>
        public LaserHole(Guid id, ISheetScrap parent, double x, double y, double w, double h)
            : base(id, parent, x, y, w, h) { }
        #endregion ctor
        #region IDefect Members

        /// <summary>
        ///  All laser holes are marked as laser
        /// </summary>

        public override bool Laser
        {
            get { return true; }
        }
        #endregion IDefect Members
    }

    // holes - element of sheets
    [Guid("FD766283-A8C3-4762-A517-4CAE00ACE733")]
    public class Defect : ModelObject, IDefect, IModifiable, ILocked, IXmlSerializable
    {
        /// <summary>
        /// Position and size of the defect; X, Y, W, H and Rect all read from it.
        /// </summary>
        public ClipRect _rect;
        public ISheetScrap _parent;
        /// <summary>
        /// Kept apart from _parent so ReadXml can store the ID before Resolve finds the scrap.
        /// </summary>
        public Guid _parentID = Guid.Empty;

        private Guid _lockUser, _modifyUser;

        #region ctor
        /// <summary>
        /// Gets a fresh random ID, no parent and a zero rectangle.
        /// </summary>
        public Defect()
            : base(Guid.NewGuid())
        {
            _parent = null;
            _parentID = Guid.Empty;
            _rect.X = _rect.Y = 0.0;
            _rect.W = _rect.H = 0.0;
        }
        /// <summary>
        /// Leaves _parentID at its Guid.Empty initializer.
        /// </summary>
        public Defect(Guid id)
            : base(id)
        {
            _parent = null;
            _rect.X = _rect.Y = 0.0;
            _rect.W = _rect.H = 0.0;
        }

        /// <summary>
        /// Reads parent.ID, so parent must not be null.
        /// </summary>
        public Defect(Guid id, ISheetScrap parent, double x, double y, double w, double h)
            : base(id)
        {
            _parent = parent;
            _parentID = _parent.ID;
            _rect.X = x;
            _rect.Y = y;
            _rect.W = w;
            _rect.H = h;
        }
        /// <summary>
        /// Keeps the same ID and parent reference; the lock and modify users are not copied.
        /// </summary>
        public Defect(Defect other)
            : base(other.ID)
        {
            _parent = other._parent;
            _parentID = other._parentID;
            _rect.X = other._rect.X;
            _rect.Y = other._rect.Y;
            _rect.W = other._rect.W;
            _rect.H = other._rect.H;
        }

        public Guid LockUser
        {
            set { _lockUser = value; }
            get { return _lockUser; }
        }
        public Guid ModifyUser
        {
            set { _modifyUser = value; }
            get { return _modifyUser; }
        }
        public bool GetEnabled(Guid user)
        {
            // True only when each slot is empty or held by this user, the same rule as
            // SheetScrapSet.GetEnabled.
            return ((_lockUser == Guid.Empty || user == _lockUser) && (_modifyUser == Guid.Empty || user == _modifyUser));
        }
        #endregion ctor
        #region IXmlSerializable Members


        public static string Node
        {
            get { return "defect"; }
        }
        /// <summary>
        /// Writes the object into source XML
        /// </summary>
        /// <param name="writer">XmlWriter</param>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(Node);
            // Reads _parent.ID, so a defect built by ReadXml must be resolved before it is
            // written; a LaserHole is written the same way and its laser flag is not stored.
            writer.WriteAttributeString("parentScrapID", Substitution.GetGuid(_parent.ID).ToString());
            writer.WriteAttributeString("x", _rect.X.ToString());
            writer.WriteAttributeString("y", _rect.Y.ToString());
            writer.WriteAttributeString("width", _rect.W.ToString());
            writer.WriteAttributeString("height", _rect.H.ToString());
            writer.WriteEndElement();

        }
        /// <summary>
        /// Schema is not supported
        /// </summary>
        /// <returns>Xml Schema</returns>
            public System.Xml.Schema.XmlSchema GetSchema()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// Reads the object from source XML
        /// </summary>
        /// <param name="reader">XmlReader</param>
        public void ReadXml(XmlReader reader)
        {
            IMeasureUnit unit = MeasureSystem.Millimeter;
            // Same depth-bounded loop as SheetScrapSet.ReadXml: every element inside must be a
            // defect, every attribute is required, and the last element read wins.
            reader.Read();
            int depth = reader.Depth;
            while (reader.Read() && reader.Depth >= depth)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name != Node) throw new XmlException("Invalid defect declaration in source xml.");

                    if (!reader.MoveToAttribute("parentScrapID")) throw new XmlException("Defect parentScrapID is undefined in source xml.");
                    _parentID = new Guid(reader.Value);

                    if (!reader.MoveToAttribute("x")) throw new XmlException("Defect x is undefined in source xml.");
                    string txt = reader.Value;
                    txt = txt.Trim().ToLower();
                    _rect.X = Parser.ParseDouble(txt);

                    if (!reader.MoveToAttribute("y")) throw new XmlException("Defect y is undefined in source xml.");
                    txt = reader.Value;
                    txt = txt.Trim().ToLower();
                    _rect.Y=Parser.ParseDouble(txt);

                    if (!reader.MoveToAttribute("width")) throw new XmlException("Defect width is undefined in source xml.");
                    txt = reader.Value;
                    txt = txt.Trim().ToLower();
                    _rect.W = Parser.ParseDouble(txt);

                    if (!reader.MoveToAttribute("height")) throw new XmlException("Defect height is undefined in source xml.");
                    txt = reader.Value;
                    txt = txt.Trim().ToLower();
                    _rect.H = Parser.ParseDouble(txt);
                }
            }
        }
        /// <summary>
        /// Restores reference links after deserialization.
        /// </summary>
        /// <param name="resolver">IReferenceResolver</param>
        public void Resolve(IReferenceResolver resolver)
        {
            // Looks up the stored parent ID as a sheet scrap and casts it to ISheetScrap; must run
            // after ReadXml for _parent to be set.
            GuidPtr ptr = new GuidPtr(_parentID, EntitiesGuid.SheetScrapType);
            IUnique item = resolver.GetObject(ptr);
            _parent = (ISheetScrap)item;
        }
        #endregion IXmlSerializable Members
        #region Specials

        /// <summary>
        /// Reflects the value from construction or ReadXml; ReplaceContent does not swap it.
        /// </summary>
        public Guid ParentID
        {
            get { return _parentID; }
        }
        #endregion Specials

        #region IDefect Members

        public double X
        {
            get { return _rect.X; }
        }

        public double Y
        {
            get { return _rect.Y; }
        }

        public double W
        {
            get { return _rect.W; }
        }

        public double H
        {
            get { return _rect.H; }
        }
        public ClipRect Rect
        {
            get { return _rect; }
        }
        /// <summary>
        /// Plain defects report false; LaserHole overrides this to true.
        /// </summary>
        public virtual bool Laser
        {
            get { return false; }
        }
        #endregion IDefect Members
        #region IModifiable Members

        public virtual void ReplaceContent(IModifiable other)
        {
            Defect o = (Defect)other;
            // Only the rectangle and the parent reference move between the two objects; IDs and
            // _parentID stay put.
            Swap.swap(ref o._rect, ref _rect);
            Swap.swap(ref o._parent, ref _parent);
        }
        /// <summary>
        /// At compare of not completely identical IModifiable objects not supported.
        /// Always is returned false
        /// </summary>
        /// <param name="other">Other object</param>
        /// <returns>Result of comparison</returns>
        public bool Equals(IModifiable other)
        {
            return false;
        }
        /// <summary>
        /// Copies object with overrided IModifiable attributes
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // The copy keeps this defect's ID through the copy constructor.
            return new Defect(this);
        }
        #endregion
    }
    /// <summary>
    /// Thin wrapper over a defect list that skips duplicates on AddDefect, judged by the list's
    /// Contains equality; assigning DefectList bypasses that check.
    /// </summary>
    public class Defects
    {
        private List<IDefect> _defects;
        public Defects()
        {
            _defects = new List<IDefect>();
        }
        public Defects(IDefect defect)
        {
            _defects = new List<IDefect>();
            AddDefect(defect);
        }
        public void AddDefect(IDefect defect)
        {
            if (!_defects.Contains(defect)) _defects.Add(defect);
        }
        /// <summary>
        /// Replaces the list rather than emptying it, so a list handed out earlier through
        /// DefectList keeps its items.
        /// </summary>
        public void Clear()
        {
            _defects = new List<IDefect>();
        }
        public List<IDefect> DefectList
        {
            get { return _defects; }
            // A null assignment is ignored and the current list kept.
            set { if (value != null) _defects = value; }
        }
    }

    /// <summary>
    /// Tracks one user's locked pieces of one scrap during reservation: the count starts from the
    /// scrap's per-user lock, and each reserve or free moves pieces between that count and the
    /// scrap's Action.
    /// </summary>
    public class ScrapUndo : IScrapUndo
    {
        #region variables

        private Guid _user;
        private ISheetScrap _scrap;
        /// <summary>
        ///  Context data 
        /// </summary>
        protected readonly IUserContext _context;
        /// <summary>
        ///  Количество свободных отходов, в окрестности поиска одинаковых,
        ///  (с учетом уже зарезервированных в моем списке).
        /// </summary>
        private int _free;
        /// <summary>
        /// Starts true in the constructor; only the Used setter changes it.
        /// </summary>
        private bool _used;
        #endregion variables

        #region IScrapUndo Members

        /// <summary>
        /// Setting Action to 0 here resets the scrap's own Action counter, so each new undo record
        /// starts that counter from zero.
        /// </summary>
        public ScrapUndo(ISheetScrap scrap, Guid user)
        {
            _scrap = scrap;
            Action = 0;
            _used=true;
            _user = user;
            // Snapshot of the pieces this user has locked on the scrap; later lock changes on the
            // scrap are not seen.
            _free = _scrap.GetFreeQuantity(user);
        }
        /// <summary>
        ///  Получить или установить Action отхода для undo структуры.
        /// </summary>
        public int Action
        {
            // Reads and writes go through to the scrap; with no scrap the getter gives 0 and the
            // setter does nothing.
            get
            {
                if (_scrap == null) return 0;
                return _scrap.Action;
            }
            set
            {
                if (_scrap != null)
                    _scrap.Action = value;
            }
        }
        /// <summary>
        ///  Отход
        /// </summary>
        public ISheetScrap Scrap
        {
            get { return _scrap; }
        }
        /// <summary>
        ///  Остаток используется ?
        /// </summary>
        public bool Used
        {
            get { return _used; }
            set { _used = value; }
        }
        /// <summary>
        /// Empty body: calling it changes nothing.
        /// </summary>
        public void Undo()
        {
        }
        /// <summary>
        /// Write-only; a request above the remaining count is cut to it. Example: 3 left and 5
        /// requested reserves 3, leaving 0 and raising Action by 3.
        /// </summary>
        public int ReserveScraps
        {
            set
            {
                if (value > _free) value = _free;
                _free -= value;
                Action += value;
            }
        }
        /// <summary>
        /// The setter adds the value back rather than assigning it, with no upper bound. Example: 0
        /// left and FreeScraps = 2 leaves 2 and lowers Action by 2.
        /// </summary>
        public int FreeScraps
        {
            get { return _free; }
            set
            {
                _free += value;
                Action -= value;
            }
        }
        #endregion IScrapUndo Members
    }

    /// <summary>
    /// Registrar that builds the item catalogues from resource XML, registers the built-in machine
    /// and material entities, and serves localized names to those catalogues.
    /// </summary>
    class AssetManager : Registrar, INameResolver
    {
        /// <summary>
        /// Static, so every AssetManager shares this one workplace; OnLoaded resolves its
        /// references and CreateDefault registers it.
        /// </summary>
        static Workplace _wp = new Workplace("builtin", new Guid("384AC725-D4D1-4cc2-B19A-68939AE81441"));
        
        internal AssetManager(Storage storage)
            : base(storage)
        {
        }

        /// <summary>
        /// Catalogues are created before the entities are registered, and the default workplace is
        /// registered last.
        /// </summary>
        protected override void CreateDefault()
        {
            CreateCatalogue();
            base.RegisterEntity(AssetMachine.Instanse);
            base.RegisterEntity(SawMachineType.Instanse);
            base.RegisterEntity(EdgeCoveringMachineType.Instanse);
            base.RegisterEntity(AssetMaterials.Instanse);
            base.RegisterEntity(SheetMaterialType.Instanse);
            base.RegisterEntity(ShapeMaterialType.Instanse);
            base.RegisterEntity(DefaultWorkplace);
        }

        private void CreateCatalogue()
        {
            // Joins the fragments in a fixed order: start, sheet group, shape group, middle,
            // billets, edges, end. Sheet settings 0, 1 and 2 each pick their own fragment and any
            // higher value the last; shape settings run 0 to 3 the same way. Example: sheet 1 and
            // shape 5 pick SheetGroup0, ShapeGroup3, BilletsGroup0 and EdgesGroup3.
            String source = Properties.Resources.cataloguesStart;
            uint sheetGrouping = Properties.ServerSettings.Default.SheetSeparation,
                    shapeGrouping = Properties.ServerSettings.Default.ShapeSeparation;
            if (sheetGrouping == 0) source += Properties.Resources.SheetNoGroup;
            else if (sheetGrouping == 1) source += Properties.Resources.SheetGroup0;
            else if (sheetGrouping == 2) source += Properties.Resources.SheetGroup1;
            else source += Properties.Resources.SheetGroup2;

            if (shapeGrouping == 0) source += Properties.Resources.ShapeNoGroup;
            else if (shapeGrouping == 1) source += Properties.Resources.ShapeGroup0;
            else if (shapeGrouping == 2) source += Properties.Resources.ShapeGroup1;
            else if (shapeGrouping == 3) source += Properties.Resources.ShapeGroup2;
            else source += Properties.Resources.ShapeGroup3;

            source += Properties.Resources.cataloguesMiddle;

            if (sheetGrouping == 0) source += Properties.Resources.BilletsNoGroup;
            else if (sheetGrouping == 1) source += Properties.Resources.BilletsGroup0;
            else if (sheetGrouping == 2) source += Properties.Resources.BilletsGroup1;
            else source += Properties.Resources.BilletsGroup2;
            if (shapeGrouping == 0) source += Properties.Resources.EdgesNoGroup;
            else if (shapeGrouping == 1) source += Properties.Resources.EdgesGroup0;
            else if (shapeGrouping == 2) source += Properties.Resources.EdgesGroup1;
            else if (shapeGrouping == 3) source += Properties.Resources.EdgesGroup2;
            else source += Properties.Resources.EdgesGroup3;

            source += Properties.Resources.cataloguesEnd;

            XPathDocument xpathDocument;
            using (System.IO.TextReader reader = new System.IO.StringReader(source))
            {
                // XPathDocument reads the whole text in its constructor, so the reader can be
                // disposed straight after.
                xpathDocument = new XPathDocument(reader);
            }
            Core.Catalogue.CatalogueSchema schema = new Core.Catalogue.CatalogueSchema(xpathDocument);
            // инициализация каталога
            while (true)
            {
                try
                {
                    // The loop ends when the schema returns null; each catalogue gets this manager
                    // as its name resolver, so its names come from GetLocaleName below.
                    Core.Catalogue.IItemCatalogue cat = schema.GetNextCatalogue();
                    if (cat == null) break;//выход из while
                    cat.DefaultNameResolver = this;
                    base.AddItemCatalogue(cat);
                }
                catch (ErrorException err)
                {
                    // A failing catalogue is logged and skipped and the loop moves on to the next
                    // one.
                    base.LogError("Error during catalogue creation.", err);
                }
            }
        }

        /// <summary>
        /// Удаляет документы, выданные процессу export, и задачи центров из хранилища
        /// </summary>
        public void ClearTasks(IExternalModule module)
        {
            ((Data.FileStorage)_storage).ClearTasks();
            // Depends on BindToDocumentsServer having set _documentStorage beforehand; the storage
            // given to the constructor must be a FileStorage or the cast above throws.
            _documentStorage.DeleteModuleDocuments(module);
             
        }

        public void BindToDocumentsServer(IDocumentStorage srv)
        {
            // Must be called before ClearTasks.
            _documentStorage = srv;
        }

        protected override void OnLoaded()
        {
            base.OnLoaded();
            // Runs after the base load so the shared workplace can resolve its references against
            // the loaded entities.
            _wp.ResolveReference(this);
        }
        public static Workplace DefaultWorkplace { get { return _wp; } }

        #region INameResolver
        string INameResolver.GetLocaleName(string refName)
        {
            // Looked up with the current UI culture; ResourceManager gives null for a name it does
            // not have.
            return Properties.Strings.ResourceManager.GetString(refName);
        }
        string INameResolver.CurrentLocale
        {
            // Two-letter language code of the calling thread's UI culture, such as en for an
            // English culture.
            get { return System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName; }
        }

        #endregion
    }

}
