using System;
using System.Collections.Generic;

using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Assets;
using CyteRel.Works.Storehouse;

namespace CyteRel.Works.Manufacturing
{
    /// <summary>
    /// Класс, содержащий информацию о списочном составе заготовок раскроя
    /// </summary>
    public class BoardsCounter
    {
        //листинг заготовок
        private List<BoardsCountItem> _boards;

        /// <summary>
        /// Конструктор
        /// </summary>
        public BoardsCounter()
        {
            _boards = new List<BoardsCountItem>();
        }        

        /// <summary>
        /// Добавить заготовку в список
        /// </summary>
        /// <param name="ticket">Карта раскроя, из которой добавляем заготовку</param>
        public void AddBoardsList(CuttingTicket ticket)
        {
            // Blanks are grouped by billet ID, so each billet appears once in the list.
            bool hasSame = false;

            ISheetBillet curr = ticket.Billet;

            for (int i = 0; i < _boards.Count; i++)
            {
                if (_boards[i]._curr.ID == curr.ID)
                {
                    _boards[i]._count += 1; //увеличить кол-во материала
                    hasSame = true;
                    break;
                }
            }
            if (!hasSame)
            {
                // A new entry starts at a count of 1 and goes up each time the same billet is seen
                // again, so the reported count is the number of times the billet was seen.
                BoardsCountItem item = new BoardsCountItem(ticket);

                _boards.Add(item);
            }
        }

        /// <summary>
        /// Метод для получения элемента листинга заготовок по индексу
        /// </summary>
        /// <param name="i">индекс элемента списка</param>
        /// <returns>элемент листинга заготовок</returns>
        public ISheetBillet GetBoard(int i) { return i < _boards.Count ? _boards[i]._curr : null; }

        /// <summary>
        /// Кол-во записей в списке сортамента заготовок
        /// </summary>
        public int AllBoards { get { return _boards.Count;}}

        /// <summary>
        /// Количество заготовок одного сорта
        /// </summary>
        /// <param name="i">Индекс элемента</param>
        public uint GetBoardCount(int i)
        { return i < _boards.Count ? _boards[i]._count : 0; }

        //Внутренний класс, который описывает элемент списка заготовок
        private class BoardsCountItem
        {
            public ISheetBillet _curr;//заготовка материала
            public uint _count;//кол-во заготовок одного сорта
            public BoardsCountItem(CuttingTicket ticket)
            {
                _curr = ticket.Billet;
                _count = 1;
            }

        }
    }

    /// <summary>
    /// Класс, содержащий информацию о списочном составе отходов раскроя
    /// </summary>
    public class ScrapCounter 
    {
        //листинг отходов
        private List<ScrapCountItem> _scraps;

        /// <summary>
        /// Конструктор
        /// </summary>
        public ScrapCounter()
        {
            _scraps = new List<ScrapCountItem>();
        }        

        /// <summary>
        /// Добавить отходы в список
        /// </summary>
        /// <param name="ticket">Карта раскроя, из которой добавляем отходы</param>
        /// <param name="all">Все отходы или только годные</param>
        public void AddScrapsList(CuttingTicket ticket, bool all)
        {
            // Every scrap adds 1 here; the ticket's Amount is not applied to these counts.
            uint multiplier = 1;

            foreach (Scrap x in ticket.Scraps)
            {
                if (x.Usable || all)
                {
                    bool hasSame = false;

                    for (int i = 0; i < _scraps.Count; i++)
                    {
                        Scrap y = _scraps[i]._curr;

                        // The && binds tighter than ||, so a rotated match (length equal to width
                        // and width equal to length) is only accepted when the blank's material is
                        // isotropic.
                        if (y.Dimension == x.Dimension || ((IStructuralMaterial)ticket.Billet.Material).Isotropic && y.Length == x.Width && y.Width == x.Length)
                        {
                            if (y.Material.ID == x.Material.ID)
                            {
                                // Materials with an empty ID are told apart by name instead, so
                                // two such materials with different names are not merged.
                                if (x.Material.ID == Guid.Empty && y.Material.Name != x.Material.Name)
                                    continue;

                                _scraps[i]._count += multiplier; //увеличить кол-во
                                hasSame = true;
                                break;
                            }
                        }
                    }
                    if (!hasSame)
                    {
                        ScrapCountItem item = new ScrapCountItem(x,multiplier);

                        _scraps.Add(item);
                    }
                }
            }
            // Sorted by scrap dimension after every addition, so index lookups change as tickets
            // are added.
            _scraps.Sort();
        }

        /// <summary>
        /// Метод для получения элемента листинга отходов по индексу
        /// </summary>
        /// <param name="i">индекс элемента списка</param>
        /// <returns>элемент листинга отходов</returns>
        public Scrap GetScrap(int i) { return i < _scraps.Count ? _scraps[i]._curr : null; }

        /// <summary>
        /// Кол-во записей в списке сортамента отходов
        /// </summary>
        public int AllScraps { get { return _scraps.Count; } }

        /// <summary>
        /// Количество отходов одного сорта
        /// </summary>
        /// <param name="i">Индекс элемента</param>
        public uint GetScrapCount(int i)
        { return i < _scraps.Count ? _scraps[i]._count : 0u; }

        //Внутренний класс, который описывает элемент списка отходов
        private class ScrapCountItem : IComparable
        {
            public Scrap _curr;//отход материала
            public uint _count;//кол-во отходов одного сорта
            public ScrapCountItem(Scrap scrap, uint total)
            {
                _curr = scrap;
                _count = total;
            }
            /// <summary>
            /// Compares only the dimensions, so entries with equal size keep an undefined order
            /// after List.Sort.
            /// </summary>
            int IComparable.CompareTo(object obj)
            {
                ScrapCountItem y = (ScrapCountItem)obj;

                return this._curr.Dimension.CompareTo(y._curr.Dimension);
            }
        }
    }

    /// <summary>
    /// Класс, содержащий информацию о списочном составе деталей раскроя
    /// </summary>
    public class DetailsCounter 
    {
        //листинг деталей
        private List<DetailsCountItem> _details;
        //листинг неразмещенных деталей
        private List<DetailsCountItem> _unplaced;

        /// <summary>
        /// Конструктор
        /// </summary>
        public DetailsCounter()
        {
            _details = new List<DetailsCountItem>();
            _unplaced = new List<DetailsCountItem>();
        }
        /// <summary>
        /// Constructor with using Document
        /// </summary>
        public DetailsCounter(ISawingInfoDoc infoDocument)
        {
            this._details = new List<DetailsCountItem>();
            this._unplaced = new List<DetailsCountItem>();
            uint grCount = infoDocument.TicketGroupsCount;
            for (uint i = 0; i < grCount; ++i)
            {
                uint curGrCount = infoDocument.TicketsInGroup(i);
                for (uint j = 0; j < curGrCount; ++j)
                {
                    CuttingTicket curTicket = infoDocument.GetGroupTicket(i, j);
                    AddDetailsList(curTicket);
                }
            }

        }

        /// <summary>
        /// Same detail means the same number and the same dimension; when both are on billets whose
        /// material ID is empty, the material names must also match.
        /// </summary>
        private bool IsTheSame(CuttingDetail detail, CuttingDetail other)
        {
            if (other.DetailNumber == detail.DetailNumber)
            {
                // Details that are not on a billet skip the material check and are matched by
                // number and dimension alone.
                if (other.Billet != null && detail.Billet != null) //деталь может быть не привязана к листу
                {
                    ISheetMaterial otherMat = other.Billet.Material;
                    ISheetMaterial curMat = detail.Billet.Material;
                    if (otherMat.ID == curMat.ID && curMat.ID == Guid.Empty) //materials are the same with origin system
                    {
                        if (curMat.Name != otherMat.Name) return false;
                    }                    
                }
                if (other.Dimension == detail.Dimension) return true;
            }
            return false;
        }

        /// <summary>
        /// Добавить детали из карты в список деталей
        /// </summary>
        /// <param name="ticket">Карта раскроя, из которой добавляем детали</param>
        public void AddDetailsList(CuttingTicket ticket)
        {
            // MapNumber is stored once for each detail group, so a detail that sits on several
            // maps lists every one of them a single time.
            uint mapIndex = ticket.MapNumber;
            
            foreach (DetailBlock block in ticket.Blocks)
            {
                foreach (DetailBlock.DetailPlacement placement in block.Details)
                {
                    bool hasSame = false;
                    
                    CuttingDetail curr = placement.Detail;

                    for (int i = 0; i < _details.Count; i++)
                    {
                        if (this.IsTheSame(curr,_details[i]._curr))
                        {
                            // Each placement adds 1, whatever the ticket's Amount is.
                            _details[i]._count += 1;//увеличить кол-во деталей
                            if (!(_details[i]._mapList.Contains(mapIndex)))
                            {
                                _details[i]._mapList.Add(mapIndex);
                            }                            
                            hasSame = true;
                            break;
                        }
                    }

                    if (!hasSame)
                    {
                        DetailsCountItem item = new DetailsCountItem(curr, 1, mapIndex);
                        _details.Add(item);
                    }
                }
            }
            // The sort order comes from the global SortColumn setting, so the meaning of indexes
            // changes when that setting changes.
            _details.Sort();
        }

        /// <summary>
        /// Отсортировать листинг деталей
        /// </summary>
        public void sortByIndex()
        {
            _details.Sort();
        }

        /// <summary>
        /// Удалить деталь из листинга деталей
        /// </summary>
        /// <param name="detailNumber">Номер детали</param>
        /// <param name="count">Количество деталей</param>
        public void RemoveDetails(uint detailNumber, uint count)
        {
            // Only the first entry with that number is reduced; it is a uint, so taking away more
            // than it holds wraps around to a huge value.
            for (int i = 0; i < _details.Count; i++)
            {
                if (_details[i]._curr.DetailNumber == detailNumber)
                {
                    _details[i]._count -= count;//уменьшить кол-во деталей
                    break;
                }
            
            }
        }

        /// <summary>
        /// Метод для получения количества деталей с указанным номером
        /// </summary>
        /// <param name="detailNumber">Номер детали</param>
        /// <returns>количество деталей с указанным номером</returns>
        public uint GetDetailNumberCount(uint detailNumber)
        {
            for (int i = 0; i < _details.Count; i++)
            {
                if (_details[i]._curr.DetailNumber == detailNumber)
                {
                    return _details[i]._count;
                }
            }
            return 0;
        }

        /// <summary>
        /// Добавить неразмещенные детали в список
        /// </summary>
        /// <param name="operation">Операция распиловки, запланирующая создание деталей</param>
        public void AddUnplacedList(ISawing operation)
        {
            // Only schedule entries with UnprocessedCount above zero are added, and they are
            // grouped by detail number alone.
            IEnumerator<DetailSet<ISawing, CuttingDetail>> details = operation.DetailSchedule.Details;

            while (details.MoveNext())
            {
                DetailSet<ISawing, CuttingDetail> detail = details.Current;

                bool hasSame = false;

                if (detail.UnprocessedCount > 0)
                {
                    CuttingDetail curr = detail.Template;

                    for (int i = 0; i < _unplaced.Count; i++)
                    {
                        if (_unplaced[i]._curr.DetailNumber == curr.DetailNumber)
                        {
                            _unplaced[i]._count += detail.UnprocessedCount; //увеличить кол-во деталей
                            hasSame = true;
                            break;
                        }
                    }

                    if (!hasSame)
                    {
                        // Unplaced entries get map number 0 as their single map, because they are
                        // not on any map.
                        DetailsCountItem item = new DetailsCountItem(curr, detail.UnprocessedCount, 0);

                        _unplaced.Add(item);
                    }
                }
            }
            _unplaced.Sort();
        }

        /// <summary>
        /// Метод для получения элемента листинга деталей по индексу
        /// </summary>
        /// <param name="i">индекс элемента списка</param>
        /// <returns>элемент листинга деталей</returns>
        public CuttingDetail GetDetail(int i) { return i < _details.Count ? _details[i]._curr : null; }

        /// <summary>
        /// Метод для получения общего количества деталей по индексу
        /// </summary>
        /// <param name="i">индекс элемента списка</param>
        /// <returns>Общее количество деталей</returns>
        public uint GetDetailQuantity(int i) { return i < _details.Count ? _details[i]._count : 0; }

        /// <summary>
        /// Метод для получения списка номеров карт по индексу
        /// </summary>
        /// <param name="i">индекс элемента списка</param>
        /// <returns>Список номеров карт</returns>
        public System.Collections.Generic.List<uint> GetDetailMapsList(int i) { return i >= 0 && i < _details.Count ? _details[i]._mapList : null; }
        
        /// <summary>
        /// Uses the same matching as AddDetailsList; returns -1 when nothing matches.
        /// </summary>
        public int GetDetailIndex(CuttingDetail detail)
        {
            for (int i = 0; i < _details.Count; i++)
            {
                if (this.IsTheSame(detail,_details[i]._curr))
                {
                    return i;
                }
            }
            return -1;
        }

        public uint GetDetailCount(int i) { return i < _details.Count ? _details[i]._count : 0; }
        
        /// <summary>
        /// Кол-во записей в списке деталей
        /// </summary>
        public int AllDetails { get { return _details.Count; } }

        /// <summary>
        /// Кол-во записей в списке неразмещенных деталей
        /// </summary>
        public int UnplacedDetails { get { return _unplaced.Count; } }

        //неразмещенная деталь
        /// <summary>
        /// Метод для получения неразмещенной детали по индексу
        /// </summary>
        /// <param name="i">индекс элемента списка</param>
        /// <returns>элемент листинга неразмещенных деталей</returns>
        public CuttingDetail GetUnplaced(int i) { return i < _unplaced.Count ? _unplaced[i]._curr : null; }

        //кол-во неразмещенных деталей
        /// <summary>
        /// Метод для получения кол-во неразмещенных деталей по индексу
        /// </summary>
        /// <param name="i">индекс элемента списка</param>
        /// <returns>кол-во неразмещенных деталей</returns>
        public uint GetUnplacedCount(int i) { return i < _unplaced.Count ? _unplaced[i]._count : 0; }

        //Внутренний класс, который описывает элемент деталей
        private class DetailsCountItem : IComparable
        {
            public CuttingDetail _curr;//деталь
            public uint _count;//количество деталей
            public System.Collections.Generic.List<uint> _mapList;//список номеров карт, на которых представлена деталь

            public DetailsCountItem(CuttingDetail detail, uint totalNumber, uint mapNumber)
            {
                _curr = detail;
                _count = totalNumber;
                _mapList = new System.Collections.Generic.List<uint>();
                _mapList.Add(mapNumber);
            }
            /// <summary>
            /// Length and width sort largest first because the result is negated; other columns
            /// sort ascending, and a null Name, Code or Comment on the left-hand item throws.
            /// </summary>
            int IComparable.CompareTo(object obj)
            {
                DetailsCountItem y = (DetailsCountItem)obj;

                int SortColumnIndex = CyteRel.Works.Manufacturing.Properties.Settings.Default.SortColumn;
                if (SortColumnIndex == (int)CyteRel.Render.DetailColumn.Length)
                    return this._curr.Dimension.Length.CompareTo(y._curr.Dimension.Length)*(-1);
                else if (SortColumnIndex==(int)CyteRel.Render.DetailColumn.Width)
                {
                    return this._curr.Dimension.Width.CompareTo(y._curr.Dimension.Width)*(-1);
                }
                else if (SortColumnIndex == (int)CyteRel.Render.DetailColumn.Name)
                {
                    return this._curr.Name.CompareTo(y._curr.Name);
                }
                else if (SortColumnIndex == (int)CyteRel.Render.DetailColumn.Code)
                {
                    return this._curr.Code.CompareTo(y._curr.Code);
                }
                else if (SortColumnIndex == (int)CyteRel.Render.DetailColumn.Comments)
                {
                     return this._curr.Comment.CompareTo(y._curr.Comment);
                }
                else
                    return this._curr.DetailNumber.CompareTo(y._curr.DetailNumber);
            }
        }

    }

    /// <summary>
    /// Класс, содержащий информацию о списочном составе карт раскроя
    /// </summary>
    public class MapsCounter 
    {
        //листинг карт
        private List<MapsCountItem> _maps;

        /// <summary>
        /// Конструктор
        /// </summary>
        public MapsCounter()
        {
            _maps = new List<MapsCountItem>();
        }

        /// <summary>
        /// Добавить в элемент листинга карт информацию об отходах
        /// </summary>
        /// <param name="map">элемент листинга карт</param>
        private void AddScrapsInfo(MapsCountItem map)
        {
            // The count goes up by the ticket's Amount for each usable scrap, but the area adds
            // only one copy, so the area is not multiplied by Amount.
            CuttingTicket ticket = map._ticket;
            
            foreach (Scrap x in ticket.Scraps)
            {
                if (x.Usable)
                {
                    // Example: 3 usable scraps on a ticket with Amount 4 add 12 to _scraps.
                    map._scraps += ticket.Amount;
                    map._scrapsArea += x.Dimension.Value;
                }
            }
        }

        /// <summary>
        /// Добавить в элемент листинга карт информацию о разрезах
        /// </summary>
        /// <param name="map">элемент листинга карт</param>
        private void AddCutsInfo(MapsCountItem map)
        {
            CuttingTicket ticket = map._ticket;

            foreach (CuttingLine x in ticket.CuttingLines)
            {
                // Horizontal lines count as direct cuts and all others as cross cuts; these counts
                // are not multiplied by Amount.
                if (x.IsHorizontal)
                {
                    map._directCuts += 1;
                    map._directCutsLength += x.Length;
                }
                else
                {
                    map._crossCuts += 1;
                    map._crossCutsLength += x.Length;
                }
            }

            // CutWane 0 adds the wane cuts once and 2 adds them twice; any other value leaves them
            // out.
            if (CyteRel.Works.Manufacturing.Properties.Settings.Default.CutWane == 0)
            {
                map._directCuts += ticket.WaneDirectCuts;
                map._directCutsLength += ticket.WaneDirectCutLength;

                map._crossCuts += ticket.WaneCrossCuts;
                map._crossCutsLength += ticket.WaneCrossCutLength;
            }
            else
                if (CyteRel.Works.Manufacturing.Properties.Settings.Default.CutWane == 2)
                {
                    map._directCuts += ticket.WaneDirectCuts * 2;
                    map._directCutsLength += ticket.WaneDirectCutLength * 2;

                    map._crossCuts += ticket.WaneCrossCuts * 2;
                    map._crossCutsLength += ticket.WaneCrossCutLength * 2;
                }
        }
        
        /// <summary>
        /// Добавить в элемент листинга карт информацию о деталях
        /// </summary>
        /// <param name="map">элемент листинга карт</param>
        private void AddDetailsInfo(MapsCountItem map)
        {
            CuttingTicket ticket = map._ticket;

            foreach (DetailBlock block in ticket.Blocks)
            {
                if (block.DetailsCount > 0)
                {
                    foreach (DetailBlock.DetailPlacement placement in block.Details)
                    {
                        CuttingDetail det = placement.Detail;

                        // Count is multiplied by the ticket's Amount, while area adds each
                        // detail's area only once.
                        map._details += ticket.Amount;
                        map._detailsArea += det.Dimension.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Добавить карту раскроя в листинг карт
        /// </summary>
        /// <param name="ticket">Карта раскроя</param>
        public void AddMapsList(CuttingTicket ticket)
        {
            uint total = ticket.Amount;
            ISheetBillet curr = ticket.Billet;

            // Tickets with Amount 0 are skipped entirely, so none of their details, scraps or cuts
            // are counted.
            if (ticket.Amount <= 0) return;
            
            bool hasSame = false;

            for (int i = 0; i < _maps.Count; i++)
            {
                // Matching needs the very same ticket object, so two tickets with the same layout
                // stay as separate rows.
                if (_maps[i]._curr.Dimension == curr.Dimension && _maps[i]._ticket == ticket)
                {
                    _maps[i]._count += total;//увеличить кол-во карт
                    hasSame = true;
                    // When a ticket is added again, its detail, scrap and cut totals are added
                    // again on top of the earlier ones.
                    AddDetailsInfo(_maps[i]);
                    AddScrapsInfo(_maps[i]);
                    AddCutsInfo(_maps[i]);
                    break;
                }
            }
            if (!hasSame)
            {
                MapsCountItem item = new MapsCountItem(ticket, curr, total);
                AddDetailsInfo(item);
                AddScrapsInfo(item);
                AddCutsInfo(item);

                _maps.Add(item);
            }
        }

        /// <summary>
        /// Метод для получения заготовки по индексу элемента листинга
        /// </summary>
        /// <param name="i">индекс элемента списка</param>
        /// <returns>заготовка</returns>
        public ISheetBillet GetBillet(int i) { return i < _maps.Count ? _maps[i]._curr : null; }

        /// <summary>
        /// Метод по индексу элемента листинга
        /// </summary>
        /// <param name="i">индекс элемента списка</param>
        /// <returns>карта раскроя</returns>
        public CuttingTicket GetTicket(int i) { return i < _maps.Count ? _maps[i]._ticket : null; }

        /// <summary>
        /// Метод для получения количества карт по индексу элемента листинга
        /// </summary>
        /// <param name="i">индекс элемента списка</param>
        /// <returns>Количество карт</returns>
        public uint GetBilletCount(int i) { return i < _maps.Count ? _maps[i]._count : 0; }
        
        /// <summary>
        /// Метод для получения количества отходов по индексу элемента листинга
        /// </summary>
        /// <param name="i">индекс элемента списка</param>
        /// <returns>Количество отходов со всех карт определенного типа</returns>
        public uint GetScrapCount(int i) { return i < _maps.Count ? _maps[i]._scraps : 0u; }

        /// <summary>
        /// Метод для получения количества деталей по индексу элемента листинга
        /// </summary>
        /// <param name="i">индекс элемента списка</param>
        /// <returns>Количество деталей со всех карт определенного типа</returns>
        public uint GetDetailsCount(int i) { return i < _maps.Count ? _maps[i]._details : 0u; }
            
        /// <summary>
        /// Метод для получения площади деталей по индексу элемента листинга
        /// </summary>
        /// <param name="i">индекс элемента списка</param>
        /// <returns>суммарная площадь деталей со всех карт определенного типа</returns>
        public MeasuredValue GetDetailsArea(int i) { return i < _maps.Count ? _maps[i]._detailsArea : MeasureSystem.Square.CreateDefault(0.0); }
        
        
        /// <summary>
        /// Метод для получения площади отходов по индексу элемента листинга
        /// </summary>
        /// <param name="i">индекс элемента списка</param>
        /// <returns>суммарная площадь отходов со всех карт определенного типа</returns>
        public MeasuredValue GetScrapsArea(int i) { return i < _maps.Count ? _maps[i]._scrapsArea : MeasureSystem.Square.CreateDefault(0.0); }


        /// <summary>
        /// Метод для получения кол-ва прямых разрезов по индексу элемента листинга
        /// </summary>
        /// <param name="i">индекс элемента списка</param>
        /// <returns>Кол-во прямых разрезов</returns>
        public uint GetDirectCuts(int i) { return i < _maps.Count ? _maps[i]._directCuts : 0; }

        /// <summary>
        /// Метод для получения кол-ва поперечных разрезов по индексу элемента листинга
        /// </summary>
        /// <param name="i">индекс элемента списка</param>
        /// <returns>Кол-во поперечных разрезов</returns>
        public uint GetCrossCuts(int i) { return i < _maps.Count ? _maps[i]._crossCuts : 0; }

        /// <summary>
        /// Метод для получения общей длины прямых разрезов по индексу элемента листинга
        /// </summary>
        /// <param name="i">индекс элемента списка</param>
        /// <returns>Общая длина прямых разрезов</returns>
        public MeasuredValue GetDirectCutsLength(int i) { return i < _maps.Count ? _maps[i]._directCutsLength : new MeasuredValue(0.0, MeasureSystem.Meter); }

        /// <summary>
        /// Метод для получения общей длины поперечных разрезов по индексу элемента листинга
        /// </summary>
        /// <param name="i">индекс элемента списка</param>
        /// <returns>Общая длина поперечных разрезов</returns>
        public MeasuredValue GetCrossCutsLength(int i) { return i < _maps.Count ? _maps[i]._crossCutsLength : new MeasuredValue(0.0, MeasureSystem.Meter); }

        /// <summary>
        /// Кол-во записей в листинге карт
        /// </summary>
        public int AllMaps { get { return _maps.Count; } }

        //Внутренний класс, который описывает элемент листинга карт
        private class MapsCountItem : IComparable
        {
            public ISheetBillet _curr;//тип карты
            public uint _count;//кол-во карт
            public uint _details;//кол-во деталей на картах
            public MeasuredValue _detailsArea;//суммарная площадь деталей на картах
            public uint _scraps;//кол-во отходов на картах
            public MeasuredValue _scrapsArea;//суммарная площадь отходов на картах
            public CuttingTicket _ticket;
            public uint _directCuts;
            public uint _crossCuts;
            public MeasuredValue _directCutsLength;
            public MeasuredValue _crossCutsLength;
            //конструктор
            public MapsCountItem(CuttingTicket ticket, ISheetBillet billet, uint totalNumber)
            {
                _ticket = ticket;
                _curr = billet;
                _count = totalNumber;
                _details = 0;
                _detailsArea = MeasureSystem.Square.CreateDefault(0.0);
               
                _scraps = 0;
                _scrapsArea = MeasureSystem.Square.CreateDefault(0.0);

                _directCuts = 0;
                _crossCuts = 0;
                _directCutsLength = new MeasuredValue(0, MeasureSystem.Meter);
                _crossCutsLength = new MeasuredValue(0, MeasureSystem.Meter);
            }
            /// <summary>
            /// Sorting is by billet dimension, but AddMapsList never calls Sort; the list keeps the
            /// order in which items were added unless a caller sorts it.
            /// </summary>
            int IComparable.CompareTo(object obj)
            {
                MapsCountItem y = (MapsCountItem)obj;
                return _curr.Dimension.CompareTo(y._curr.Dimension);
            }
        }
    }

}
