/*
 * Declares the notification codes, callback delegates and interfaces that connect the parts of a
 * cutting task. ICuttingTaskManager is the hub: it exposes the cutting, detail-list and allowance
 * managers plus the operation and billet, and broadcasts NotifyCode values through NotifyChanges.
 * Parts implementing IManagedPart hold a Manager back-reference and receive the same codes through
 * OnNotify. IManufacturingTaskManager hands out task managers by index and also receives
 * notifications, together with the task manager that raised them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CyteRel.Works.Assets;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Workflow;
using MeasureSystem = CyteRel.Works.Core.Measures.MeasureSystem;

namespace CyteRel.bCUT.Controls
{
    /// <summary>
    /// Запросы для событий
    /// </summary>
    public enum NotifyCode
    { 
        /// <summary>
        /// Values are numbered from 0 in declaration order, so inserting a code in the middle
        /// renumbers every code after it.
        /// </summary>
        ReadProperties,         // Запрос на чтение параметров раскроя
        ClearMaps,              // Запрос на очистку карт раскроя
        DeleteTicket,           // Запрос на удаление карты раскроя
        Update,                 // Запрос на обновление интерфейса
        UpdateProperties,       // Запрос на обновление таблицы параметров раскроя
        StartLayout,            // Запрос на старт пробного раскроя
        Running,                // Запрос на запуск расчета
        LayoutSucceeded,
        Stopped,                // Запрос на останов пробного раскроя
        UpdateDetails,          // Запрос на обновление информации о деталях
        InsertDetailStart,      // Начало вставки детали в карту
        InsertDetailEnd,        // Конец вставки детали в карту
        GridSelectionChanged,
        SelectMachine,
        SetComplect,
        TestDetails,
        Test,
        CheckConfirmation,
        ReclcContour,
        Initial
    }

    #region Делегаты описывающие события

    /// <summary>
    /// The ref parameter lets a handler assign the caller's CuttingDetail variable, while the bool
    /// is returned separately.
    /// </summary>
    public delegate bool OnGetSelectedDetail(ref CuttingDetail detail);
	public delegate int OnGetSelectedDetailNumber();
    public delegate uint OnGetSelectedDetailQuantity();
    public delegate void OnDetailSelected(UInt32 detailNumber);
    public delegate void OnDetailChanged();
    public delegate void OnDetailsNotify(NotifyCode code);

    public delegate void PropertiesChangedHandler();
    internal delegate bool MaterialChangingHandler();
    internal delegate void OperationChangedHandler(NotifyCode state);

    #endregion
	
    #region Interface IValidatedGridView

    /// <summary>
    /// Grid views receive each ValidatedTextBoxCell through InitCellValidator.
    /// </summary>
    interface IValidatedGridView
    {
        void InitCellValidator(ValidatedTextBoxCell cell);
    }

    #endregion

    #region Interface ICuttingManager

    /// <summary>
    /// Combines the manager link and notifications of IManagedPart with MVC attach and detach.
    /// </summary>
    interface ICuttingManager : IManagedPart, IMvcViewContainer
    {
        ISawMachine Machine { get; }                    // Станок для раскроя
        SawingProcess SawingRegime { get; }             // Режим раскроя
        bool HasTickets { get; }                        // Есть ли раскроечные карты для операции
        void LayoutDetails(bool recalc);
        Reporting.TicketsReportDocument CreatePrintDocument(int number);
    }

    #endregion

    #region Interface IDetailListManager

    interface IDetailListManager : IManagedPart
    {
        bool IsCompleted();
        uint ScheduledCount { get; }
        void ClearUnplaced();
        /// <summary>
        /// Takes another details manager as its argument.
        /// </summary>
        void RefineUnplaced(IDetailListManager manager);
        void ShowDetail(uint detailNumber);
        bool CreateSet(uint count);
        bool NotComplectDetail();
        void DeleteNotComplectDetail();
        bool GetSelectedDetail(ref CuttingDetail detail);
        uint GetSelectedDetailQuantity();
        int GetSelectedDetailNumber();
        void SetDetailsAllowance(AllowanceChangeMode mode, int index);
        void AddDetails(List<object[]> data, bool replace, bool groupDetails, ISheetBillet billet, uint set);
        /// <summary>
        /// Takes a bool mask and returns a bool.
        /// </summary>
        bool CalculateEdgeMaterialUsage(bool [] usageMask);
        void AddDetail(DataGridViewRow row);
        void AddDetail(DataGridViewRow row, List<EdgeUtils.ChangePair> changes);
        void DeleteDetail(DataGridViewRow row);
        DataGridViewRowCollection DetailRows { get; }
        bool CompareDetails();
    }

    #endregion

    #region Interface IEdgeCoveringManager

    interface IEdgeCoveringManager : IMvcViewContainer
    {
        void UpdateStatistics();
        /// <summary>
        /// Write-only, so implementers receive the operation but do not expose it.
        /// </summary>
        ICuttingTaskManager CurrentOperation { set; }
    }

    #endregion

    #region Interface ICuttingTaskManager

    interface ICuttingTaskManager
    {
        IManufacturingTaskManager ManufacturingTaskManager { get; }
        AllowanceManager AllowanceManager { get; }
        ICuttingManager CuttingManager { get; }
        IDetailListManager DetailsManager { get; }
        ISawing Operation { get; }
        EdgeCoveringOperation EdgeCoveringOperation { get; }
        IWorkflowOperation WorkflowOperation { get; }
        ISheetBillet Billet { get; }

        /// <summary>
        /// Holds DisplayMode flags, so Both covers the map and details views at once.
        /// </summary>
        DisplayMode ViewMode { get; set; }

        MeasuredValue GetMaterialUsage(IManufacturingMaterial m);
        void CalculateMaterialUsage();

        void NotifyChanges(NotifyCode state);

        // извещение о смене материала листа
        void ChangeMaterial(object sender, EventArgs e);
        
        /// <summary>
        /// With several subscribers, the raiser sees only the bool returned by the last handler
        /// invoked.
        /// </summary>
        event MaterialChangingHandler MaterialChanging;
        event PropertiesChangedHandler MaterialChanged;
        event OperationChangedHandler OperationChanged;
    }

    #endregion

    #region Interface IManagedPart

    interface IManagedPart
    {
        /// <summary>
        /// Settable, so a part can be linked to its manager after it is constructed.
        /// </summary>
        ICuttingTaskManager Manager { get; set; }

        void OnSchemaChanged();
        void OnNotify(NotifyCode code);
    }

    #endregion

    #region Interface IManufacturingTaskManager

    interface IManufacturingTaskManager
    {
		bool Editable{ get; }
        IManufacturingTask Task { get; }
        IEdgeCoveringManager EdgeCoveringManager { get; }
        ICuttingTaskManager GetTaskManager(uint index);
        /// <summary>
        /// Passes the sending task manager along with the code, so the receiver can tell which
        /// operation raised it.
        /// </summary>
        void OnNotify(ICuttingTaskManager manager, NotifyCode code);
        void ManageDetails(ICuttingTaskManager operation);
        void RefineUnplaced(ICuttingTaskManager operation);
        void DeleteOperation(ICuttingTaskManager operation);
        void FixTask();
        bool FixTaskEnable();
        void SeparateTask();
        bool SeparateTaskEnable();
    }

    #endregion

    #region IMvcViewContainer

    interface IMvcViewContainer
    {
        /// <summary>
        /// Paired calls for attaching and detaching the view.
        /// </summary>
        void MvcAttach();
        void MvcDetach();
    }

    #endregion

    #region Icon

    interface IIconic
    {
        Image Icon { get; set; }
        bool Iconic { get; }
    }

    #endregion
}
