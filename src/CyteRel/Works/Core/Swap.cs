namespace CyteRel.Works.Core
{
  /// <summary>
  /// Логические методы макросы для алгоритмов
  /// </summary>
  public static class Swap
  {
    /// <summary>
    /// Обмен объектов 
    /// </summary>
    /// <typeparam name="T">Тип параметров</typeparam>
    /// <param name="o1">Первый обмениваемый объект (Т.е. после обмена о1 = старый_о2)</param>
    /// <param name="o2">Второй обмениваемый объект (Т.е. после обмена о2 = старый_о1)</param>
    public static void swap<T>(ref T o1, ref T o2)
    {
      // если два объекта одинаковы, то обмен делать нет смысла
      if (ReferenceEquals(o1, o2))
      {
        return;
      }
      //  иначе обмениваем объекты
      T tmp = o1;
      o1 = o2;
      o2 = tmp;
      return;
    }
  }

}
