using System.IO;

namespace CyteRel.Works.Communication
{
    /// <summary>
    /// Описывает функционал администрирования базы данных.
    /// </summary>
    public interface IDatabaseAdministrator
    {
        /// <summary>
        /// Очищает базу данных.
        /// </summary>
        /// <param name="restoreDefault">Признак "Восстановить параметры по умолчанию".</param>
        void ClearAll(bool restoreDefault);

        /// <summary>
        /// Очищает базу заданий.
        /// </summary>
        void ClearTasks();

        /// <summary>
        /// Выбирает папку с базой данных.
        /// </summary>
        /// <param name="folder">Папка.</param>
        void SelectDatabase(DirectoryInfo folder);

        /// <summary>
        /// Перемещает базу данных.
        /// </summary>
        /// <param name="folder">Папка, куда будет произведено копирование.</param>
        void MoveDatabase(DirectoryInfo folder);

        /// <summary>
        /// Создает резервную копию.
        /// </summary>
        /// <param name="folder">Папка, куда будет произведена запись архива.</param>
        void CreateBackUp(DirectoryInfo folder);

        /// <summary>
        /// Восстанавливает из резервую копию.
        /// </summary>
        /// <param name="folder">Папка с архивом.</param>
        void RestoreBackUp(DirectoryInfo folder);

        /// <summary>
        /// Возвращает путь к базе данных.
        /// </summary>
        string DatabasePath { get; }

        /// <summary>
        /// Возвращает версию используемой базы данных.
        /// </summary>
        string DatabaseVersion { get; }

        /// <summary>
        /// Возвращает текущий язык интерфейса базы данных.
        /// </summary>
        string DatabaseLocale { get; }

        /// <summary>
        /// Applies the locale and version given by the configurator to the database.
        /// </summary>
        void ApplyConfiguration(IDatabaseConfigurator configurator);
    }
}
