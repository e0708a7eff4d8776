using System;
using System.Security.Cryptography;
using System.Collections.Generic;

using WC = CyteRel.Works.Core;
using WCC = CyteRel.Works.Core.Catalogue;
using CyteRel.Works.Core;

namespace CyteRel.PDM
{
	/// <summary>
	/// Класс управления изменениями одного справочника. В одному момент времени может выполняться только
	/// одна транзакция.
	/// </summary>
	internal partial class VersionControl
	{
		#region Internal

		internal DocumentStorage Storage { get { return _storage; } }

		#endregion

		#region Ctor

		public VersionControl(DocumentStorage storage)
		{
			_storage = storage;
			// Empty means no transaction is running.
			_currentTransactionID = Guid.Empty;
			_changeLists = new Dictionary<Guid, ChangeList>();
		}

		#endregion

		#region Lists
		/// <summary>
		/// Lists are kept in the map until fixed or dropped.
		/// </summary>
		public IChangeList BeginChangeList()
		{
			var cl = new ChangeList(this);
			_changeLists.Add(cl.ID, cl);
			return cl;
		}

		public void ExecuteChangeList(IChangeList list)
		{
			if (_currentTransactionID != Guid.Empty)
				throw new ErrorException("Document database is executin transaction.");

			if (!_changeLists.ContainsKey(list.ID))
				throw new ErrorException("Unregistered change list.");

			var cl = _changeLists[list.ID];
			// An empty list, or one not in the Started state, is ignored and starts no transaction.
			if (!cl.IsEmpty && cl.State == ChangeList.StateCode.Started)
			{
				// Начинаем транзакцию и принимаем все вносимые в хранилище изменения. Эти изменения будут
				// зафиксированы или отвергнуты в зависимости от результата исполнения списка операций.
				_storage.Database.AcceptChanges();
				// Storage changes were accepted just before this, so a later RejectChanges reverts
				// only the changes this list makes.
				_currentTransactionID = cl.ID;
				cl.Execute();
			}
		}

		/// <summary>
		/// The list leaves the map after Fix, so a list cannot be fixed twice through this object.
		/// </summary>
		public void FixChangeList(IChangeList list, string saveTaskFilename, List<string> taskMaterials)
		{
			if (!_changeLists.ContainsKey(list.ID))
				throw new ErrorException("Unregistered change list.");

			// Only the list that ExecuteChangeList started may be fixed. Any other list throws, as
			// does a call while no transaction is running.
			if (_currentTransactionID != list.ID)
				throw new ErrorException("Document database is executin transaction.");

			var cl = _changeLists[list.ID];
			if (!cl.IsEmpty && cl.State == ChangeList.StateCode.Executed)
			{
				try
				{
					// Создаем файл заявки для сохранения в хранилище
					cl.Fix(saveTaskFilename, taskMaterials);
					// Принимаем изменения в хранилище
					_storage.Database.AcceptChanges();
					// Сохраняем на диск
					_storage.SaveData();
				}
				catch (Exception ex)
				{
					// В случае ошибки сохранения документов на диск откатываем все вносимые изменения.
					_storage.Database.RejectChanges();
					throw ex;
				}
				finally
				{
					// Runs on success and on failure alike, so a failed list is discarded and
					// another list can start a transaction.
					_currentTransactionID = Guid.Empty;
					RemoveChangeList(cl);
				}
			}
		}

		public void DropChangeList(IChangeList list)
		{
			if (!_changeLists.ContainsKey(list.ID))
				throw new ErrorException("Unregistered change list.");

			var cl = _changeLists[list.ID];
			if (_currentTransactionID == cl.ID)
			{
				// The list was executed but not fixed: revert its storage changes and end its transaction.
				_storage.Database.RejectChanges();
				_currentTransactionID = Guid.Empty;
			}
			cl.Drop();
			RemoveChangeList(cl);
		}
		#endregion Lists

		#region Place in/out documents

		public enum DocumentState { CheckedIn = 0, CheckedOut = 1, Locked = 2, Deleted = 3, InWork = CheckedOut };

		/// <summary>
		/// Deletes must use DeleteDocumentAction, since they act on the entity's registered links
		/// rather than a document set.
		/// </summary>
		public void EnlistDocumentAction(IChangeList list, Guid extEntity, IEnumerable<IDocument> documents, EnlistAction action)
		{
			if (action == EnlistAction.DeleteDocument)
				throw new InvalidOperationException("Deleting documents requires different interface");
			if (!_changeLists.ContainsKey(list.ID))
				throw new ErrorException("Unregistered change list.");

			_changeLists[list.ID].AddOperation(extEntity, documents, action);
		}

		public void DeleteDocumentAction(IChangeList list, Guid extEntity)
		{
			if (!_changeLists.ContainsKey(list.ID))
				throw new ErrorException("Unregistered change list.");

			_changeLists[list.ID].AddOperation(extEntity, EnlistAction.DeleteEntity);
		}

		#endregion

		#region Private

		private void RemoveChangeList(ChangeList cl)
		{
			try
			{
				cl.Delete();
			}
			finally
			{
				// The list leaves the registry even if Delete throws.
				_changeLists.Remove(cl.ID);
			}
		}

		// ID транзакции или Empty, если в данный момент транзакции нет
		private Guid _currentTransactionID;

		// Хранилище документов. 
		private readonly DocumentStorage _storage;

		//  Список списков операций
		private Dictionary<Guid, ChangeList> _changeLists;

		#endregion
	}
}
