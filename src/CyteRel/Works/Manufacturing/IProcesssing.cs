namespace CyteRel.Works.Manufacturing
{
	/// <summary>
	/// Содержит IProcesssing - производственная технология изготовления детали в виде обработки
	/// одной простой детали как 2D либо как 3D (например - фрезерование).
	/// </summary>
	public interface IProcesssing : IDetailOperation
	{
		/// <summary>
		/// Входящая из предыдущей техоперации (материальная) компонента 
		/// (заготовка детали или отход).
		/// </summary>
		IBillet Billet { get; }
	}
}
