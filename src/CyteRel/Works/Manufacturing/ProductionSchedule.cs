/*
 * Keeps, for one technological operation, an ordered list of detail sets, each pairing a template
 * with a required count and its processed details. Sets enter through AddDetail or ScheduleDetails
 * and can be merged by size and edging. DeleteDetail removes a set and renumbers the processed
 * details of the sets after it. Processed details are attached by detail number and detached by
 * document, by detail or all at once, with each call passed down to every set. Totals are summed
 * over the sets on every read rather than cached.
 */
using System;
using System.Collections.Generic;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;

namespace CyteRel.Works.Manufacturing
{
    
    public class ProductionSchedule<O,T> where O: ITechnologicalOperation
        where T: IBlankingDetail
    {
        readonly O _operation;
        /// <summary>
        /// Order matters: DeleteDetail gives each set's processed details its 1-based position in
        /// this list as their detail number.
        /// </summary>
        LinkedList<DetailSet<O, T>> _detailSchedule;

        public ProductionSchedule(O operation)
        {
            _operation = operation;
            _detailSchedule = new LinkedList<DetailSet<O, T>>();
        }

        public void Read(ProductionSchedule<O,T> copy)
        {
            Clear();
            // Clears first, then deep-copies each set of the other schedule and binds each copy to
            // this one.
            for (LinkedListNode<DetailSet<O, T>> node = copy._detailSchedule.First; node!= null; node = node.Next)
            {
                DetailSet<O, T> newSet = new DetailSet<O, T>(this, node.Value);
                _detailSchedule.AddLast(newSet);
            }
        }

        public void Clear()
        {
            _detailSchedule.Clear();
        }

        public uint Count
        {
            get
            {
                return (uint)_detailSchedule.Count;
            }
        }

        public uint ScheduledCount
        {
            get
            {
                uint count = 0;
                for (LinkedListNode<DetailSet<O, T>> node = _detailSchedule.First; node!=null; node = node.Next)
                {
                    // Each set's required-minus-processed figure is summed on every read.
                    count += node.Value.UnprocessedCount;
                }
                return count;
            }
        }

        public uint ProcessedDetailsCount
        {
            get
            {
                uint count = 0;
                for (LinkedListNode<DetailSet<O, T>> node = _detailSchedule.First; node!=null; node = node.Next)
                {
                    count += node.Value.ProcessedCount;
                }
                return count;
            }
        }

        public uint TotalDetailsCount
        {
            get
            {
                uint count = 0;
                for (LinkedListNode<DetailSet<O, T>> node = _detailSchedule.First; node!=null; node = node.Next)
                {
                    count += node.Value.Count;
                }
                return count;
            }
        }

        public O Operation
        {
            get
            {
                return _operation;
            }
        }

        public IEnumerator<DetailSet<O, T>> Details
        {
            get
            {
                // Enumerates the live list, so adding or removing sets during enumeration
                // invalidates the enumerator.
                return _detailSchedule.GetEnumerator();
            }
        }

        private bool EqualDetailsets(DetailSet<O, T> set1, DetailSet<O, T> set2)
        {
            // Both templates are taken as CuttingDetail and compared on nine fields: code,
            // comment, dimension, both edging values, both allowances, name and detail number.
            CuttingDetail detail1 = set1.Template as CuttingDetail;
            CuttingDetail detail2 = set2.Template as CuttingDetail;

            return
                (detail1.Code == detail2.Code) &&
                (detail1.Comment == detail2.Comment) &&
                (detail1.Dimension == detail2.Dimension) &&
                (detail1.EdgeHig == detail2.EdgeHig) &&
                (detail1.EdgeLen == detail2.EdgeLen) &&
                (detail1.LengthAllowance == detail2.LengthAllowance) &&
                (detail1.WidthAllowance == detail2.WidthAllowance) &&
                (detail1.Name == detail2.Name) &&
                (detail1.DetailNumber == detail2.DetailNumber);
        }
        
        public DetailSet<O, T> AddDetail(T detailTemplate)
        {
            DetailSet<O, T> result = new DetailSet<O, T>(this, detailTemplate);
            _detailSchedule.AddLast(result);
            return result;
        }

        public DetailSet<O, T> AddDetail(T detailTemplate, uint count, bool truUnuitDetailsets)
        {
            // When joining is requested and an equal set exists, the count goes to that set's
            // unprocessed count and the new set built here is returned without being scheduled.
            // For example, an existing set needing 4 plus count 3 ends needing 7. Otherwise the
            // new set gets the count and is appended.
            DetailSet<O, T> result = new DetailSet<O, T>(this, detailTemplate);
            bool isSet = false;
            if (truUnuitDetailsets)
            {
                for (LinkedListNode<DetailSet<O, T>> node = _detailSchedule.First; node!=null; node = node.Next)
                {
                    DetailSet<O, T> currSet = node.Value;
                    if (EqualDetailsets(currSet, result) == true)
                    {
                        isSet = true;
                        node.Value.UnprocessedCount += count;
                        break;
                    }
                }
            }
            if (isSet == false)
            {
            result.UnprocessedCount = count;
            _detailSchedule.AddLast(result);
            }
            return result;
        }

        public void MergeDetails()//объединяет детали перед раскроем
        {
            
            // For each set, every later set that CanMerge accepts gives its unprocessed count to
            // the earlier one and is removed, and the removed set's processed details go with it.
            for (LinkedListNode<DetailSet<O, T>> node = _detailSchedule.First; node!=null; node = node.Next)//первый цикл в списке
            {
                
                LinkedListNode<DetailSet<O, T>> node2 = node;//второй цикл в списке, начиная со следующего узла
                node2 = node2.Next;
                while (node2 != null)
                {
                    // The next node is saved first because DeleteDetail detaches node2 from the
                    // list.
                    LinkedListNode<DetailSet<O, T>> nextNode = node2.Next;
                    if (CanMerge(node2.Value, node.Value))//проверка на возможность объединения
                    {
                        node.Value.UnprocessedCount += node2.Value.UnprocessedCount;//если равны по сечению длине и ширине объединяем
                        DetailSet<O, T> detail = node2.Value;
                        // DeleteDetail also renumbers the processed details of the sets after the
                        // removed one.
                        DeleteDetail(detail);//и удаляем второй номер детали.
                    }
                    node2 = nextNode;
                }
            }
        }

        public bool TestMergeDetails()
        {
            // Same pairwise scan as MergeDetails, but read-only; it stops at the first mergeable
            // pair.
            for (LinkedListNode<DetailSet<O, T>> node = _detailSchedule.First; node!=null; node = node.Next)
            {
                LinkedListNode<DetailSet<O, T>> node2 = node;
                node2 = node2.Next;
                for (; node2!=null; node2 = node2.Next)
                {
                    if (CanMerge(node2.Value, node.Value))
                    {
                        return true; //если вернул true тогда вопрос об объеднении деталей
                    }
                }
            }
            return false;
        }

        private bool CanMerge(DetailSet<O, T> detail, DetailSet<O, T> other)//проверяет на равенство по условию объединения
        {
            // Templates match when length, width, EdgeHig and EdgeLen are each equal under ==;
            // name, code and other fields are ignored.
            if (detail.Template.Length == other.Template.Length)
            {
                if (detail.Template.Width == other.Template.Width)
                {
                    if (detail.Template.EdgeHig == other.Template.EdgeHig)
                    {
                        if (detail.Template.EdgeLen == other.Template.EdgeLen)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public void DeleteDetail(DetailSet<O, T> detail)
        {
            // Counts the 1-based position of the set being removed; once it is found, that
            // position becomes the number of the set that moves into it.
            uint detailNumberiter = 1;
            LinkedListNode<DetailSet<O, T>> node = _detailSchedule.First;
            while (node != null)//пока не закончился список деталей
            {
                if (node.Value == detail)//находим удаляемую деталь
                {
                    LinkedListNode<DetailSet<O, T>> iterNode = node;
                    node = node.Next;//сдвигает, чтобы не потерять связь
                    _detailSchedule.Remove(iterNode);//и удаляет деталь из списка
                    break;//выходим из цикла
                }
                node = node.Next;
                detailNumberiter++;
            }

            // For example, removing the 2nd of four sets makes the old 3rd and 4th carry numbers 2
            // and 3. Templates keep their numbers and processed details are cast to CuttingDetail.
            // If the set is not found, the first loop runs to the end and nothing is renumbered.
            while (node != null)
            {
                IEnumerator<T> processedDetailIter = node.Value.ProcessedDetails.GetEnumerator();
                while (processedDetailIter.MoveNext())//перенумеровывает обработанные детали последующих наборов
                {
                    ((CuttingDetail)(object)processedDetailIter.Current).DetailNumber = detailNumberiter;
                }
                node = node.Next;
                detailNumberiter++;
            }
        }

        public DetailSet<O, T> ScheduleDetails(T detailTemplate, uint count, int state, IEnumerator<String> id)
        {
            DetailSet<O, T> result = new DetailSet<O, T>(this, detailTemplate);
            result.UnprocessedCount = count;
            result.State = state;
            // Reset restarts from the first id even if the enumerator was already consumed. Each
            // string must parse as a Guid and becomes a processed instance of the template; ids
            // beyond the required count are dropped, because IncludeProcessed stops when the set
            // is full.
            id.Reset();
            while (id.MoveNext())
            {
                T newDetail = (T)result.Template.CreateInstance(new Guid(id.Current));
                result.IncludeProcessed(newDetail, 1);
            }
            _detailSchedule.AddLast(result);
            return result;
        }

        public DetailSet<O, T> ScheduleDetails(T detailTemplate, IEnumerator<CuttingDetail> ProcessedDetail, uint count, int state, List<Guid> ids)
        {
            DetailSet<O, T> result = new DetailSet<O, T>(this, detailTemplate);
            result.UnprocessedCount = count;
            result.State = state;
            // Each processed detail is re-instantiated with the id at the same position, so ids
            // needs at least as many entries as the enumerator yields. The same full-set limit
            // applies.
            ProcessedDetail.Reset();
            int i = 0;
            while (ProcessedDetail.MoveNext())
            {
                T newDetail = (T)ProcessedDetail.Current.CreateInstance(ids[i]);
                
                result.IncludeProcessed(newDetail, 1);
                i++;
            }
            _detailSchedule.AddLast(result);
            return result;
        }

        public DetailSet<O, T> FindSchedule(T detail)// Функция возвращает набор, содержащий обработанную деталь
        {
            // Matching is by ID through ContainsProcessed; the first such set wins.
            for (LinkedListNode<DetailSet<O, T>> node = _detailSchedule.First; node!= null; node = node.Next)
            {
                if (node.Value.ContainsProcessed(detail))
                {
                    return node.Value;
                }
            }
            return null;
        }

        internal T FindDetail(Guid id)
        {
            for (LinkedListNode<DetailSet<O, T>> node = _detailSchedule.First; node!=null; node = node.Next)
            {
                foreach (T detail in node.Value.ProcessedDetails)
                {
                    if (detail.ID == id)
                        return detail;
                }
            }
            // Unlike FindSchedule, a missing ID raises ErrorException instead of returning null.
            throw new ErrorException("Can not find detail with id:" + id.ToString());
        }
        internal DetailSet<O, T> FindDetailTemplate(IDimention dim, int state, bool testUnprocessed, uint detailNumber)
        {
            LinkedListNode<DetailSet<O, T>> firstSetsMtched = null;
            for (LinkedListNode<DetailSet<O, T>> node = _detailSchedule.First; node != null; node = node.Next)
            {
            
                    // With testUnprocessed true, only sets still needing details are considered;
                    // otherwise only sets whose State equals state.
                    if (testUnprocessed == true)
                    {
                    if (node.Value.HasUnprocessed == false)
                        {
                            continue;
                        }
                    }
                else
                {
                    if (node.Value.State != state)
                    {
                        continue;
                    }
                }
                // Among sets whose template suits the dimension, one with an equal detail number
                // is returned at once; otherwise each match overwrites the candidate, so the last
                // one seen is returned. For example, suiting sets numbered 1 and 2 with 5
                // requested return the set numbered 2.
                if (node.Value.Template.SuitsDimention(dim))
                {
                    if (node.Value.Template.DetailNumber == detailNumber)
                    {
                        return node.Value;
                    }
                    else 
                    {
                        firstSetsMtched = node; // find first match template
                            
                    }
                }
            }
            if ( firstSetsMtched == null)//if fail exit now
            {
                return null;
            }

            return firstSetsMtched.Value;
        }

        public void AddToProcessed(CuttingDetail detail)
        {
            for (LinkedListNode<DetailSet<O, T>> node = _detailSchedule.First; node!=null; node = node.Next)
            {
                DetailSet<O, T> set = node.Value;
                if (set != null)
                {
                    T template = set.Template;
                    CuttingDetail tmpldetail = template as CuttingDetail;

                    // Only the first set whose template is a CuttingDetail with this number takes
                    // the detail; the new instance reuses the given ID, document and offsets. The
                    // method returns after that set even if it was full and nothing was added.
                    // With no matching set, it does nothing.
                    if ((tmpldetail != null) && (tmpldetail.DetailNumber == detail.DetailNumber))// сравниваем номера деталей
                    {
                        T newDetail = (T)template.CreateInstance(detail.ID);
                        newDetail.Document = detail.Document;
                        newDetail.OffsetX = detail.OffsetX;
                        newDetail.OffsetY = detail.OffsetY;
                        set.IncludeProcessed(newDetail, 1);
                        return;
                    }
                }
            }
        }

        internal void ExcludeProcessed(TechnologicalDocument document)
        {
            for (LinkedListNode<DetailSet<O, T>> node = _detailSchedule.First; node!=null; node = node.Next)
            {
                // Each set drops the processed details whose document has the same ID.
                node.Value.ExcludeProcessed(document);
            }
        }

        //Выполняет удаление раскроенной детали из списка раскроенных деталей
        
        public void ExcludeDetail(CuttingDetail selectdetail)
        {
            for (LinkedListNode<DetailSet<O, T>> node = _detailSchedule.First; node!=null; node = node.Next)
            {
                node.Value.ExcludeDetail(selectdetail);
            }
        }


        // Clears all processed details
        public void ExcludeAllProcessed()
        {
            for (LinkedListNode<DetailSet<O, T>> node = _detailSchedule.First; node!=null; node = node.Next)
            {
                node.Value.ExcludeAllProcessed();
            }
        }
    }
}
