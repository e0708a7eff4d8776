namespace ContBase
{
	/// <summary>
	/// Элемент пути: объект ContItem и информация - как его обходить.
	/// Как обходить задается параметром bool m_beginFirst объекта: true  - с начала, 
	/// false - с конца.
	/// </summary>
	public class ContPathItem
	{
		public ContItem m_item;
		public bool m_beginFirst = true;
		
		public ContPathItem(ContItem item, bool beginFirst)
		{
			m_item = item;
			m_beginFirst = beginFirst;
		}

		/// <summary>
		/// The direction flag is read before the item, matching writeItem. null means the item
		/// could not be read.
		/// </summary>
		public virtual ContPathItem readItem(drarebex.util.IDataStream ms)
		{
			ContPathItem pathItem = new ContPathItem(null, false);
			pathItem.m_beginFirst = ms.ReadBoolean();
			pathItem.m_item = ContBaseReader.readItem(ms);
			if (pathItem.m_item == null) 
			{
				return null;
			}
			return pathItem;
		}
		
		public virtual void writeItem(drarebex.util.IDataStream ms)
		{
			ms.WriteBoolean(m_beginFirst);
			m_item.writeItem(ms);
		}
	}
}
