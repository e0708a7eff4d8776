/*
 * Base for workflow tasks and operations: a named model object with an execution state, start
 * time, expected duration, comment, and child items grouped by a Guid kind in a sorted list.
 * AddChild fills the groups, and DeleteChild and GetChild find items by kind. Childs and
 * GetReferredItems walk all groups in key order. ReplaceContent exchanges this content with
 * another WorkflowItem.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;

using CyteRel.Works.Core;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Workflow;


namespace CyteRel.Works.Server
{
	/// <summary>
	/// Объект производственной работы
	/// </summary>
	public abstract class WorkflowItem : NamedModelObject, IWorkflowItem, IReferring
	{
		#region IEquatable<IWorkflowItem> Members

		public bool Equals(IWorkflowItem other)
		{
			base.Equals(other);

			return false;
		}

		#endregion

		#region IModifiable Members

		/// <summary>
		/// The check accepts any IWorkflowItem, but the cast needs other to derive from
		/// WorkflowItem. Children are swapped as whole collections, and the comment is not
		/// exchanged.
		/// </summary>
		public virtual void ReplaceContent(IModifiable other)
		{
			if (!(other is IWorkflowItem))
				throw new ArgumentException("Unsuitable object type. Expected IWorkflowItem.");

			WorkflowItem item = (WorkflowItem)other;
			string name = _name;
			_name = item._name;
			item._name = name;

			OperationState state = _state;
			_state = item._state;
			item._state = state;

			DateTime date = _executingDate;
			_executingDate = item._executingDate;
			item._executingDate = date;

			TimeSpan span = _duration;
			_duration = item._duration;
			item._duration = span;

			SortedList<Guid, List<IWorkflowItem>> workflow = _workflow;
			_workflow = item._workflow;
			item._workflow = workflow;
		}

		#endregion

		// Default construstor, see deserialization:
		protected WorkflowItem()
			: this(UniqueObject.NewObjectID)
		{
			_workflow = new SortedList<Guid, List<IWorkflowItem>>();
		}
		
		protected WorkflowItem(Guid id)
			: base(id)
		{
			_state = OperationState.Undefined;
			// A new item starts in the undefined state, stamped with the current local time and
			// with zero duration.
			_executingDate = DateTime.Now;
			_duration = TimeSpan.Zero;

			_workflow = new SortedList<Guid, List<IWorkflowItem>>();
		}

		protected WorkflowItem(WorkflowItem copy, Guid id)
			: base(copy, id)
		{
			_state = copy._state;
			_executingDate = copy.ExecutingTime;
			_duration = copy.Duration;

			// The copy takes state, time and duration but starts with no children.
			_workflow = new SortedList<Guid, List<IWorkflowItem>>();
		}

		/// <summary>
		/// Date of executing.
		/// </summary>
		private DateTime _executingDate; 

		/// <summary>
		/// Duration of executing.
		/// </summary>
		private TimeSpan _duration;

		/// <summary>
		/// Состояние.
		/// </summary>
		private OperationState _state; 

		#region IWorkflowItem Members

		/// <summary>
		/// Время начала иполнения.
		/// </summary>
		public DateTime ExecutingTime
		{
			get { return _executingDate; }
			set { _executingDate = value; }
		}

		/// <summary>
		/// Предполагаемая продолжительность операции.
		/// </summary>
		public TimeSpan Duration
		{
			get { return _duration; }
			set { _duration = value; }
		}

		/// <summary>
		/// Состояние выполнения.
		/// </summary>
		public int State
		{
			get { return (int)_state; }
			// Any integer is stored as an OperationState without a range check.
			set { _state = (OperationState)value; }
		}

		/// <summary>
		/// Название.
		/// </summary>
		public new string Name
		{
			get { return base.Name; }
			set { base.SetName(value); }
		}

		/// <summary>
		/// Комментарий к операции.
		/// </summary>
		private string _comment = string.Empty;
		public string Comment
		{
			get { return _comment; }
			set { _comment = value; }
		}
		
		/// <summary>
		/// Коллекция вложенных в операцию / задачу объектов.
		/// </summary>
		protected SortedList<Guid, List<IWorkflowItem>> _workflow;

		public IEnumerable<IWorkflowItem> Childs
		{
			get
			{
				// Items come out grouped by kind in ascending Guid key order, and within a kind in
				// the order they were added. Nothing runs until the sequence is enumerated.
				foreach(List<IWorkflowItem> l in _workflow.Values)
					foreach(IWorkflowItem wi in l)
						yield return wi;
			}
		}

		#endregion

		#region IReferring Members

		public void GetReferredItems(List<Link> links)
		{
			if(_workflow == null || _workflow.Values == null)
				return;

			for(int i = 0; i < _workflow.Values.Count; ++i)
				for(int j = 0; j < _workflow.Values[i].Count; ++j)
					links.Add(new Link(_workflow.Values[i][j], true));
		}

		#endregion

		/// <summary>
		/// Добавление вложенного в задачу объекта.
		/// </summary>
		public void AddChild(Guid kind, IWorkflowItem child)
		{
			if(_workflow == null)
				return;
			// The first child of a kind creates that kind's list. The same child may be added more
			// than once.
			if(!_workflow.ContainsKey(kind))
				_workflow.Add(kind, new List<IWorkflowItem>());

			_workflow[kind].Add(child);
		}

		/// <summary>
		/// Wraps the child's ID so FindIndex matches children by ID rather than by reference.
		/// </summary>
		private struct OperationSearcher
		{
			readonly Guid _id;
			public OperationSearcher(IWorkflowItem item)
			{
				_id = item.ID;
			}

			public bool Compare(IWorkflowItem ptr)
			{
				return ptr.ID == _id;
			}
		}


		protected void DeleteChild(Guid kind, IWorkflowItem child)
		{
			// An empty collection returns quietly. In a non-empty one, an unknown kind throws, and
			// so does a child that is not found.
			if(_workflow == null || _workflow.Count == 0)
				return;

			if(!_workflow.ContainsKey(kind))
				throw new ArgumentException("Invalid operation type ID: " + kind.ToString());

			OperationSearcher search = new OperationSearcher(child);

			int index = _workflow[kind].FindIndex(search.Compare);
			if(index == -1)
				throw new ArgumentException("Task does not contais an operation with specified ID: " + child.ID.ToString());

			_workflow[kind].RemoveAt(index);
		}


		protected IWorkflowItem GetChild(Guid kind, uint i)
		{
			if(_workflow == null || _workflow.Count == 0)
				return null;

			if(!_workflow.ContainsKey(kind))
				throw new ArgumentException("Invalid operation type ID: " + kind.ToString());

			// Because i is unsigned it cannot be negative, so this single check keeps the int cast
			// in range. An index past the end yields null.
			if(i >= _workflow[kind].Count)
				return null;

			return _workflow[kind][(int)i];
		}

		/// <summary>
		/// Follows the same lookup rules as GetChild.
		/// </summary>
		protected IWorkflowItem GetChildLost(Guid kind, uint i)
		{
			if (_workflow == null || _workflow.Count == 0)
				return null;

			if (!_workflow.ContainsKey(kind))
				throw new ArgumentException("Invalid operation type ID: " + kind.ToString());

			if (i >= _workflow[kind].Count)
				return null;

			return _workflow[kind][(int)i];
		}
	} // WorkflowItem
} // namespace CyteRel.Works.Server
