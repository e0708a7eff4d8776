/*
 * Abstract document base: subclasses supply the holder and class id, while the version defaults to
 * 1, the description is empty and removal does nothing. DocumentSerializer writes Version and
 * checks it on reading.
 */
using System;
using CyteRel.Works.Core;

namespace CyteRel.PDM
{
	/// <summary>
	/// Документ (деталь, сборка, ЭД...)
	/// </summary>
	public abstract class Document: NamedUniqueObject, IDocument, IUnique
	{
    #region Объектная модель
    protected Document () { }

    protected Document (Guid id): base (string.Empty, id) { }
    protected Document (string name, Guid id): base (name, id) {}

    public abstract IPersistent Holder { get; }

    public  virtual uint Version { get { return 1; } }
    #endregion

    #region Интерфейс IDocument
    public virtual void OnDocumentRemoved ()
    {
    }

    public string Description { get { return string.Empty; } }

    public abstract Guid DocumentClass { get; }
    #endregion

  }
}
