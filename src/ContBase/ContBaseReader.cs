using drarebex.util;

namespace ContBase
{
	public class ContBaseReader
	{
		private ContBaseReader()
		{}

		/// <summary>
		/// read item according to object type
		/// </summary>
		/// <param name="ms">data on this item</param>
		/// <returns>data item</returns>
		public static ContItem readItem(IDataStream ms)
		{
			// The start position is kept so the item's own reader can read the type code again
			// from the beginning.
			long position = ms.GetPosition();
			ContItem item = null;
			try
			{
				// Only codes 10000 and 20000 are known; any other code leaves item null, the next
				// call throws, and the catch returns null.
				switch (ms.ReadInt())
				{
					case IContConst_Fields.ARC_TAG:
						item = new Arc();
						break;

					case IContConst_Fields.PLINE_TAG:
						item = new PolyLine();
						break;
				}

				ms.SetPosition(position);
				item.readItem(ms);
			}

			catch (System.Exception)
			{
				item = null;
			}

			return item;
		}
	}
}
