/*
 * Totals edge usage per edge material, keeping two usage values side by side, _usage and
 * _usageClr. AddEdgesList either adds the given amounts to the first stored entry that matches or
 * appends a new entry. The index getters then read entries back in insertion order, with AllEdges
 * giving the count to loop up to.
 */
using System;
using System.Collections.Generic;

using CyteRel.Works.Assets;
using CyteRel.Works.Core.Measures;

namespace CyteRel.Works.Manufacturing
{
    public class EdgesCounter
    {
        #region EdgeCountItem

        /// <summary>
        /// One row of the totals. _alias is the first alias added for this row and is not replaced
        /// when later ones are merged into it.
        /// </summary>
        private class EdgesCountItem
        {
            public EdgeAlias _alias;

            public MeasuredValue _usage;
            public MeasuredValue _usageClr;

            public EdgesCountItem(EdgeAlias alias, MeasuredValue usage, MeasuredValue usageClr)
            {
                this._alias = alias;
                this._usage = usage;
                this._usageClr = usageClr;
            }
        }

        #endregion

        #region FIELDS

        private List<EdgesCountItem> _edges;

        #endregion

        public EdgesCounter()
        {
            _edges = new List<EdgesCountItem>();
        }

        #region PUBLIC METHODS

        /// <summary>
        /// An entry matches when the material IDs are equal and, for materials whose ID is
        /// Guid.Empty, the names are equal too. Unless ignoreAllowance is set, the allowance must
        /// also match. Example: two aliases of the same non-empty material with allowances 1 and 2
        /// make two rows, or one row with summed usage when ignoreAllowance is true.
        /// </summary>
        public void AddEdgesList(EdgeAlias alias, MeasuredValue usage, MeasuredValue usageClr, bool ignoreAllowance)
        {
            bool existed = false;

            for (int i = 0; i < _edges.Count; i++)
            {
                if (_edges[i]._alias.Material.ID == alias.Material.ID)
                {
                    if (alias.Material.ID != System.Guid.Empty || alias.Material.Name == _edges[i]._alias.Material.Name)
                    {
                        if (ignoreAllowance || alias.Allowance == _edges[i]._alias.Allowance)
                        {
                            existed = true;
                            _edges[i]._usage += usage;
                            _edges[i]._usageClr += usageClr;
                            break;
                        }
                    }
                }
            }

            if (!existed)
            {
                EdgesCountItem item = new EdgesCountItem(alias, usage, usageClr);
                _edges.Add(item);
            }
        }

        /// <summary>
        /// Only the upper bound is checked: an index at or past AllEdges gives null here and a
        /// zero-millimetre value in the usage getters.
        /// </summary>
        public EdgeAlias GetAlias(int i)
        {
            if (i < _edges.Count)
                return _edges[i]._alias;

            return null;
        }

        public MeasuredValue GetUsage(int i)
        {
            if (i < _edges.Count)
                return _edges[i]._usage;

            return new MeasuredValue(0.0, MeasureSystem.Millimeter);
        }

        public MeasuredValue GetUsageClr(int i)
        {
            if (i < _edges.Count)
                return _edges[i]._usageClr;

            return new MeasuredValue(0.0, MeasureSystem.Millimeter);
        }

        #endregion

        #region PROPERTIES

        public int AllEdges
        {
            get { return _edges.Count; }
        }

        #endregion
    }
}
