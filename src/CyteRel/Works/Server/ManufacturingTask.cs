/*
 * Manages one manufacturing task: a workflow item whose sawing operations are stored in the
 * inherited `_workflow` map, keyed by the GUID of the operation type. Every query and edit reaches
 * these operations through `GetOperationCount<ISawing>` and `GetOperation<ISawing>`, so any
 * operation scheduled under the `ISawing` key is visible to all of them. `Clone` copies the task
 * while keeping its identifiers. `Copy` builds a new task with fresh identifiers and rebuilds each
 * qualifying sawing, together with its detail schedule and cutting tickets. The remaining methods
 * fall into three groups: read-only checks of whether an edge material, material, billet, scrap
 * map or machine is used; sheet-scrap reservation and ticket removal; and merging another task's
 * sawings into this one by matching sheets.
 */
namespace CyteRel.Works.Server
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    using CyteRel.Works.Core;
    using CyteRel.Works.Manufacturing;
    using CyteRel.Works.Workflow;
    /// <summary>
    /// Represents a task on manufacturing. This class
    /// is the <see cref="CyteRel.Works.Server.WorkflowItem">WorkflowItem</see>
    /// and acts as <see cref="ITask">ITask</see>.
    /// </summary>
    [Guid("5B4A91D3-BF49-4079-8D85-1FFD3B3779E0")]
    public class ManufacturingTask : WorkflowItem, IManufacturingTask, INodeTask
    {
        /// <summary>
        /// Backs both `Lock`, which can be read and written, and `Locked`, which is read-only;
        /// neither of them changes `_lockGuid`.
        /// </summary>
        private bool _lock;
        /// <summary>
        /// The task number, exposed as `Number` and `NumberTask`; it takes part in `Equals` and is
        /// exchanged by `ReplaceContent`.
        /// </summary>
        private uint _number;
        /// <summary>
        /// Assigned through `Description`, which turns null into an empty string and writes the
        /// same value into the inherited `Comment`.
        /// </summary>
        private string _description;
        /// <summary>
        /// `Guid.Empty` means no particular user holds the lock.
        /// </summary>
        private Guid _lockGuid = Guid.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="ManufacturingTask">ManufacturingTask</see> class.
        /// </summary>
        public ManufacturingTask() : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ManufacturingTask">ManufacturingTask</see> class.
        /// </summary>
        /// <param name="id">The GUID identifier of the <see cref="ManufacturingTask">ManufacturingTask</see>.</param>
        public ManufacturingTask(System.Guid id) : base(id)
        {
        }

        /// <summary>
        /// Used by `Clone`. It keeps the task ID via `base(copy, copy.ID)`, copies the description
        /// and number, and rebuilds every workflow child as a new `WorkflowOperation` owned by this
        /// task under the same key. Each child must be a `WorkflowOperation`, or the cast throws
        /// `InvalidCastException`.
        /// </summary>
        protected ManufacturingTask(ManufacturingTask copy) : base(copy, copy.ID)
        {
            _description = copy._description;
            _number = copy._number;

            foreach (var key in copy._workflow.Keys)
            {
                foreach (IWorkflowItem item in copy._workflow[key])
                {
                    // Passing `item.ID` gives each rebuilt operation the same identifier as its
                    // source, so the clone matches the original ID for ID.
                    WorkflowOperation op = new WorkflowOperation(this, (WorkflowOperation)item, item.ID);
                    AddChild(key, op);
                }
            }
        }
        /// <summary>
        /// Used by `Copy`. Only the new `id` reaches the base, and `_number` and `_description`
        /// keep their defaults. For each source child, a temporary operation is built to reach its
        /// `Sawing`. A new sawing is scheduled only when the source has both a billet and a
        /// machine; the settings, detail schedule and tickets are then copied into it.
        /// </summary>
        public ManufacturingTask(ManufacturingTask copy, Guid id) : base(id)
        {
            foreach (var key in copy._workflow.Keys)
            {
                foreach (IWorkflowItem item in copy._workflow[key])
                {
                    // Create new SawingGUID
                    System.Guid newGuid = System.Guid.NewGuid();
                    // This wrapper, with its fresh GUID, is only used to read the source operation
                    // through `op.Operation`; it is never added as a child.
                    WorkflowOperation op = new WorkflowOperation(this, (WorkflowOperation)item, newGuid);

                    // The `as` cast gives null for any operation that is not a `Sawing`.
                    Sawing CopyOperation = (TechnologicalOperation)op.Operation as Sawing;
                    // Sawings that lack a billet or a machine get no counterpart in the copy.
                    if ((CopyOperation.Billet != null) && (CopyOperation.Machine != null))
                    {
                        // The key is the `ISawing` interface GUID, the same key
                        // `GetOperation<ISawing>` reads, so the copied sawing is found by every
                        // query in this class.
                        System.Guid guid = typeof(ISawing).GUID;
                        WorkflowOperation WOp = new WorkflowOperation(this, guid);
                        AddChild(guid, WOp);

                        // The operation created for the `ISawing` key is expected to implement
                        // `ISawing`, or this cast throws.
                        ISawing sawing = (ISawing)WOp.Operation;

                        // These values are assigned from the source sawing as they are; the edge
                        // schema below is the exception and is rebuilt instead of assigned.
                        sawing.Billet           = CopyOperation.Billet;
                        sawing.BilletsCount     = CopyOperation.BilletsCount;
                        sawing.Machine          = CopyOperation.Machine;
                        sawing.Regime           = CopyOperation.Regime;
                        sawing.TaskDate         = CopyOperation.TaskDate;
                        sawing.TaskName         = CopyOperation.TaskName;
                        sawing.TaskComment      = CopyOperation.TaskComment;
                        sawing.TaskNumber       = CopyOperation.TaskNumber;
                        sawing.Settings         = CopyOperation.Settings;
                        IEdgeCoveringSchema Edges = CopyOperation.EdgeCovering;
                        // `CreateBySchema` fills the new sawing's own edge schema from the source
                        // schema, rather than replacing the schema object.
                        sawing.EdgeCovering.CreateBySchema(Edges);

                        // Сopy produced details
                        IEnumerator<DetailSet<ISawing, CuttingDetail>> Detailsets = CopyOperation.DetailSchedule.Details;
                        // `PreviousDetailIDs` and `CurDetailIDs` run in parallel: position k holds
                        // a processed source detail ID and the new ID made for it. For example,
                        // processed details A and B give [A, B] and [A', B']. `AttachDetails`
                        // relies on this pairing when it moves tickets over.
                        List<System.Guid> PreviousDetailIDs = new List<System.Guid>();
                        // Both lists collect entries from every detail set of this sawing, so
                        // tickets that reference processed details from any set can be mapped.
                        List<System.Guid> CurDetailIDs = new List<System.Guid>();
                        while (Detailsets.MoveNext())
                        {
                            System.Guid CuttingditailId = Guid.NewGuid();
                            // Each set gets a new template detail with a new ID, whether or not it
                            // has processed details.
                            CuttingDetail Det = new CuttingDetail(Detailsets.Current.Template, CuttingditailId);
                            // Копируются детали для производства
                            if (Detailsets.Current.ProcessedCount == 0)
                            {
                                // A set with nothing processed is copied as a plain schedule line
                                // that keeps its unprocessed count and state.
                                DetailSet<ISawing, CuttingDetail> line = sawing.DetailSchedule.AddDetail(Det);
                                line.UnprocessedCount = Detailsets.Current.UnprocessedCount;
                                line.State = Detailsets.Current.State;
                            }
                            else
                            {
                                // Копируются обработанные детали
                                List<System.Guid> prodCopyDetails = new List<System.Guid>();
                                // This first pass over the processed details only generates the
                                // new IDs. `prodCopyDetails` holds the IDs for this set alone, in
                                // the same order as the processed details.
                                IEnumerator<CuttingDetail> Processed = Detailsets.Current.ProcessedDetails.GetEnumerator();
                                while (Processed.MoveNext())
                                {
                                    PreviousDetailIDs.Add(Processed.Current.ID);
                                    Guid newGuidDetail = Guid.NewGuid();
                                    CurDetailIDs.Add(newGuidDetail);
                                    prodCopyDetails.Add(newGuidDetail);
                                }
                                // A fresh enumerator walks the same processed details again, so
                                // `ScheduleDetails` receives them in the order in which
                                // `prodCopyDetails` was filled, along with the set's total count
                                // and state.
                                sawing.DetailSchedule.ScheduleDetails(Det, Detailsets.Current.ProcessedDetails.GetEnumerator(),
                                    Detailsets.Current.Count, Detailsets.Current.State, prodCopyDetails);
                            }
                        }
                        //сopy ticket

                        ISawingInfoDoc CopyInfoDocument = CopyOperation.InfoDocument;
                        // Each source group opens a new group on the copy with `BeginTicketGroup`,
                        // and its tickets are then added under the same group index.
                        for (uint group = 0; group < CopyInfoDocument.TicketGroupsCount; group++)
                        {
                            sawing.BeginTicketGroup();
                            // `i` is the number of tickets in the group and `j` the position
                            // within it, so groups with no tickets add nothing.
                            for (uint i = CopyInfoDocument.TicketsInGroup(group), j = 0; j < i; j++)
                            {
                                CuttingTicket InstTicket = CopyInfoDocument.GetGroupTicket(group, j);

                                System.Guid newGuicCT = System.Guid.NewGuid();
                                // The copied ticket gets a new ID and is bound to the new sawing,
                                // while its operation data comes from the source ticket.
                                CuttingTicket CopyTicket = new CuttingTicket(InstTicket.Operation, newGuicCT, sawing);
                                // `AttachDetails` maps the source ticket's details onto the copy's
                                // schedule, translating the old processed-detail IDs to the new
                                // ones through the parallel lists.
                                CopyTicket.AttachDetails(InstTicket, CopyTicket.Operation.DetailSchedule, PreviousDetailIDs, CurDetailIDs);

                                // The ticket is added to the group opened just before this loop.
                                sawing.AddTicket(CopyTicket, group);
                            }
                        }
                    }
                }
            }
        }

        #region ICloneable Members

        /// <summary>
        /// `Clone` keeps every identifier, whereas `Copy` produces fresh ones.
        /// </summary>
        public object Clone()
        {
            return new ManufacturingTask(this);
        }

        #endregion

        #region IEquatable<ManufacturingTask> Members

        /// <summary>
        /// Anything that is not a `ManufacturingTask` becomes null here and is passed on to the
        /// typed overload.
        /// </summary>
        public bool Equals(IModifiable other)
        {
            return Equals(other as ManufacturingTask);
        }

        /// <summary>
        /// The base comparison runs first; after it, only the number and the description are
        /// compared, so lock state and lock user do not affect equality.
        /// </summary>
        public bool Equals(ManufacturingTask other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            if (_number != other._number || _description != other._description)
            {
                return false;
            }
            return true;
        }

        #endregion

        /// <summary>
        /// `base.ReplaceContent` runs before the type check, so for an unsuitable type the base
        /// part has already been processed when the exception is thrown.
        /// </summary>
        public override void ReplaceContent(IModifiable other)
        {
            base.ReplaceContent(other);
            if (!(other is ManufacturingTask))
            {
                throw new ArgumentException("Unsuitable object type.");
            }
            ManufacturingTask task = (ManufacturingTask)other;
            // The values are exchanged, not copied: `other` ends up with this task's former number
            // and description.
            Swap.swap(ref _number, ref task._number);
            Swap.swap(ref _description, ref task._description);
        }

        /// <summary>
        /// Gets a value indicating whether start of task manufacturing.
        /// </summary>
        /// <value>If <b>true</b> return the hasProcessed property of task.
        /// If <b>false</b> return <b>false</b>.
        /// </value>
        public bool HasProcessed
        {
            get
            {
                // Computed on every read; the result is not cached.
                return GetHasProcessed();
            }
        }

        /// <summary>
        /// Returns true as soon as any detail set of any sawing has a `ProcessedCount` above zero.
        /// For example, two sawings whose sets have processed counts 0, 0 and 3 give true. A task
        /// with no sawings gives false.
        /// </summary>
        private bool GetHasProcessed()
        {
            // Try to get right operation
            uint count = GetOperationCount<ISawing>();
            for (uint i = 0; i < count; i++)
            {
                IWorkflowOperation workOp = GetOperation<ISawing>(i);
                if (null != workOp)
                {
                    // Try to get ISawing
                    ISawing curSawing = workOp.Operation as ISawing;
                    if (null != curSawing)
                    {
                        {
                            IEnumerator<DetailSet<ISawing, CuttingDetail>> details = curSawing.DetailSchedule.Details;
                            while (details.MoveNext())
                            {
                                if (details.Current.ProcessedCount > 0)
                                {
                                    // Operation on the job manufactured
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the task has been blocked.
        /// </summary>
        /// <value>
        /// <b>true</b> if task is blocked; otherwise, <b>false</b>.
        /// </value>
        public bool Lock
        {
            get
            {
                return _lock;
            }

            // Setting the lock leaves `_lockGuid` as it is, so the lock user must be set
            // separately.
            set
            {
                _lock = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the task has been blocked.
        /// </summary>
        /// <value>
        /// <b>true</b> if task is blocked; otherwise, <b>false</b>.
        /// </value>
        public bool Locked
        {
            // Reads the same field as `Lock`.
            get
            {
                return _lock;
            }
        }

        /// <summary>
        /// Sets GUID user,which performs blocking assignment, If Guid.Empty blocking is not installed Specific user.
        /// </summary>
        /// <value>
        /// <b>User GUID</b> if task is blocked by user;  otherwise Guid.Empty.
        /// </value>
        public Guid LockUserGuid
        {
            get
            {
                return _lockGuid;
            }

            // Independent of `Lock`; a user GUID can be stored while `_lock` is false.
            set
            {
                _lockGuid = value;
            }
        }
        /// <summary>
        /// Gets or sets the number of the task.
        /// </summary>
        /// <value>
        /// The number.
        /// </value>
        public uint Number
        {
            get
            {
                return _number;
            }
            set
            {
                _number = value;
            }
        }

        #region ITask Members

        /// <summary>
        /// Gets or sets the description of the task.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                // Null is stored as an empty string. For example, `Description = null` leaves both
                // `_description` and `Comment` equal to `""`.
                _description = Comment = value == null ? string.Empty : value;
            }
        }

        #endregion

        #region IElementTask Members

        /// <summary>
        /// The task is itself the full task, so nothing is loaded.
        /// </summary>
        public IManufacturingTask LoadRealTask()
        {
            return this;
        }

        public uint NumberTask
        {
            get { return _number; }
        }

        /// <summary>
        /// Mirrors the inherited `ID`.
        /// </summary>
        public Guid Id
        {
            get { return ID; }
        }

        public DateTime DateTask
        {
            // Mirrors the inherited `ExecutingTime`.
            get { return ExecutingTime; }
        }

        #endregion

        #region IManufacturingTask Members

        /// <summary>
        /// Adds a new operation under the GUID of `T`, so later `GetOperationCount&lt;T&gt;` and
        /// `GetOperation&lt;T&gt;` calls include it. The returned object is the same one stored in
        /// the workflow.
        /// </summary>
        public IWorkflowOperation ScheduleOperation<T>() where T : class, ITechnologicalOperation
        {
            Guid guid = typeof(T).GUID;
            WorkflowOperation op = new WorkflowOperation(this, guid);
            AddChild(guid, op);

            return op;
        }
        public void DeleteOperation(IWorkflowOperation operation)
        {
            // The key is the GUID of the operation object's runtime type, whereas
            // `ScheduleOperation` keys entries by the GUID of the type argument, such as
            // `ISawing`.
            Guid guid = operation.Operation.GetType().GUID;
            DeleteChild(guid, operation);
        }
        public uint GetOperationCount<T>() where T : class, ITechnologicalOperation
        {
            Guid guid = typeof(T).GUID;
            // A key with no entries gives 0, so every loop over the operations of that type is
            // skipped.
            if (_workflow.ContainsKey(guid))
            {
                return (uint)_workflow[guid].Count;
            }
            return 0;
        }
        public IWorkflowOperation GetOperation<T>(uint i) where T : class, ITechnologicalOperation
        {
            Guid guid = typeof(T).GUID;
            // `GetChild` resolves the operation by type key and index; the result is cast to
            // `IWorkflowOperation`.
            return (IWorkflowOperation)GetChild(guid, i);
        }
        public IManufacturingTask Copy()
        {
            // Each call makes a new task ID and runs the deep-copy constructor, which also gives
            // new IDs to operations, details and tickets.
            Guid guid = Guid.NewGuid();
            ManufacturingTask copy = new ManufacturingTask(this, guid);
            return copy;
        }
        /// <summary>
        /// Returns true as soon as any sawing operation reports a lost file through `GetFileLost`.
        /// A task with no sawings returns false.
        /// </summary>
        public bool FileLost()
        {
            ITechnologicalOperation operation;
            bool res = false;
            // Try to get right operation
            uint count = GetOperationCount<ISawing>();
            for (uint i = 0; i < count; i++)
            {
                operation = GetOperation<ISawing>(i).Operation;
                // `GetOperation<ISawing>(i)` is called a second time here, rather than reusing the
                // value fetched on the line above.
                res = GetOperation<ISawing>(i).GetFileLost();
                if (res == true)
                    return res;
            }
            return res;
        }
        /// <summary>
        /// Проверяет используется ли кромка в загруженных операциях.
        /// </summary>
        /// <param name="edgeID"></param>
        /// <returns></returns>
        public bool ContainEdge(Guid edgeID)
        {
            // Walks every edge alias of every sawing. Aliases without material are skipped through
            // `HasMaterial` before their material ID is compared.
            uint count = GetOperationCount<ISawing>();
            for (uint i = 0; i < count; i++)
            {
                ITechnologicalOperation tecOp = GetOperation<ISawing>(i).Operation;
                if (tecOp is ISawing)
                {
                    ISawing sawing = (ISawing)tecOp;
                    IEdgeCoveringSchema schema = sawing.EdgeCovering;
                    int countAliases = schema.AliasCount;
                    for (int j = 0; j < countAliases; j++)
                    {
                        EdgeAlias alias = schema.GetAlias(j);
                        if ((alias.HasMaterial) && (alias.Material.ID == edgeID))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Проверяет используется ли материал в загруженных операциях.
        /// </summary>
        /// <param name="materialID"></param>
        /// <returns></returns>
        public bool ContainMaterial(Guid materialID)
        {
            uint count = GetOperationCount<ISawing>();
            for (uint i = 0; i < count; i++)
            {
                ITechnologicalOperation tecOp = GetOperation<ISawing>(i).Operation;
                if (tecOp is ISawing)
                {
                    ISawing sawing = (ISawing)tecOp;
                    // A sawing whose billet or billet material is null counts as not using the
                    // material.
                    if ((null != sawing) && (null != sawing.Billet) && (null != sawing.Billet.Material))
                    {
                        if (sawing.Billet.Material.ID == materialID)
                        {
                            return true;
                        }

                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Проверяет используется ли в на пилении в данной задаче заготовка
        /// </summary>
        /// <param name="billetID">Идентификатор заготовки</param>
        /// <returns>true - заготовка используется, в противном случае - false.</returns>
        public bool ContainBillet(Guid billetID)
        {
            // Compares the billets of the cutting tickets in the instruction document, not
            // `sawing.Billet`; true on the first match in any group.
            uint count = GetOperationCount<ISawing>();
            for (uint i = 0; i < count; i++)
            {
                ITechnologicalOperation tecOp = GetOperation<ISawing>(i).Operation;
                if (tecOp is ISawing)
                {
                    ISawing sawing = (ISawing)tecOp;
                    ISawingInfoDoc instructions = sawing.InfoDocument;
                    for (uint group = 0, groupCount = instructions.TicketGroupsCount; group < groupCount; group++)
                    {
                        for (uint pos = 0, posCount = instructions.TicketsInGroup(group); pos < posCount; pos++)
                        {
                            CuttingTicket ticket = instructions.GetGroupTicket(group, pos);
                            if (ticket.Billet.ID == billetID)
                                return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Проверяет используется ли в на пилении в данной задаче раскроечная карта
        /// </summary>
        /// <param name="scrapID">Идентификатор раскроечной карты</param>
        /// <returns>true - раскроечная карта используется, в противном случае - false.</returns>
        public bool ContainScrap(Guid scrapID)
        {
            // Uses the same ticket scan as `ContainBillet`. Any exception while fetching an
            // operation is swallowed and that operation is skipped.
            uint count = GetOperationCount<ISawing>();
            for (uint opind = 0; opind < count; opind++)
            {
                ITechnologicalOperation tecOp = null;
                try
                {
                    tecOp = GetOperation<ISawing>(opind).Operation;
                }
                catch (Exception)
                {
                }
                if ((tecOp != null) && (tecOp is ISawing))
                {
                    ISawing sawing = (ISawing)tecOp;
                    ISawingInfoDoc instructions = sawing.InfoDocument;
                    for (uint group = 0, groupCount = instructions.TicketGroupsCount; group < groupCount; group++)
                    {
                        for (uint pos = 0, posCount = instructions.TicketsInGroup(group); pos < posCount; pos++)
                        {
                            CuttingTicket ticket = instructions.GetGroupTicket(group, pos);
                            if (ticket.Billet.ID == scrapID)
                                return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the number of cut cards in document instructions
        /// </summary>
        /// <param name="scrapID"></param>
        /// <returns></returns>
        public int CountScrap(Guid scrapID)
        {
            // Counts every matching ticket across all groups and sawings. For example, two
            // matching tickets in group 0 and one in group 1 give 3. Operations that throw while
            // being fetched add nothing.
            uint count = GetOperationCount<ISawing>();
            int countScrap = 0;
            for (uint opind = 0; opind < count; opind++)
            {
                ITechnologicalOperation tecOp = null;
                try
                {
                    tecOp = GetOperation<ISawing>(opind).Operation;
                }
                catch (Exception)
                {
                }
                if ((tecOp != null) && (tecOp is ISawing))
                {
                    ISawing sawing = (ISawing)tecOp;
                    ISawingInfoDoc instructions = sawing.InfoDocument;
                    for (uint group = 0, groupCount = instructions.TicketGroupsCount; group < groupCount; group++)
                    {
                        for (uint pos = 0, posCount = instructions.TicketsInGroup(group); pos < posCount; pos++)
                        {
                            CuttingTicket ticket = instructions.GetGroupTicket(group, pos);
                            if (ticket.Billet.ID == scrapID)
                                countScrap++;
                        }
                    }
                }
            }
            return countScrap;
        }

        /// <summary>
        /// Проверяет используется ли используется ли станок для покрытия кромкой в загруженных операциях.
        /// </summary>
        /// <param name="machineID"></param>
        /// <returns></returns>
        public bool ContainEdgeCoveringMachine(Guid machineID)
        {
            // Each sawing's edge-covering machine is compared by ID; the first match returns true.
            uint count = GetOperationCount<ISawing>();
            for (uint i = 0; i < count; i++)
            {
                ITechnologicalOperation tecOp = GetOperation<ISawing>(i).Operation;
                if (tecOp is ISawing)
                {
                    ISawing sawing = (ISawing)tecOp;
                    // A sawing with no edge covering machine does not match.
                    if ((null != sawing.EdgeCovering.Machine) && (sawing.EdgeCovering.Machine.ID == machineID))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Проверяет используется ли используется ли распильный станок в загруженных операциях.
        /// </summary>
        /// <param name="machineID"></param>
        /// <returns></returns>
        public bool ContainSawingMachine(Guid machineID)
        {
            uint count = GetOperationCount<ISawing>();
            for (uint i = 0; i < count; i++)
            {
                ITechnologicalOperation tecOp = GetOperation<ISawing>(i).Operation;
                // The `as` cast plus the null check skip non-sawing operations and sawings without
                // a machine.
                ISawing sawing = tecOp as ISawing;
                if ((null != sawing) && (null != sawing.Machine))
                {
                    if (sawing.Machine.ID == machineID)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Удаляет зарезервированные раскроечными картами листовые отходы
        /// </summary>
        /// <param name="scrapList"></param>
        /// <param name="free"></param>
        public void DelReservedScraps(List<ISheetScrap> scrapList, bool free)
        {
            // Each ticket cut from a sheet scrap releases one reserved unit. When `free` is true,
            // that unit moves to the free quantity. For example, a scrap with `ReservedQuantity` 2
            // used by two tickets ends at 0 and, with `free` set, gains 2 free. A scrap already at
            // 0 reserved is left unchanged but is still collected.
            uint count = GetOperationCount<ISawing>();
            for (uint opind = 0; opind < count; opind++)
            {
                ITechnologicalOperation tecOp = null;
                try
                {
                    tecOp = GetOperation<ISawing>(opind).Operation;
                }
                catch (Exception)
                {
                }
                if ((tecOp != null) && (tecOp is ISawing))
                {
                    ISawing tecSawing = (ISawing)tecOp;
                    ISawingInfoDoc instructions = tecSawing.InfoDocument;
                    for (uint group = 0, groupCount = instructions.TicketGroupsCount; group < groupCount; group++)
                    {
                        for (uint pos = 0, posCount = instructions.TicketsInGroup(group); pos < posCount; pos++)
                        {
                            CuttingTicket ticket = instructions.GetGroupTicket(group, pos);
                            if (ticket.Billet is ISheetScrap)
                            {
                                ISheetScrap sheetScrap = (ISheetScrap)ticket.Billet;
                                if (sheetScrap.ReservedQuantity >= 1)
                                {
                                    sheetScrap.ReservedQuantity -= 1;
                                    if (free)
                                    {
                                        sheetScrap.FreeQuantity += 1;
                                    }
                                }
                                // The list keeps each scrap once, even when several tickets use
                                // it; entries already present from the caller are not added again.
                                if (!scrapList.Contains(sheetScrap))
                                {
                                    scrapList.Add(sheetScrap);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Удаляет все раскроечные карты из всех операций распила, которые есть в задаче.
        /// </summary>
        /// <param name="scrapList">Список раскроечных карт</param>
        public bool DelScrapMaps(List<ISheetScrap> scrapList)
        {
            // Becomes true when at least one ticket cut from a sheet scrap is found in any sawing.
            bool result = false;

            uint opercount = GetOperationCount<ISawing>();

            // `opercount` is unsigned, so this exits only when there are no sawing operations.
            if (opercount <= 0) return result;

            for (uint oper = 0; oper < opercount; oper++)
            {
                ITechnologicalOperation tecOp = GetOperation<ISawing>(oper).Operation;
                if (tecOp is ISawing)
                {
                    ISawing tecSawing = (ISawing)tecOp;
                    ISawingInfoDoc instructions = tecSawing.InfoDocument;

                    List<CuttingTicket> deletedCards = new List<CuttingTicket>();

                    // Groups are visited from the last to the first; the cast to `int` lets the
                    // loop end after group 0.
                    for (int group = (int)instructions.TicketGroupsCount - 1; group >= 0; group--)
                    {
                        uint posCount = instructions.TicketsInGroup((uint)group);

                        for (uint pos = 0; pos < posCount; pos++)
                        {
                            CuttingTicket ticket = instructions.GetGroupTicket((uint)group, pos);
                            if (ticket.Billet is ISheetScrap)
                            {
                                ISheetScrap sheetScrap = (ISheetScrap)ticket.Billet;
                                deletedCards.Add(ticket);
                                result = true;
                            }
                        }
                        // Tickets are removed only after the whole group has been read, so
                        // removals do not shift positions while `GetGroupTicket` is still indexing
                        // that group.
                        int groupScrapCount = deletedCards.Count;
                        for (int delGrCrd = 0; delGrCrd < groupScrapCount; delGrCrd++)
                        {
                            tecSawing.RemoveTicket(deletedCards[delGrCrd]);
                        }
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Выполняет добавление задачи
        /// </summary>
        /// <param name="addTask">Добавляемая задача</param>
        /// <param name="joinDetails">потребность в объединении деталей с одинаковым шаблоном</param>
        /// <param name="originalTaskName">Разметка имени задачи, для определения какую задачу мы добавили в данную выполняем всегда</param>
        public void AddTask(ManufacturingTask addTask, bool joinDetails, bool originalTaskName)
        {
            // With `originalTaskName` set, every imported detail is marked with the added task's
            // name; otherwise the marker is an empty string.
            string importName = originalTaskName ? addTask.Name : string.Empty;
            uint opercount = addTask.GetOperationCount<ISawing>();
            for (uint oper = 0; oper < opercount; oper++)
            {
                IWorkflowOperation workOp = addTask.GetOperation<ISawing>(oper);
                if (null != workOp)
                {
                    ISawing sawing = workOp.Operation as ISawing;
                    if (null != sawing)
                    {
                        // Each sawing of the added task is merged separately, so one added task
                        // can feed several existing sawings or create new ones.
                        AddOperation(sawing, importName, joinDetails);
                    }
                }
            }

        }
        /// <summary>
        /// Merges one sawing into this task. The target is an existing sawing on the same sheet, or
        /// a newly scheduled one that copies the billet, machine and task fields and receives fixed
        /// settings. Edge aliases are then aligned, and the source details are appended to the
        /// target's schedule.
        /// </summary>
        private void AddOperation(ISawing op, string importName, bool joinDetails)
        {
            ISawing sawing = GetOperation(op);
            bool newSawing = false;
            if (null == sawing)
            {
                newSawing = true;
                sawing = (ISawing)ScheduleOperation<ISawing>().Operation; 
                sawing.Billet = op.Billet;
                sawing.BilletsCount = op.BilletsCount;
                // These settings and the scrap mode are fixed values, not copied from `op`.
                sawing.UseScrapMode = ScrapUsage.SawingMode;
                sawing.Machine = op.Machine;
                sawing.TaskDate = op.TaskDate;
                sawing.TaskName = op.TaskName;
                sawing.TaskComment = op.TaskComment;
                sawing.TaskNumber = op.TaskNumber;
                sawing.Settings.FirstCut = SawingSettings.Direction.LeftToRight;
                sawing.Settings.CuttingMethod = SawingSettings.Optimization.Optimized1;
                sawing.Settings.StripeMode = true;
                sawing.Settings.BandsMode = SawingSettings.SortBands.Hight;
                sawing.Settings.FixDepth = 5;
            }
            IEnumerator<DetailSet<ISawing, CuttingDetail>> details = op.DetailSchedule.Details;
            ProductionSchedule<ISawing, CuttingDetail> tasks = sawing.DetailSchedule;
            List<EdgeUtils.ChangePair> replaced = new List<EdgeUtils.ChangePair>();
            {
                IEdgeCoveringSchema scheme = sawing.EdgeCovering;
                // A new sawing starts with a cleared schema and takes every alias of `op` with its
                // name, allowance and material.
                if (newSawing)
                {
                    scheme.Clear();
                    for (int i = 0; i < op.EdgeCovering.AliasCount; i++)
                    {
                        EdgeAlias alias = op.EdgeCovering.GetAlias(i);
                        int index = scheme.AddAlias(alias.Name);
                        scheme.GetAlias(index).Allowance = alias.Allowance;
                        scheme.GetAlias(index).Material = alias.Material;
                    }
                }
                else
                {
                    // Each incoming alias is matched against the existing schema by material name,
                    // or by both materials being null. When the matched names differ, an
                    // old-to-new pair is recorded so the incoming details can be renamed.
                    for (int i = 0; i < op.EdgeCovering.AliasCount; i++)
                    {
                        EdgeAlias alias = op.EdgeCovering.GetAlias(i);
                        bool same = false;
                        for (int j = 0; j < scheme.AliasCount; j++)
                        {
                            EdgeAlias alias2 = scheme.GetAlias(j);
                            if (((null == alias.Material) && (null == alias2.Material)) ||
                                ((null != alias.Material) && (null != alias2.Material) && (alias.Material.Name == alias2.Material.Name)))
                            {
                                same = true;
                                if (alias.Name.CompareTo(alias2.Name) != 0)
                                {
                                    EdgeUtils.ChangePair oldNewPair = new EdgeUtils.ChangePair(alias.Name, alias2.Name);
                                    replaced.Add(oldNewPair);
                                }
                                break;
                            }
                        }
                        if (!same)
                        {
                            // An unmatched alias is appended under the next name from
                            // `EdgeUtils.EdgeAliases`. For example, with 2 aliases present it
                            // takes `EdgeAliases[2]`. When the schema already holds as many
                            // aliases as that array, the method returns and no details from `op`
                            // are added.
                            if (scheme.AliasCount < EdgeUtils.EdgeAliases.Length)
                            {
                                int index = scheme.AliasCount;

                                string edgeName = alias.Name;
                                string find = EdgeUtils.EdgeAliases[index];

                                var newAlias = new EdgeAlias(alias);
                                newAlias.Name = find;

                                index = scheme.AddAlias(newAlias);

                                // The name is read back after `AddAlias`, and a rename pair is
                                // recorded only when it differs from the incoming name.
                                string edgeRealName = scheme.GetAlias(index).Name;
                                scheme.GetAlias(index).Allowance = alias.Allowance;
                                scheme.GetAlias(index).Material = alias.Material;

                                if (edgeName.CompareTo(edgeRealName) != 0)
                                {
                                    EdgeUtils.ChangePair oldNewPair = new EdgeUtils.ChangePair(edgeName, edgeRealName);
                                    replaced.Add(oldNewPair);
                                }
                            }
                            else
                                return;
                        }
                    }
                }
            }
            // Each incoming set becomes a new detail from its template, with edges renamed through
            // the recorded pairs. It is added with the source count, joined with matching details
            // when `joinDetails` is set, marked `Ready`, and carries the template's rotation flag
            // and the import marker.
            while (details.MoveNext())
            {
                CuttingDetail detail = new CuttingDetail(details.Current.Template);

                if (replaced.Count > 0)
                {
                    EdgeUtils.ChangeDetailsEdges(detail, replaced);
                }
                DetailSet<ISawing, CuttingDetail> sawingDetails = tasks.AddDetail(detail, details.Current.Count, joinDetails);
                sawingDetails.State = DetailSetState.Ready;
                sawingDetails.Template.CanRotate = details.Current.Template.CanRotate;
                sawingDetails.SetImportInfo(importName);//Устанавливаем маркер импорта. 
            }
        }
        /// <summary>
        /// Находит операцию распила в данной задаче с таким же листом как и передаваемая операция распила.
        /// </summary>
        /// <param name="op">Операция распила с листом, по которому производится поиск.</param>
        /// <returns></returns>
        private ISawing GetOperation(ISawing op)
        {
            // Returns the first sawing in this task that is on the same sheet as `op`, or null if
            // none is.
            uint count = this.GetOperationCount<ISawing>();
            for (uint i = 0; i < count; i++)
            {
                IWorkflowOperation workOp = this.GetOperation<ISawing>(i);
                if (null != workOp)
                {
                    ISawing sawing = workOp.Operation as ISawing;
                    if (null != sawing)
                    {
                        ISheetBillet sheet = sawing.Billet;
                        ISheetBillet opSheet = op.Billet;
                        // When this sawing's billet has a non-empty ID, the match is by billet ID
                        // only. Otherwise the fallback compares material ID, dimension, effective
                        // dimension and material name.
                        if ((null != sheet) && (sheet.ID != System.Guid.Empty))
                        {
                            // A null billet in op does not match on this branch.
                            if ((null != opSheet) && (sheet.ID == opSheet.ID))
                            {
                                return sawing;
                            }
                        }
                        else if ((null != sheet) && (null != opSheet) && (null != opSheet.Material) &&
                            sheet.Material.ID == opSheet.Material.ID &&
                            (sheet.Dimension == opSheet.Dimension) &&
                            (sheet.EffectiveDimension == opSheet.EffectiveDimension) &&
                            (sheet.Material.Name == opSheet.Material.Name))
                        {
                            return sawing;
                        }
                    }
                }
            }
            return null;
        }

        #endregion
    }
}
