using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Collections.Generic;

using CyteRel.PDM;
using CyteRel.Works.Assets;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Workflow;

using WC = CyteRel.Works.Core;

namespace CyteRel.Works.Server
{
	/// <summary>
	/// Реализует интерфейс IWorkflowOperation через сервер.
	/// </summary>
	[Guid("9714C8EB-BABE-4d73-A4BD-6812E8AF910B")]
	public class WorkflowOperation : WorkflowItem, IWorkflowOperation, IPdmRef, WC.IExternalReferring
	{
		/// <summary>
		/// Указатель на родительскую (заголовочную) рабочую задачу.
		/// </summary>
		private ManufacturingTask _task;

		/// <summary>
		/// Рабочий центр (тип станка).
		/// </summary>
		private WC.GuidPtr<Workplace> _workplacePtr;

		/// <summary>
		/// Points to the technological operation; its object may be created lazily on first access
		/// through Operation. Its type ID is the operation's kind, which GetFileLost creates anew.
		/// </summary>
		private WC.GuidPtr<ITechnologicalOperation> _operationPtr;
		
		public WorkflowOperation(ManufacturingTask task, Guid operationKindID) 
		{
			_task = task;
			_workplacePtr = new WC.GuidPtr<Workplace>(AssetManager.DefaultWorkplace);
			_operationPtr = new WC.GuidPtr<ITechnologicalOperation>(Guid.Empty, operationKindID) { Object = WorksOperationManager.NewInstance(operationKindID) };
		}

		public WorkflowOperation(ManufacturingTask task, Guid operationKindID, WorkflowOperation copy)
		{
			// This value is overwritten two lines below with the default workplace, so the copy's
			// workplace is not kept.
			_workplacePtr = new WC.GuidPtr<Workplace>(copy._workplacePtr);
			_task = task;
			_workplacePtr = new WC.GuidPtr<Workplace>(AssetManager.DefaultWorkplace);
			_operationPtr = new WC.GuidPtr<ITechnologicalOperation>(Guid.Empty, operationKindID) { Object = WorksOperationManager.NewInstance(operationKindID) };
		}


		public WorkflowOperation(ManufacturingTask task, WorkflowOperation copy, Guid id)
			: base(copy, id)
		{
			_task = task;
			_workplacePtr = new WC.GuidPtr<Workplace>(copy._workplacePtr);
			// The source operation takes the task's name and description only while it is cloned,
			// so the clone is made with them and the source keeps its own.
			TechnologicalOperation op = ((TechnologicalOperation)copy.Operation);
			string name = op.Name, description = op._description;
			op.SetName(task.Name);
			op._description = task.Description;

			// The clone, not the source operation, becomes owned by this operation.
			ITechnologicalOperation operationNative = (ITechnologicalOperation)op.Clone();
			op.SetName(name);
			op._description = description;
			_operationPtr = new WC.GuidPtr<ITechnologicalOperation>(Guid.Empty, copy._operationPtr.TypeID) { Object = operationNative };
	   }


		public WorkflowOperation(ManufacturingTask task, Guid ID, Guid operationKindID, Guid operationID)
			: base(ID)
		{
			_task = task;
			_workplacePtr = new WC.GuidPtr<Workplace>(AssetManager.DefaultWorkplace);
			// Only IDs are stored here; the object is created and its documents loaded on the
			// first read of Operation.
			_operationPtr = new WC.GuidPtr<ITechnologicalOperation>(operationID, operationKindID);
		}
		#region IWorkflowOperation Members

		/// <summary>
		/// Задача с наряд-заданием, в которую входит эта операция.
		/// </summary>
		public uint TaskNumber
		{
			get { return _task.Number; }
		}

		/// <summary>
		/// Дата задачи с наряд-заданием, в которую входит эта операция.
		/// </summary>
		public string TaskDate
		{
			get { return _task.DateTask.ToString(); }
		}

		/// <summary>
		/// Номер операции в задаче.
		/// </summary>
		public ushort Order
		{
			// Always 0; the position of the operation in the task is not tracked.
			get { return 0; }
		}

		/// <summary>
		/// Задача с наряд-заданием.
		/// </summary>
		public IManufacturingTask ManufacturingTask
		{
			get { return _task; }
		}


		/// <summary>
		/// Рабочий центр.
		/// </summary>
		public IWorkplace Workplace
		{
			get { return _workplacePtr.Object; }
		}


		/// <summary>
		/// ТО операции.
		/// </summary>
		public ITechnologicalOperation Operation
		{
			get
			{
				// On first access the operation is created and its documents loaded. If either
				// step fails the half-built object is dropped so the next access retries from
				// scratch.
				if(_operationPtr.Object == null)
				{
					try
					{
						WorksOperationManager.CreateOperation(_operationPtr);
						WorksOperationManager.LoadDocuments(this);
					}
					catch(Exception e)
					{
						_operationPtr.DropObject();
						// "throw e" resets the stack trace to this line.
						throw e;
					}
				}
				return _operationPtr.Object;
			}
		}

		public bool GetFileLost()
		{
			try
			{
				WorksOperationManager.CreateOperation(_operationPtr);
				// True when loading the documents fails. Unlike Operation, this always recreates
				// the operation, even if one already exists.
				return !WorksOperationManager.LoadDocuments(this);
			}
			catch(Exception e)
			{
				_operationPtr.DropObject();
				throw e;
			}
		}

		public ITechnologicalOperation CreateClientOperation(Guid id)
		{
			if(_operationPtr.Object == null)
			{
				try
				{
					WorksOperationManager.CreateOperation(_operationPtr, id);
				}
				catch(Exception e)
				{
					_operationPtr.DropObject();
					throw e;
				}
			}
			return _operationPtr.Object;
		}

		public IEnumerable<IDocument> Documents
		{
			get { return Operation.Documents; }
		}

		public IPersistent CreateDocument(Guid docId, Guid docClassId, UInt32 number)
		{
			// Only document number 0 is allowed.
			if (number > 0) {
				throw new ArgumentException ("Workflow operation contans only one document.");
			}
			return Operation.CreateDocument (docId, docClassId).Holder;
		}
		#endregion

		#region IExternalReferring Members

		public void OnLink(WC.IUnique item)
		{
		}

		public void OnUnLink(WC.IUnique item)
		{
		}

        #endregion
        #region IReferenceResolver Members

        public void ResolveReferences(WC.IReferenceResolver resolver)
        {
            resolver.ResolveReference<Workplace>(_workplacePtr);
            if(_operationPtr.Is<WC.IExternalReferring>())
                _operationPtr.As<WC.IExternalReferring>().ResolveReferences(resolver);
        }

        #endregion
    }
}
