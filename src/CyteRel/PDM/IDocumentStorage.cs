/*
 * Declares a document storage server for external modules. It creates change lists and takes them
 * back to execute, fix or drop them. It binds modules, loads entity documents and enlists
 * per-entity document actions into a change list.
 */
using System;
using System.Collections.Generic;
using CyteRel.Remoting;

namespace CyteRel.PDM
{
	/// <summary> Server storing documents of external modules. </summary>
	public interface IDocumentStorage : IServer
	{
		void BindModule( IExternalModule module );
		void DeleteModuleDocuments( IExternalModule module );
		IChangeList CreateChangeList();
		void ExecuteChangeList( IChangeList list );
		void FixChangeList( IChangeList list );
		/// <summary>
		/// This overload also takes a save task file name and a list of material strings.
		/// </summary>
		void FixChangeList( IChangeList list, string saveTaskFilename, List<string> taskMaterials );
		void DropChangeList( IChangeList list );
		bool LoadEntityDocuments( IPdmRef extEntity );
		/// <summary>
		/// Any EnlistAction name is accepted, but aliases such as Save or DeleteEntity have the
		/// same values as Create or Delete.
		/// </summary>
		void EnlistDocumentAction( IChangeList list, IPdmRef extEntity, EnlistAction action );
		void DeleteDocumentAction( IChangeList list, Guid extEntity );
	}
}
