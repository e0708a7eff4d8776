using System;
using System.IO;

namespace CyteRel.Works.Core
{
	/// <summary>
	/// Логические методы макросы для алгоритмов
	/// </summary>
	public static class Check
	{
		/// <summary>
		/// Проверка на то, наследует ли объект obj интерфейсу или классу type
		/// </summary>
		/// <param name="obj">Проверяемый объект</param>
		/// <param name="type">Тип, определяющий класс, интерфейс, от которого предположительно наследует объект</param>
		public static bool Inherits(object obj, Type type)
		{
			// Throws if obj is null. For an interface this checks every interface the type
			// implements, including inherited ones. For a class it walks the base chain and stops
			// before object.
			Type objType = obj.GetType();
			if (type.IsInterface)
			{
				Type[] iTypes = objType.GetInterfaces();
				for (int i = 0; i < iTypes.Length; i += 1)
				{
					if (iTypes[i] == type)
					{
						return true;
					}
				}
				return false;
			}
			else
			{
				// Passing typeof(object) always gives false.
				for (Type t = objType; t != typeof(object); t = t.BaseType)
				{
					if (t == type)
					{
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Конфигурационный файл. Проверка на наличие и загрузка введенного конфигурационного файла
		/// </summary>
		/// <param name="folder">Папка</param>
		/// <param name="file">Файл</param>
		/// <param name="defaultValue">Значение</param>
		public static string SafeLoadFile(string folder, string file, string defaultValue)
		{
			string value;

			FileInfo fInfo = new FileInfo(Path.Combine(folder, file));
			if (!fInfo.Exists)
			{
				using (StreamWriter sw = fInfo.CreateText())
				{
					sw.Write(defaultValue);
					value = defaultValue;
				}
			}
			else
			{
				using (StreamReader sr = fInfo.OpenText())
				{
					value = sr.ReadToEnd();
				}
			}
			return value;
		}

		/// <summary>
		/// Конфигурационный файл. Создание введенного конфигурационного файла при его отсутствии
		/// </summary>
		/// <param name="folder">Папка</param>
		/// <param name="file">Файл</param>
		/// <param name="defaultValue">Значение</param>
		public static void EnsureConfigFileExists(string folder, string file, string defaultValue)
		{
			DirectoryInfo dInfo = new DirectoryInfo(folder);
			if (!dInfo.Exists)
			{
				dInfo.Create();
				// Refresh updates the cached Exists state after Create.
				dInfo.Refresh();
			}
			FileInfo fInfo = new FileInfo(Path.Combine(folder, file));
			if (!fInfo.Exists)
			{
				using (StreamWriter sw = fInfo.CreateText())
				{
					sw.Write(defaultValue);
				}
			}
		}
	}
}
