using System;
using CyteRel.Works.Core;
using CyteRel.WinApp.Properties;

namespace CyteRel.WinApp.MvcControls
{
  /// <summary>
  /// Наблюдатель за объектом модели в представлении ToolStripComboBox-а.
  /// Предоставляет типовую реализацию обновления объекта.
  /// </summary>
  public class ToolStripComboBoxObserver : Observer, IEquatable<Guid>
  {
    /// <summary>
    /// Название наблюдаемого объекта модели (если объект имплементирует INamed)
    /// или текст <b>Безымянный</b>.
    /// </summary>
    /// <returns>Название наблюдаемого объекта модели.</returns>
    public override string ToString()
    {
      // This is the displayed text of the entry.
      return ModelObject is INamed ? ((INamed)ModelObject).Name : Strings.Unnamed;
    }

    /// <summary>
    /// Обновляет ToolStripComboBoxc (в следующем порядке):
    /// Создает/добавляет наблюдатель;
    /// Удаляет/забирает наблюдатель;
    /// </summary>
    /// <param name="code">Код обновления.</param>
    protected internal override void MvUpdate(UpdateCode code)
    {
      // Update and Change leave Items untouched. Only the control state is refreshed, and that
      // happens for every code.
      switch (code)
      {
        case UpdateCode.Create:
        case UpdateCode.Add:
          OnCreate();
          break;

        case UpdateCode.Delete:
        case UpdateCode.Erase:
          OnDelete();
          break;
      }

      ((MvcToolStripCombo)MvcView).UpdateControlState();
    }

    /// <summary>
    /// Добавляет наблюдатель в список Items.
    /// </summary>
    private void OnCreate()
    {
      ((MvcToolStripCombo)MvcView).Items.Add(this);
    }

    /// <summary>
    /// Удаляет наблюдатель из списка Items.
    /// </summary>
    private void OnDelete()
    {
      ((MvcToolStripCombo)MvcView).Items.Remove(this);
    }

    bool IEquatable<Guid>.Equals(Guid id)
    {
      // The observed object must be a UniqueObject, otherwise the cast throws.
      return ((UniqueObject)ModelObject).ID == id;
    }
  }
}
