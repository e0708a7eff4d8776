namespace CyteRel.Works.Manufacturing
{
	/// <summary>
	/// Содержит IDetailRepository - репозитарий записей описаний выкраиваемых деталей на сервере. 
	/// </summary>
	public interface IDetailRepository
	{
        /// <summary>
        /// Регистрация описаний выкраиваемых деталей, используемых для (быстрого) генерирования 
        /// новых рекордов выкраиваемой детали.
        /// </summary>
        /// <param name="detail">Описание выкраиваемой детали.</param>
		void RegisterTemplate(IBlankingDetail detail);

        /// <summary>
        /// Возвратить найденную в репозитарии деталь.
        /// </summary>
		IBlankingDetail FindByTemplate(IBlankingDetail detail);
	}
}
