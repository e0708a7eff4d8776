/*
 * A ToolStripComboBox used as a model view whose items are the observers themselves, read back by
 * casting each item to ToolStripComboBoxObserver. The control stays disabled unless it holds more
 * than one item, and a lone item is selected automatically.
 */
using System;
using System.Windows.Forms;

using CyteRel.WinApp.Properties;
using CyteRel.Works.Core;

namespace CyteRel.WinApp.MvcControls
{
	public class MvcToolStripCombo : ToolStripComboBox, IMvcView
	{
		#region Инкапсулированные переменные
		private Type _suitableType;
		public  Type   SuitableType { get { return _suitableType; } set { _suitableType = value; } }
		#endregion

		#region Реализация IMvcView
		#region Шаблонные функции Model/View синхронизации
		public virtual Observer CreateObserverFor(ModelObject obj)
		{
			return  new ToolStripComboBoxObserver();
		}
		#endregion

		public virtual bool IsSuitable(ModelObject obj)
		{
			return Check.Inherits(obj, SuitableType);
		}
        public virtual void OnMvUpdate(Observer observer, UpdateCode ns)
        {
            this.Enabled = this.Items.Count > 1; 
        }
        public new bool Enabled
        {
            get { return base.Enabled; }
            // Enabling succeeds only with two or more items; because it is declared with new,
            // setting Enabled through a ToolStripComboBox reference skips this check.
            set { base.Enabled = (this.Items.Count > 1) & (value); }
        } // Enabled
        public virtual void MvUpdateView(UpdateCode code)
        {
            if (code == UpdateCode.Full) this.Items.Clear();
            UpdateControlState();
        } // MvUpdateView

		#endregion

		#region Особенный общий интерфейс
		public virtual void UpdateControlState()
		{
			Enabled = this.Items.Count > 1;
			if(this.Items.Count == 1) this.SelectedIndex = 0;
		}
		#endregion

		#region Функция поиска
		public int FindObjectIndex(Guid id)
		{
			// Items are cast to ToolStripComboBoxObserver here, as in GetSelectedObject.
			for(int i = 0; i < this.Items.Count; i++)
				if(((UniqueObject)((ToolStripComboBoxObserver)Items[i]).ModelObject).ID == id) return i;
			// -1 means no item's model object has this ID; SelectObject passes it on as the
			// selected index, which leaves nothing selected.
			return -1;
		}
		#endregion

		#region Функция выбора элемента
		// Можно использовать выбор индекса непосредственно
		public void SelectObject(Guid id)
		{
			int index = FindObjectIndex(id);
			this.SelectedIndex = index;
		}
		#endregion

		#region template функция
		public T GetSelectedObject<T>() where T : class, IUnique
		{
			// Returns null when nothing is selected or the selected object is not a T.
			if(this.SelectedItem != null)
				return ((ToolStripComboBoxObserver)this.SelectedItem).ModelObject as T;
			else
				return null;
		}
		#endregion

    }
}
