/*
 * Tracks one scheduled batch of identical details: a template, a required count and the list of
 * details already processed. Its schedule creates the set and changes the required count through
 * UnprocessedCount. Processed details are added through IncludeProcessed and removed by ID, by
 * document or all at once. The unprocessed figure is never stored: it is the required count minus
 * the length of the processed list, so every add or removal changes it.
 */
using System;
using System.Collections.Generic;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;

namespace CyteRel.Works.Manufacturing
{
    
    public class DetailSet<O,T> where O: ITechnologicalOperation
        where  T: IBlankingDetail
    {
        readonly T _template;
        readonly List<T> _details;
        readonly ProductionSchedule<O, T> _production;
        /// <summary>
        /// Plain int carried with the set; the schedule assigns it in ScheduleDetails and
        /// FindDetailTemplate filters sets by it.
        /// </summary>
        int _state;
        /// <summary>
        /// Total required details, processed and unprocessed together.
        /// </summary>
        uint _count;

        internal DetailSet(ProductionSchedule<O, T> production, T template)
        {
            if (production == null)
                throw new System.ArgumentNullException("Production schedule can not be null.");
            if (template == null)
                throw new System.ArgumentNullException("Detail template can not be null.");

            _details = new List<T>();
            _template = template;
            _production = production;
            _state = 0;
            _count = 1; //требуется 1 деталь
        }

        /// <summary>
        /// Deep copy bound to another schedule. The template and every processed detail are cloned,
        /// so the two sets share no detail objects, while state and required count are copied as
        /// they are.
        /// </summary>
        internal DetailSet(ProductionSchedule<O, T> production, DetailSet<O, T> copy)
        {
            _details = new List<T>();
            _production = production;
            _template = (T)copy._template.Clone();
            _state = copy._state;
            _count = copy._count;
            for (int i = 0; i < copy._details.Count; ++i)
            {
                _details.Add((T)copy._details[i].Clone());
            }
        }

        public T Template
        {
            get
            {
                return _template;
            }
        }

        public O Operation
        {
            get
            {
                return _production.Operation;
            }
        }

        public int State
        {
            get
            {
                return _state;
            }
            set
            {
                _state = value;
            }
        }

        public uint Count
        {
            get
            {
                return _count;
            }
        }

        public bool HasUnprocessed
        {
            get
            {
                return _details.Count < _count;
            }
        }

        public uint UnprocessedCount
        {
            get
            {
                return (uint)(_count - _details.Count);
            }
            set
            {
                // Setting keeps the processed details and makes the total equal to processed plus
                // the new value. For example, 3 processed and value 5 give _count 8, so
                // UnprocessedCount then reads 5.
                _count = ProcessedCount + value;
            }
        }

        public bool HasProcessed
        {
            get
            {
                return _details.Count > 0;
            }
        }

        public uint ProcessedCount
        {
            get
            {
                return (uint)_details.Count;
            }
        }

        public IEnumerable<T> ProcessedDetails
        {
            get
            {
                // Returns the internal list itself, so callers see later additions and removals.
                return _details;
            }
        }

        public bool ContainsProcessed(T detail)
        {
            // Matches by ID, not by reference, so a clone of a processed detail counts as
            // contained.
            for (int i = 0; i < _details.Count; ++i)
            {
                if (_details[i].ID == detail.ID)
                    return true;
            }
            return false;
        }

        public void ExcludeAllProcessed()
        {
            while (_details.Count > 0)
            {
                _details.RemoveAt(0);
            }
        }

        internal void ExcludeProcessed(TechnologicalDocument document)
        {
            int i = 0;
            // The index advances only when nothing was removed, because RemoveAt shifts the next
            // item into slot i. Details with no document are always kept.
            while (i < _details.Count)
            {
                TechnologicalDocument doc = _details[i].Document;
                if ((doc!=null)&&(doc.ID == document.ID)) _details.RemoveAt(i);
                else ++i;
            }
        }

        
        //Удаляет выбранную деталь из списка обработанных деталей
        
        internal void ExcludeDetail(CuttingDetail selectdetail)
        {
            // Removes every processed detail with the selected ID, not just the first, using the
            // same index-holding loop as ExcludeProcessed.
            int i = 0;
            while (i < _details.Count)
            {
                if(_details[i].ID == selectdetail.ID)
                {
                    _details.RemoveAt(i);
                }
                else ++i;
            }
        }

        

        public void IncludeProcessed(T detail)
        {
            // When the set is already full, the detail is silently not added.
            if (HasUnprocessed)
                _details.Add(detail);
        }

        /// <summary>
        /// Adds up to packetCount details while room remains: the first is the passed object and
        /// later ones are clones. Returns how many could not be placed; e.g. count 5, 3 processed
        /// and packetCount 4 adds two and returns 2. A packetCount of 0 adds nothing.
        /// </summary>
        public uint IncludeProcessed(T detail, uint packetCount)
        {
            uint i = packetCount;
            while ((i > 0) && (HasUnprocessed))
            {
                if (i == packetCount)
                {
                    _details.Add(detail);
                }
                else
                {
                    _details.Add((T)detail.Clone());//Создание в DetailSet копий вырезанных деталей
                }
                --i;
            }
            return i;
        }

        /// <summary>
        /// Assigns the imported task name through each processed detail and through the template.
        /// </summary>
        public void SetImportInfo(string importedTask)
        {
            for (int i = 0; i < _details.Count; ++i)
            {
                T detail = _details[i];
                detail.ImportedTask = importedTask;
            }
            T dummy = _template;
            dummy.ImportedTask = importedTask;
        }
    }
}
