/*
 * A ListView that works as a model view: each suitable model object gets a ListViewObserver, which
 * owns one ListViewItem whose Tag points back to the observer. The observer adds, rewrites or
 * removes its item as update codes arrive. After each update the list is enabled only while it has
 * items. A Full update of the view clears every item.
 */
using System;
using System.Windows.Forms;

using CyteRel.WinApp.Properties;
using CyteRel.Works.Core;

namespace CyteRel.WinApp.MvcControls
{
	public class MvcListView : ListView, IMvcView
	{
		#region Инкапсулированные переменные
		private Type _suitableType;
		public  Type   SuitableType { get { return _suitableType; } set { _suitableType = value; } }
		#endregion

		#region Реализация IMvcView
		#region Шаблонные функции Model/View синхронизации
		public virtual Observer CreateObserverFor(ModelObject obj)
		{
			return  new ListViewObserver();
		}
		public virtual void OnMvUpdate(Observer observer, UpdateCode ns) { }
		#endregion

		public virtual bool IsSuitable(ModelObject obj)
		{
			// Accepts an object when it inherits SuitableType.
			return Check.Inherits(obj, SuitableType);
		}

		public virtual void MvUpdateView(UpdateCode code)
		{
			if(code == UpdateCode.Full) Items.Clear();
			UpdateControlState();
		}
		#endregion

		#region Общие функции
		public virtual void UpdateControlState()
		{
			Enabled = this.Items.Count > 0;
		}
		#endregion

		#region MvcListView::ListViewObserver
		public class ListViewObserver : Observer, IEquatable<Guid>
		{
			#region Переменные
			public ListViewItem _item;
			#endregion

			#region Конструктор/Деструктор
			public ListViewObserver()
			{
				_item = null;
			}
			#endregion

			#region Наблюдатель
			public override string ToString()
			{
				INamed obj = base.ModelObject as INamed;
				return obj != null ? obj.Name : Strings.Unnamed;
			}
			#endregion

			#region Шаблонные функции Model/View синхронизации
			protected internal override void MvUpdate(UpdateCode code)
			{
				switch (code)
				{
				case UpdateCode.Full:
				case UpdateCode.Create:
					OnCreate();
					break;
				case UpdateCode.Delete:
				case UpdateCode.DeleteEverywhere:
					OnDelete();
					break;
				case UpdateCode.Modify:
				case UpdateCode.ModifyEverywhere:
					OnModify();
					break;
				}
				MvcListView view = (MvcListView)base.MvcView;
				view.UpdateControlState();
			}
			private void OnCreate()
			{
				MvcListView view = (MvcListView)base.MvcView;
				bool def = false, lck = false;
				_item = new ListViewItem(ItemColumns(ref def, ref lck));
				// The image index encodes the flags: defected adds 1 and locked adds 2, so both
				// set gives 3.
				_item.ImageIndex = (def ? 1 : 0) + (lck ? 2 : 0);
				_item.Tag = this;
				view.Items.Add(_item);
			}
			private void OnDelete()
			{
				MvcListView view = (MvcListView)base.MvcView;
				// Tag is cleared before removal so the detached item no longer refers back to this
				// observer.
				_item.Tag = null;
				view.Items.Remove(_item);
				_item = null;
			}
			private void OnModify()
			{
				MvcListView view = (MvcListView)base.MvcView;
				bool def = false, lck = false;

				string[] items = ItemColumns(ref def, ref lck);
				int imageIndex = 0;
				if (def) imageIndex = 1;
				if (lck) imageIndex += 2;
				
				// Only existing subitems are rewritten, so ItemColumns must return at least as
				// many strings as the item was created with.
				for(int i = 0; i < _item.SubItems.Count; i++)
					_item.SubItems[i].Text = items[i];
				_item.ImageIndex = imageIndex;
			}
			#endregion

			#region Интерфейс IEquatable<Guid>
			bool IEquatable<Guid>.Equals(Guid id)
			{
				// The model object is cast to UniqueObject and compared by its ID.
				return ((UniqueObject)ModelObject).ID == id;
			}
			#endregion

            /// <summary>
            /// The base version gives one column, the object's name, and sets neither flag;
            /// overrides can return more columns and set the flags.
            /// </summary>
            protected virtual string[] ItemColumns(ref bool defected, ref bool locked)
			{
				string[] items = { ToString() };
				return items;
			}
		}
		#endregion

    }
}
