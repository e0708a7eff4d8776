using System;
using System.ComponentModel;
using System.Windows.Forms;
using CyteRel.Works.Core;

namespace CyteRel.WinApp.MvcControls
{
  /// <summary>
  /// Представление модели в со списком выбора.
  /// </summary>
  public class MvcComboBox : ComboBox, IMvcView
  {
    #region Обязательные реализации
    private Type _suitableType;

    [Browsable(false)]
    public Type SuitableType
    {
      get { return _suitableType; }
      set { _suitableType = value; }
    }

    public virtual Observer CreateObserverFor(ModelObject obj)
    {
      return new ComboBoxObserver();
    }

    public virtual void OnMvUpdate(Observer observer, UpdateCode ns)
    {
      // With zero or one entries the box is disabled whatever the update.
      Enabled = Items.Count > 1;
    }

    public virtual bool IsSuitable(ModelObject obj)
    {
      return Check.Inherits(obj, SuitableType);
    }

    #endregion Обязательные реализации

    #region Специфические функции
    /// <summary>
    /// Hides the base property instead of overriding it, so the rule applies only through an
    /// MvcComboBox reference. A Control reference sets base.Enabled directly. Enabling with fewer
    /// than two entries has no effect.
    /// </summary>
    public new bool Enabled
    {
      get
      {
        return base.Enabled;
      }

      set
      {
        base.Enabled = (Items.Count > 1) && value;
      }
    }

    /// <summary>
    /// Обработать событие обновления контрола.
    /// </summary>
    public virtual void MvUpdateView(UpdateCode code)
    {
      // Create empties the list, and observers then add their entries again.
      if (code == UpdateCode.Create)
      {
        Items.Clear();
      }

      UpdateControlState();
    }

    /// <summary>
    /// Обеспечивает соответствие состояния контрола содержимому.
    /// </summary>
    public virtual void UpdateControlState()
    {
      // A single entry is selected automatically, since the disabled box gives no way to pick it.
      Enabled = Items.Count > 1;

      //в случае если список состоит из одного
      //элемента проивзодится его принудительный выбор
      if (Items.Count == 1)
      {
        SelectedIndex = 0;
      }
    }

    /// <summary>
    /// Индекс в списке по значению идентификатора.
    /// </summary>
    /// <param name="id">Идентификатор.</param>
    /// <returns>Индекс. Если элемент не найден, возвращается -1.</returns>
    public int FindObjectIndex(Guid id)
    {
      for (int i = 0; i < Items.Count; i++)
      {
        // Every entry must be a ComboBoxObserver over a UniqueObject. The scan is linear.
        if (((UniqueObject)((ComboBoxObserver)Items[i]).ModelObject).ID == id)
        {
          return i;
        }
      }

      return -1;
    }

    /// <summary>
    /// Выделить элемент по значению идентификатора наблюдаемого объекта.
    /// </summary>
    /// <param name="id">Идентификатор.</param>
    public void SelectObject(Guid id)
    {
      int j = FindObjectIndex(id);
      // An unknown id gives -1, which clears the selection.
      SelectedIndex = j;
    }

    /// <summary>
    /// Выбранный объект приведенный к типу.
    /// </summary>
    /// <typeparam name="T">Тип выбранного объекта.</typeparam>
    /// <returns>Выбранный объект.</returns>
    public T GetSelectedObject<T>()
            where T : class, IUnique
    {
      // Returns null when nothing is selected or the object is not a T.
      return SelectedItem != null ? ((ComboBoxObserver)SelectedItem).ModelObject as T : null;
    }

    #endregion Специфические функции
  }
}
