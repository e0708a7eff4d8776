namespace CyteRel.Render
{
    /// <summary>
    /// Столбцы списка деталей, по которым он сортируется (настройка SortColumn).
    /// </summary>
    public enum DetailColumn { Length, Width, Name, Code, Comments }
}
