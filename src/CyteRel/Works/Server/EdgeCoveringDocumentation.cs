/*
 * Two technological document types for edge covering. EdgeCoveringDocumentation is attached to an
 * EdgeCovering operation and saves and loads through DocumentSerializer, with its type GUID as the
 * document class. EdgeCoveringSchema holds an ordered list of edge aliases and a GUID reference to
 * the executing machine. An alias's position in that list is the code that Decode writes for each
 * edge. The schema writes its name, aliases and machine id to XML and reads them back, and
 * ResolveReferences later binds the machine and each alias's material through a resolver.
 */
#region Using Directives

using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using CyteRel.PDM;
using CyteRel.Works.Core;
using CyteRel.Works.Assets;
using CyteRel.Works.Manufacturing;

#endregion

namespace CyteRel.Works.Server
{
    #region Documentation
    [GuidAttribute("95025C62-590F-45c9-AAC6-BC043B1820A2")]
	class EdgeCoveringDocumentation : TechnologicalDocument, IPersistent, IXmlSerializable
	{
		readonly EdgeCovering _operation;

		public EdgeCoveringDocumentation(EdgeCovering operation, Guid id)
			: base("EdgeCovering", id)
		{
            _operation = operation;
        }

		public EdgeCoveringDocumentation(EdgeCovering operation, EdgeCoveringDocumentation copy)
			: base(copy)
		{
            _operation = operation;
        }

        public void CloneDocuments(EdgeCoveringDocumentation copy) { }

		public void ResolveReferences(IReferenceResolver resolver)
		{
		}

		#region Serialize
		public void Save(Stream stream)
		{
			DocumentSerializer.WriteDocument(stream, DocumentClass, this);
		}

		public void Load(Stream stream)
		{
			DocumentSerializer.ReadDocument(stream, DocumentClass, this);
		}

		public void WriteXml(XmlWriter writer)
		{
		}

		public void ReadXml(XmlReader reader)
		{
			// Child documents are read through CreateDocument, which throws for every class id, so
			// a stored child element makes loading fail; BindDocument does nothing.
			DocumentSerializer.ReadCompositeDocument(reader,
				new DocumentSerializer.CreateDocumentDelegate(CreateDocument),
				new DocumentSerializer.BindDocumentDelegate(BindDocument));
		}

		public void BindDocument(IXmlSerializable document)
		{
		}

		public System.Xml.Schema.XmlSchema GetSchema()
		{
			throw new Exception("The method or operation is not implemented.");
		}
		#endregion

		#region IDocument
		/// <summary>
		/// The documentation is its own persistent holder.
		/// </summary>
		public override IPersistent Holder
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// Taken from the runtime type's GuidAttribute, so it equals the class id that
		/// EdgeCovering.CreateDocument checks for.
		/// </summary>
		public override Guid DocumentClass
		{
			get
			{
                return this.GetType().GUID;
			}
		}
		#endregion

		#region Composite Document
		public IXmlSerializable CreateDocument(Guid docId, Guid documentClassId)
		{
			throw new ArgumentException("Unsupported document class: " + documentClassId.ToString());
		}
		#endregion
	}
    #endregion

    #region EdgeCoveringSchema
    [GuidAttribute("8AAF590D-0ACF-47a9-8066-AB57442206B1")]
	class EdgeCoveringSchema : TechnologicalDocument, ICloneable, IXmlSerializable, IEdgeCoveringSchema
	{
		#region XML
		static class XML
		{
			public const string Id = "id";
			public const string Schema = "schema";
			public const string Name = "name";
			public const string Machine = "machine";
		}
		#endregion

		/// <summary>
		/// Order matters: an alias's index is the value GetAliasIndex and Decode return for it, and
		/// index 0 is EmptyCovering.
		/// </summary>
		List<EdgeAlias> _aliases;
		GuidPtr<IEdgeCoveringMachine> _executingMachinePtr;

		public EdgeCoveringSchema()
		{
			_name = string.Empty;
			_aliases = new List<EdgeAlias>();
			_executingMachinePtr = new GuidPtr<IEdgeCoveringMachine>();
		}

		public EdgeCoveringSchema(Guid id)
			: base(id)
		{
			_name = string.Empty;
			_aliases = new List<EdgeAlias>();
			_executingMachinePtr = new GuidPtr<IEdgeCoveringMachine>();
		}

		/// <summary>
		/// Keeps the source's ID and gives each alias its own copy, so editing one schema's aliases
		/// does not change the other.
		/// </summary>
		public EdgeCoveringSchema(EdgeCoveringSchema copy)
			: this(copy.ID)
		{
			_name = copy._name;
			_executingMachinePtr = new GuidPtr<IEdgeCoveringMachine>(copy._executingMachinePtr);
			_aliases = new List<EdgeAlias>();
			for (int i = 0; i < copy._aliases.Count; ++i)
			{
				_aliases.Add(new EdgeAlias(copy._aliases[i]));
			}
		}

		public void Clear()
		{
			_aliases.Clear();
		}

		public int AddAlias(string name)
		{
			_aliases.Add(new EdgeAlias(name, string.Empty));
			return _aliases.Count - 1;
		}

		/// <summary>
		/// Stores the given instance itself, so later changes to it show up in this schema.
		/// </summary>
		public int AddAlias(EdgeAlias copy)
		{
			_aliases.Add(copy);
			return _aliases.Count - 1;
		}

		/// <summary>
		/// Returns one -1 ("no alias") for each alias; this is the list Decode fills in place.
		/// </summary>
		public List<int> CreateAliasList()
		{
			List<int> list = new List<int>();
			for (int i = 0; i < _aliases.Count; ++i)
				list.Add(-1);
			return list;
		}

		/// <summary>
		/// The argument must be an EdgeCoveringSchema or the cast throws; the name, the machine
		/// reference and copies of the aliases are taken, and this schema's ID is kept.
		/// </summary>
		public void CreateBySchema(IEdgeCoveringSchema schema)
		{
			EdgeCoveringSchema copy = (EdgeCoveringSchema)schema;
			_name = copy._name;
			_executingMachinePtr = new GuidPtr<IEdgeCoveringMachine>(copy._executingMachinePtr);
			_aliases = new List<EdgeAlias>();
			for (int i = 0; i < copy._aliases.Count; ++i)
			{
				_aliases.Add(new EdgeAlias(copy._aliases[i]));
			}
		}

		/// <summary>
		/// Replaces only the aliases; the name and the machine stay as they were.
		/// </summary>
		public void CreateByList(List<EdgeAlias> list)
		{
			_aliases = new List<EdgeAlias>();
			for (int i = 0; i < list.Count; ++i)
			{
				_aliases.Add(new EdgeAlias(list[i]));
			}
		}

		/// <summary>
		/// Reuses existing alias objects in place, appends the extra ones and trims the rest.
		/// Example: with 3 aliases and a template of 5, three are renamed and two added; with a
		/// template of 2, two are renamed and the third removed. Descriptions must have at least as
		/// many entries as names.
		/// </summary>
		public void CreateByTemplate(EdgeCoveringSchemaTemplate template)
		{
			string[] aliases = template.AliasNames;
			string[] descriptions = template.AliasDescriptions;
			for (int i = 0; i < aliases.Length; ++i)
			{
				if (i < _aliases.Count)
				{
					_aliases[i].Name = aliases[i];
					_aliases[i].Description = descriptions[i];
				}
				else
				{
					_aliases.Add(new EdgeAlias(aliases[i], descriptions[i]));
				}
			}
			_name = template.Name;

			while (_aliases.Count > aliases.Length)
				_aliases.RemoveAt(_aliases.Count - 1);
		}

		#region ICloneable Members
		public object Clone()
		{
			return new EdgeCoveringSchema(this);
		}
		#endregion

		#region IDocument Members

		public override IPersistent Holder
		{
			get { throw new Exception("The method or operation is not implemented."); }
		}

		public override Guid DocumentClass
		{
			get
			{
				return this.GetType().GUID;
			}
		}

		#endregion

		#region IEdgeCoveringSchema Members

		/// <summary>
		/// Only the first character of each alias name is compared, ignoring case, so an alias
		/// named "Abs" accepts 'a'.
		/// </summary>
		public bool IsSuitableSign(char sign)
		{
			for (int i = 0; i < _aliases.Count; ++i)
			{
				if (Char.ToLower(_aliases[i].Name[0]) == Char.ToLower(sign))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Empty text is valid, and every character must pass IsSuitableSign. A length of 1, 2 or 4
		/// also needs at least 4 aliases, and any other length is invalid. With 4 aliases, "ab"
		/// gives true and "abc" gives false.
		/// </summary>
		public bool IsValidEncoding(string text)
		{
			string clearText = ClearText(text);
			if (string.IsNullOrEmpty(clearText))
				return true;

			int index = 0;
			while (index < clearText.Length)
			{
				if (!IsSuitableSign(clearText[index]))
					return false;
				++index;
			}

			switch (clearText.Length)
			{
				case 1:
				case 2:
					return (AliasCount >= 4) ? true : false;
				case 4:
					return (clearText.Length <= AliasCount) ? true : false;
			}
			return false;
		}

		/// <summary>
		/// Empty text sets every slot to -1, one character fills every slot, and two characters set
		/// only slots 0 and 1. Longer text sets slot i from character i, so the list must be at
		/// least that long. Whole alias names are matched, so a character that matches no full name
		/// gives -1.
		/// </summary>
		public void Decode(string text, ref List<int> aliases)
		{
			string clearText = ClearText(text);
			if (string.IsNullOrEmpty(clearText))
			{
				for (int i = 0; i < aliases.Count; ++i)
					aliases[i] = -1;
				return;
			}

			if (clearText.Length == 1)
			{
				int index = GetAliasIndex(clearText);
				for (int i = 0; i < aliases.Count; ++i)
					aliases[i] = index;

				return;
			}

			if (clearText.Length == 2)
			{
				int index0 = GetAliasIndex(clearText[0].ToString());
				int index1 = GetAliasIndex(clearText[1].ToString());
				aliases[0] = index0;
				aliases[1] = index1;

				return;
			}

			for (int i = 0; i < clearText.Length; ++i)
			{
				aliases[i] = GetAliasIndex(clearText[i].ToString());
			}
		}

		public IEdgeCoveringMachine Machine
		{
			get
			{
				return _executingMachinePtr.Object;
			}
			set
			{
				// Null is rejected here, so a machine can only be replaced, never cleared.
				if (value == null)
					throw new ArgumentNullException("machine");
				_executingMachinePtr.Object = value;
			}
		}

		public int AliasCount
		{
			get { return _aliases.Count; }
		}

		/// <summary>
		/// Throws when there are no aliases.
		/// </summary>
		public EdgeAlias EmptyCovering
		{
			get { return _aliases[0]; }
		}

		/// <summary>
		/// Any out-of-range index, including the -1 returned for an unknown code, gives null.
		/// </summary>
		public EdgeAlias GetAlias(int i)
		{
			if (i >= _aliases.Count)
				return null;

			if (i < 0)
				return null;

			return _aliases[i];
		}

		public EdgeAlias GetAlias(string code)
		{
			return GetAlias(GetAliasIndex(code));
		}

		/// <summary>
		/// The first alias whose whole name matches, ignoring case, wins when names repeat; null or
		/// empty input throws.
		/// </summary>
		public int GetAliasIndex(string code)
		{
			if (string.IsNullOrEmpty(code))
				throw new ArgumentNullException(@"Edge code");

			for (int i = 0; i < _aliases.Count; ++i)
			{
				if (_aliases[i].Name.ToLower() == code.ToLower())
					return i;
			}
			return -1;
		}

		#endregion

		/// <summary>
		/// Whitespace is trimmed only when no alias is named " ", so a space stays a code character
		/// when that alias exists. Example: with no such alias, " ab " becomes "ab".
		/// </summary>
		private string ClearText(string text)
		{
			if (text == null)
				return string.Empty;

			if (GetAlias(" ") == null)
				return text.Trim();

			return text;
		}

		#region IXmlSerializable Members

		public System.Xml.Schema.XmlSchema GetSchema()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Reads child elements until the depth returns to the start element. Aliases are added to
		/// the current list without clearing it first.
		/// </summary>
		void IXmlSerializable.ReadXml(XmlReader reader)
		{
			int startDepth = reader.Depth;

			while (reader.Read() && (reader.Depth > startDepth))
			{
				if (reader.NodeType == XmlNodeType.Element)
				{
					if (reader.Name == XML.Name)
					{
						_name = StringToXML.ReadElementStringContent(reader);
					}
					else if (reader.Name == XML.Schema)
					{
						reader.MoveToContent();
						int schemaStartDepth = reader.Depth;

						while (reader.Read() && (reader.Depth > schemaStartDepth))
						{
							if (reader.NodeType == XmlNodeType.Element)
							{
								if (reader.Name == "alias")
								{
									EdgeAlias alias = new EdgeAlias();
									alias.ReadXml(reader);
									_aliases.Add(alias);
								}
							}
						}
					}
					else if (reader.Name == XML.Machine)
					{
						// A machine element without an id attribute throws; the id must be a GUID
						// string or the Guid constructor throws.
						if (reader.MoveToAttribute(XML.Id) == false)
							throw new XmlException(@"Invalid machine reference declaration. Missed id attribute.");

						Guid id = new Guid(reader.ReadContentAsString());
						_executingMachinePtr = new GuidPtr<IEdgeCoveringMachine>(id);
					}
				}
			}
		}

		/// <summary>
		/// Writes the escaped name, a schema element wrapping each alias, and a machine element
		/// holding only the id; ReadXml accepts these same element names.
		/// </summary>
		void IXmlSerializable.WriteXml(System.Xml.XmlWriter writer)
		{
			string stringToSerializer = StringToXML.stringToXML(_name);
			writer.WriteElementString(XML.Name, stringToSerializer);

			writer.WriteStartElement(XML.Schema);
			for (int i = 0; i < _aliases.Count; ++i)
			{
				_aliases[i].WriteXml(writer);
			}
			writer.WriteEndElement();

			writer.WriteStartElement(XML.Machine);
			writer.WriteAttributeString(XML.Id, _executingMachinePtr.ID.ToString());
			writer.WriteEndElement();
		}

		#endregion

		/// <summary>
		/// A failure while resolving the machine is passed on to the caller, but a failing alias
		/// only has its Material set to null, and the remaining aliases are still resolved.
		/// </summary>
		public void ResolveReferences(IReferenceResolver resolver)
		{
			resolver.ResolveReference<IEdgeCoveringMachine>(_executingMachinePtr);

			for (int i = 0; i < _aliases.Count; ++i)
			{
				try
				{
					_aliases[i].ResolveReference(resolver);
				}
				catch (Exception)
				{
					_aliases[i].Material = null;
				}
			}
		}
	}
    #endregion
}
