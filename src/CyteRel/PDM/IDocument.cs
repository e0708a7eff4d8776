using System;
using CyteRel.Works.Core;

namespace CyteRel.PDM
{
	/// <summary> Document attached to an entity. </summary>
	public interface IDocument : IUnique
	{
		/// <summary>
		/// Content that is saved and loaded for this document.
		/// </summary>
		IPersistent Holder		{ get; }
		Guid DocumentClass		{ get; }
		uint Version			{ get; }
		string Name				{ get; }
		string Description		{ get; }

		/// <summary>
		/// Called when the document is taken out of its container.
		/// </summary>
		void OnDocumentRemoved();
	}
}
