/*
 * Sorts report rows by one column for display. ItemSorter.sort first calls createSortItem on every
 * row, which fills that row's _sortItem array with one typed key per column. It then passes itself
 * to Array.Sort as the IComparer. Compare takes the two keys at _sortColumn, delegates to
 * SortItem.compareTo, and applies the sort direction. Each key class wraps one value and casts the
 * other operand to its own type, so every row must hold the same key type in the sorted column.
 * ScrapItem builds both its display cells and its keys from an ISheetScrap, asking
 * Program.Communicator for the free quantity.
 */
using System.Collections;
using System.Collections.Generic;
using ScrapObserver = CyteRel.bCUT.Controls.ScrapView.ScrapObserver;
using CyteRel.bCUT.Properties;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing;
using System;

namespace CyteRel.bCUT.Comparer
{
    /// <summary>
    /// Основной класс сортируемого объекта
    /// </summary>
    public class BoolItem : SortItem
    {
        private bool _value;

        public BoolItem(bool newValue)
        {
            _value = newValue;
        }

        #region Overrides of SortItem

        /// <summary>
        /// Метод, сравнивающий текущий объект Item с другим объектом.
        /// </summary>
        /// <returns></returns>
        public override int compareTo(SortItem si)
        {
            // Throws InvalidCastException unless si is a BoolItem, so both rows must hold a
            // BoolItem in this column.
            var boolItem = (BoolItem) si;

            // false orders before true: true against false returns 1, false against true returns
            // -1.
            if (_value && !boolItem._value)
                return 1;

            if (!_value && boolItem._value)
                return -1;
            
            return 0;
        }

        #endregion
    }

    /// <summary>
    /// Основной класс сортируемого объекта
    /// </summary>
    public class DoubleItem : SortItem
    {
        private double _value;

        public DoubleItem(double newValue)
        {
            _value = newValue;
        }

        #region Overrides of SortItem

        /// <summary>
        /// Метод, сравнивающий текущий объект Item с другим объектом.
        /// </summary>
        /// <returns></returns>
        public override int compareTo(SortItem si)
        {
            var doubleItem = (DoubleItem) si;

            // Any comparison with NaN is false both ways, so a NaN value compares equal (0) to
            // every other value.
            if (_value > doubleItem._value)
                return 1;

            if (_value < doubleItem._value)
                return -1;
            
            return 0;
        }

        #endregion
    }


    /// <summary>
    /// Целочисленная сущность объекта
    /// </summary>
    public class IntItem : SortItem
    {
        private int _value;

        public IntItem(int newValue)
        {
            _value = newValue;
        }

        #region Overrides of SortItem

        /// <summary>
        /// Метод, сравнивающий текущий объект Item с другим объектом.
        /// </summary>
        /// <param name="si"></param>
        /// <returns></returns>
        public override int compareTo(SortItem si)
        {
            var intItem = (IntItem) si;

            // Comparing instead of subtracting keeps the result at -1, 0 or 1 and cannot overflow,
            // e.g. int.MinValue against 1 gives -1.
            if (_value > intItem._value)
                return 1;

            if (_value < intItem._value)
                return -1;

            return 0;
        }

        #endregion
    }

    /// <summary>
    /// Класс сортировщик
    /// </summary>
    public class ItemSorter : IComparer
    {
        /// <summary>
        /// Compare only tests for SORT_BY_INCREASE; any other value, SORT_BY_NONE included,
        /// reverses the order.
        /// </summary>
        public const int SORT_BY_NONE = 0;
        public const int SORT_BY_INCREASE = 1;
        public const int SORT_BY_DECREASE = 2;

        private ReportItem[] _items;
        /// <summary>
        /// Index into each row's _sortItem array; the constructor always overwrites this default.
        /// </summary>
        private int _sortColumn = -1;
        /// <summary>
        /// Set by sort just before Array.Sort, which reads it through Compare.
        /// </summary>
        private int _sortDir;

        /// <summary>
        /// Конструктор сортировщика
        /// </summary>
        /// <param name="items">цепочка сортируемых объектов</param>
        /// <param name="sortColumn">индекс колонки сортировки</param>
        public ItemSorter(ReportItem[] items, int sortColumn)
        {
            // Only the reference is kept, so sort reorders the caller's own array in place.
            _items = items;
            _sortColumn = sortColumn;
        }

        public virtual void sort(int dir)
        {
            // On null or empty input it returns early and leaves _sortDir unchanged.
            if (_items == null || _items.Length == 0)
                return;

            _sortDir = dir;

            // Keys are rebuilt on every call, so they reflect the current scrap data, including
            // the free quantity.
            for (int i = 0; i < _items.Length; i++)
                _items[i].createSortItem();

            // Array.Sort is not stable, so rows whose keys compare equal may change their relative
            // order.
            Array.Sort(_items, this);
        }


        #region Implementation of IComparer

        /// <summary>
        /// Метод сравнивающий два объекта
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public virtual int Compare(object x, object y)
        {
            // Every element in the array must be a ReportItem.
            var rx = (ReportItem) x;
            var ry = (ReportItem) y;

            // _sortColumn must be within the row's _sortItem array; for ScrapItem that is 0 to 5.
            var si1 = rx._sortItem[_sortColumn];
            var si2 = ry._sortItem[_sortColumn];

            // Null keys return before the direction is applied, so they come first in both
            // increasing and decreasing order.
            if (si1 == null && si2 == null)
                return 0;
            if (si1 == null)
                return -1;
            if (si2 == null)
                return 1;

            var result = si1.compareTo(si2);

            if (result != 0)
            {
                // Example: compareTo returns 1 and the direction is SORT_BY_DECREASE, so -1 is
                // returned and the rows swap order.
                if (_sortDir == SORT_BY_INCREASE)
                    return result;
                return -1*result;
            }
            return 0;
        }

        #endregion
    }

    /// <summary>
    /// Протокольный класс деталей
    /// </summary>
    public abstract class ReportItem
    {
        /// <summary>
        /// Billets this row stands for; addObjectID keeps each one only once.
        /// </summary>
        protected internal List<IBillet> _objectID = new List<IBillet>();

        /// <summary>
        /// Display cells, rebuilt on demand by the subclass.
        /// </summary>
        protected internal string[] _reportRow;

        /// <summary>
        /// One key per column, filled by createSortItem and read by ItemSorter.Compare at the
        /// chosen column.
        /// </summary>
        protected internal SortItem[] _sortItem;

        protected internal abstract void createSortItem();
        public abstract string[] getReportString();

        public virtual void addObjectID(IBillet id)
        {
            // Recreates the list if it was set to null, so adding always succeeds.
            if (_objectID == null)
                _objectID = new List<IBillet>();
            // Contains uses Equals, so a billet already in the list is skipped silently.
            if (_objectID.Contains(id)) return;
            _objectID.Add(id);
        }
    }

    /// <summary>
    /// Класс обрезка
    /// </summary>
    public class ScrapItem : ReportItem
    {
        protected internal string _comment = string.Empty;
        /// <summary>
        /// Copied in millimetres when the item is constructed; the report row and keys read _scrap
        /// directly instead.
        /// </summary>
        protected internal double _length;
        protected internal ISheetScrap _scrap;
        protected internal ScrapObserver _observer;
        protected internal double _width;

        protected internal ScrapItem(ISheetScrap scrap)
        {
            _scrap = scrap;
            // The row stays null until getReportString or createSortItem builds it.
            _reportRow = null;
            // Replaces the field's initial list, then registers the scrap itself as the first
            // object.
            _objectID = new List<IBillet>();
            addObjectID(_scrap);
            _comment = _scrap.Comment;
            _length = _scrap.Dimension.Length.ToMillimeter;
            _width = _scrap.Dimension.Width.ToMillimeter;
        }



        protected internal virtual void createReportRow()
        {
            string waneTop = _scrap.Wane.Top.FormatAs("C", MeasureSystem.Millimeter);
            string waneLeft = _scrap.Wane.Left.FormatAs("C", MeasureSystem.Millimeter);
            string waneBottom = _scrap.Wane.Bottom.FormatAs("C", MeasureSystem.Millimeter);
            string waneRight = _scrap.Wane.Right.FormatAs("C", MeasureSystem.Millimeter);
            // The free quantity is queried anew each time the row is built.
            var qnt = Program.Communicator.GetFreeQuantity(_scrap).ToString();

            // The DetailViewPrecision setting picks between the "C" and "I" formats for the length
            // and width cells.
            string formatStr = Settings.Default.DetailViewPrecision ? "C" : "I";

            // Six cells: an empty first cell, length, width, the four wane sides joined by ×, free
            // quantity and comment.
            _reportRow = new[]
                      {
                          String.Empty,
                          _scrap.Dimension.Length.ToString(MeasureSystem.Millimeter, formatStr),
                          _scrap.Dimension.Width.ToString(MeasureSystem.Millimeter, formatStr),
                          $"{waneTop}×{waneLeft}×{waneBottom}×{waneRight}",
                          qnt,
                          _scrap.Comment
                      };
        }

        #region Overrides of CyteRel.bCUT.Comparer.ReportItem

        public override string[] getReportString()
        {
            // Rebuilt on every call rather than cached.
            createReportRow();
            return _reportRow;
        }

        protected internal override void createSortItem()
        {
            // Building the row here keeps _reportRow in step with the keys used for sorting.
            createReportRow();
            // Keys line up with the six report columns by index. Column 0 sorts on whether the
            // scrap has any defects, and columns 1 and 2 use EffectiveDimension while the
            // displayed cells show Dimension.
            _sortItem = new SortItem[6];
            _sortItem[0] = new BoolItem(_scrap.DefectList.Count > 0);
            _sortItem[1] = new DoubleItem(_scrap.EffectiveDimension.Length.ToMillimeter);
            _sortItem[2] = new DoubleItem(_scrap.EffectiveDimension.Width.ToMillimeter);
            string waneTop = _scrap.Wane.Top.FormatAs("C", MeasureSystem.Millimeter);
            string waneLeft = _scrap.Wane.Left.FormatAs("C", MeasureSystem.Millimeter);
            string waneBottom = _scrap.Wane.Bottom.FormatAs("C", MeasureSystem.Millimeter);
            string waneRight = _scrap.Wane.Right.FormatAs("C", MeasureSystem.Millimeter);
            var wane = $"{waneTop}×{waneLeft}×{waneBottom}×{waneRight}";
            // Compared as an ordinal string, so a wane beginning "10×" orders before one beginning
            // "9×".
            _sortItem[3] = new StringItem(wane);
            var freeQuantity = Program.Communicator.GetFreeQuantity(_scrap);
            _sortItem[4] = new IntItem(freeQuantity);
            _sortItem[5] = new StringItem(_scrap.Comment);
        }

        #endregion
    }

    /// <summary>
    /// Главный класс сортируемого объекта.
    /// </summary>
    public abstract class SortItem
    {
        /// <summary>
        /// Returns positive, negative or zero; implementations cast si to their own type.
        /// </summary>
        public abstract int compareTo(SortItem si);
    }

    /// <summary>
    /// Строковая сущность объекта
    /// </summary>
    public class StringItem : SortItem
    {
        private string _value;

        public StringItem(string sortString)
        {
            // Null and empty both become the empty string, so compareTo never receives a null
            // value.
            if (string.IsNullOrEmpty(sortString))
                _value = string.Empty;
            else
                _value = string.Copy(sortString);
        }

        #region Overrides of SortItem

        /// <summary>
        /// Метод, сравнивающий текущий объект Item с другим объектом.
        /// </summary>
        /// <param name="si"></param>
        /// <returns></returns>
        public override int compareTo(SortItem si)
        {
            var strItem = (StringItem) si;

            // Ordinal comparison is case-sensitive over UTF-16 code units. Its result can be any
            // positive or negative number, and Compare returns it as is or negated.
            return string.CompareOrdinal(_value, strItem._value);
        }

        #endregion
    }
}
