/*
 * Writes a document inside a wrapper element that carries its class id, its version and, for
 * IUnique documents, its id, then lets the document write its own XML. Reading checks the wrapper
 * against the expected class and the document's own Version before passing the reader to ReadXml.
 * ReadCompositeDocument walks nested wrapper elements, asking a creator delegate for each document
 * object and a binder delegate to attach it once it has been read.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.IO;
using CyteRel.Works.Core;
using CyteRel.Geometry;



namespace CyteRel.PDM
{
	/// <summary>
	/// Класс обеспечивает сериализацию документов в файл.
	/// </summary>
	public class DocumentSerializer
	{
    // Атрибуты  и теэги, которые фигурируют в XML записях описывающих объекты документы и объекты документов,
    // синхронизированы с атрибутами XML записи, представляющей тот или иной документ.
    private static class XML
    {
      /// <summary>
      /// Names shared by the writer and the readers; changing any of them stops files already
      /// written from being read.
      /// </summary>
      public const string document = "document";
      public const string version = "version";
      public const string documentClass = "document-class";
      public const string documentId = "document-id";
    };
    /// <summary>
    /// Called with the document id first, then the class id.
    /// </summary>
    public delegate IXmlSerializable CreateDocumentDelegate (Guid docId, Guid docClassId);
    public delegate void BindDocumentDelegate (IXmlSerializable document);

    #region Сериализация и десериализация документов
    static public void WriteDocument(Stream stream, Guid documentClass, IXmlSerializable document)
    {
      XmlWriterSettings settings = new XmlWriterSettings();
      settings.Indent = true;
      using(XmlWriter writer = XmlWriter.Create(stream, settings))
      {
        // Passing true writes standalone="yes" in the XML declaration, and disposing the writer
        // flushes it to the stream.
        writer.WriteStartDocument(true);
        WriteInternalDocument(writer, documentClass, document);
      }
    }

    /// <summary>
    /// Заворачивает документ в "обертку", но не формирует заголовок.
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="documentClass"></param>
    /// <param name="document"></param>
    static public void WriteInternalDocument(XmlWriter writer, Guid documentClass, IXmlSerializable document)
      {
      writer.WriteStartElement(XML.document);
      writer.WriteAttributeString(XML.documentClass, documentClass.ToString());
      // The document must also implement IDocument, or this cast throws.
      writer.WriteAttributeString(XML.version, ((IDocument) document).Version.ToString());
      if (document is IUnique)
        writer.WriteAttributeString (XML.documentId, ((IUnique) document).ID.ToString ());
      document.WriteXml(writer);
      writer.WriteEndElement();
    }

    static public void ReadDocument(Stream stream, Guid documentClass, IXmlSerializable document)
    {
      XmlReaderSettings settings = new XmlReaderSettings();
      using(XmlReader reader = XmlReader.Create(stream, settings))
      {
        ReadInternalDocument(reader, documentClass, document);
      }
    }

    static public void ReadInternalDocument(XmlReader reader, Guid documentClass, IXmlSerializable document)
    {
      if (!reader.IsStartElement(XML.document))
        throw new XmlException("NOLOC:Некорректное определение типа документа в исходном xml.");
      if (!reader.MoveToAttribute(XML.documentClass))
        throw new XmlException("NOLOC:В файле не объявлен тип документа.");
      // A class or version mismatch throws ErrorException, and a missing attribute throws
      // XmlException; the version must match exactly.
      if (new Guid(reader.Value) != documentClass)
        throw new ErrorException("NOLOC:Тип документа не совпадает с типом документа, указанным в файле.");
      if (!reader.MoveToAttribute(XML.version))
        throw new XmlException("NOLOC:В файле не объявлена версия документа.");
      if (UInt32.Parse(reader.Value) != ((IDocument) document).Version)
        throw new ErrorException("NOLOC:Версия документа не совпадает с версией документа, указанной в файле.");
      // Moves back from the attribute to the wrapper element, so ReadXml starts on the wrapper
      // itself.
      reader.MoveToContent();
      document.ReadXml(reader);
    }


    static public void ReadCompositeDocument (System.Xml.XmlReader reader,
      CreateDocumentDelegate creator, BindDocumentDelegate binder)
    {
      int docDepth = reader.Depth;
      // Reads only nodes below the starting depth, so the loop stops at the end of the enclosing
      // element.
      while (reader.Read() && reader.Depth > docDepth)
      {
        // Only document elements are handled; every other node is passed over.
        if (reader.NodeType != XmlNodeType.Element || reader.Name != XML.document) 
          continue;
        if (!reader.MoveToAttribute(XML.documentClass))
          throw new XmlException("В файле не объявлен тип документа.");
        Guid documentClass = new Guid(reader.ReadContentAsString());
        if (!reader.MoveToAttribute(XML.documentId))
          throw new ErrorException("Тип документа не совпадает с типом документа, указанным в файле.");
        Guid docId = new Guid(reader.ReadContentAsString());
        IXmlSerializable doc = creator(docId, documentClass);
        reader.MoveToContent();
        doc.ReadXml(reader);
        // The binder runs only after the document has read its own content.
        binder(doc);
      }
    }

    #endregion
	}
}
