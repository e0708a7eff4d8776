/*
 * Interface pairing an item with its typed DataRow and a way to create one.
 */
using System.Data;

#nullable enable

namespace CyteRel.PDM.History
{
    interface IDatabaseItem<T>
        where T : DataRow
    {
        T Row { get; }

        T CreateRow();
    }
}
