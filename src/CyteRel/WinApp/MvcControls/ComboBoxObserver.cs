using System;
using CyteRel.Works.Core;
using CyteRel.WinApp.Properties;

namespace CyteRel.WinApp.MvcControls
{
  /// <summary>
  /// Наблюдатель за объектом модели в представлении ComboBox-а.
  /// Предоставляет типовую реализацию обновления объекта.
  /// </summary>
  public class ComboBoxObserver : Observer, IEquatable<Guid>
  {
    /// <summary>
    /// Название наблюдаемого объекта модели (если объект имплементирует INamed)
    /// или текст <b>Безымянный</b>.
    /// </summary>
    /// <returns>Название наблюдаемого объекта модели.</returns>
    public override string ToString()
    {
      // The combo box shows entries through ToString, so this is the displayed text.
      return ModelObject is INamed ? ((INamed)ModelObject).Name : Strings.Unnamed;
    }

    /// <summary>
    /// Обновляет ComboBox (в следующем порядке):
    /// Создает/добавляет наблюдатель;
    /// Удаляет/забирает наблюдатель;
    /// Обновляет наблюдатель;
    /// </summary>
    /// <param name="code">Код обновления.</param>
    protected internal override void MvUpdate(UpdateCode code)
    {
      // Create and Add append without checking for duplicates. Update re-adds only when missing.
      // UpdateControlState runs for every code, including unhandled ones.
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

        case UpdateCode.Update:
        case UpdateCode.Change:
          OnUpdate();
          break;
      }

      ((MvcComboBox)MvcView).UpdateControlState();
    }

    /// <summary>
    /// Добавляет наблюдатель в список Items.
    /// </summary>
    private void OnCreate()
    {
      ((MvcComboBox)MvcView).Items.Add(this);
    }

    /// <summary>
    /// Обновляет наблюдатель в списке надложений.
    /// </summary>
    private void OnUpdate()
    {
      MvcComboBox cbx = (MvcComboBox)MvcView;

      //В некоторых случаях мы сами контролируем добавление вручную
      if (!cbx.Items.Contains(this))
      {
        // Covers observers whose entry was never added or was removed.
        cbx.Items.Add(this);
      }
    }

    /// <summary>
    /// Удаляет наблюдатель из списка Items.
    /// </summary>
    private void OnDelete()
    {
      ((MvcComboBox)MvcView).Items.Remove(this);
    }

    bool IEquatable<Guid>.Equals(Guid id)
    {
      // The observed object must be a UniqueObject, otherwise the cast throws.
      return ((UniqueObject)ModelObject).ID == id;
    }
  }
}
