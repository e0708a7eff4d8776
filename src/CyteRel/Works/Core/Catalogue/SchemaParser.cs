/*
 * Reads catalogue schemas held in an XPathDocument. On construction it loads the alias table from
 * configuration/aliases/alias, which maps alias names to GUIDs; subclasses supply how folder nodes
 * are selected. Static helpers turn a node into a name or a GUID. A name comes from a name
 * attribute, a refname attribute or child, or name child elements that declare either a
 * property-driven dynamic name or localized texts. Attributes are read in the empty namespace, and
 * XPathNavigator.GetAttribute returns an empty string for an absent attribute.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;

namespace CyteRel.Works.Core.Catalogue
{
	/// <summary>
	/// Парсер каталога.
	/// </summary>
	public abstract class SchemaParser
	{
		protected XPathDocument _schema;
		protected XPathNavigator _navigator;

		private Dictionary<string, Guid> _aliases;

		protected internal abstract XPathNodeIterator SelectFolders(XPathNavigator navigator);

		public SchemaParser(XPathDocument schema)
		{
			_schema = schema;
			_navigator = _schema.CreateNavigator();
			_aliases = new Dictionary<string, Guid>();
			// Runs in the base constructor, so the aliases are loaded before any subclass
			// constructor body runs.
			this.CreateAliases();
		}

		public Guid ParseRefGuid(XPathNavigator navigator)
		{
			// An explicit id attribute wins; otherwise refid is looked up in the alias table, and
			// an unknown alias throws KeyNotFoundException.
			var guid = navigator.GetAttribute(Schema.ID, Schema.Namespace);
			if (!string.IsNullOrEmpty(guid))
			{
				return new Guid(guid);
			}
			var refguid = navigator.GetAttribute(Schema.RefID, Schema.Namespace);
			return _aliases[refguid];
		}

		private Guid GetAlias(string name)
		{
			return _aliases[name];
		}

		private void CreateAliases()
		{
			XPathNodeIterator aliases = _navigator.Select("configuration/aliases/alias");
			while (aliases.MoveNext())
			{
				XPathNavigator alias = aliases.Current;
				var name = alias.GetAttribute(Schema.Name, Schema.Namespace);
				// A malformed id throws FormatException and a repeated alias name throws
				// ArgumentException, either of which aborts construction.
				var guid = new Guid(alias.GetAttribute("id", Schema.Namespace));
				_aliases.Add(name, guid);
			}
		}

		public static class Schema
		{
			public const string Namespace = "";
			internal const string Catalogue = "storage/catalogue";

			internal const string Name = "name";
			internal const string RefName = "refname";
			internal const string Format = "format";
			internal const string Empty = "empty";
			internal const string Locale = "locale";
			internal const string Default = "default";

			internal const string ID = "id";
			internal const string RefID = "refid";

			internal const string SystemFolder = "system-folder";

			internal const string Group = "group";

			internal const string PropertyGroup = "equal-property";

			internal const string Unsuitable = "unsuitable";

			internal const string CategoryGroup = "category";

			internal const string CategoryValue = "equal-to";

			internal const string Item = "item";
			internal const string PropertyValue = "property-value";
			internal const string OrderProperty = "ordering-value";

			internal const string ItemEntry = "item-entry";
		}

		public static Name ParseName(XPathNavigator navigator)
		{
			var name = navigator.GetAttribute(Schema.Name, Schema.Namespace);
			if (!string.IsNullOrEmpty(name))
			{
				return new CustomName(name);
			}
			// Checked only when the name attribute is missing or empty.
			var refname = GetTagInfo(navigator, Schema.RefName, false);
			if (!string.IsNullOrEmpty(refname))
			{
				return new ReferenceName(refname);
			}
			CustomName cname = null;
			// Among the name child elements, the first one with a property-value attribute returns
			// a dynamic name at once, even after localized names were collected.
			XPathNodeIterator nameNodes = navigator.Select(Schema.Name);
			while (nameNodes.MoveNext())
			{
				var property = nameNodes.Current.GetAttribute(Schema.PropertyValue, Schema.Namespace);
				if (!string.IsNullOrEmpty(property))
				{
					string format = nameNodes.Current.GetAttribute(Schema.Format, Schema.Namespace);
					string empty = nameNodes.Current.GetAttribute(Schema.Empty, Schema.Namespace);
					return new DynamicName(property, format, empty);
				}
				if (cname == null)
				{
					cname = new CustomName();
				}
				var locale = nameNodes.Current.GetAttribute(Schema.Locale, Schema.Namespace);
				if (String.IsNullOrEmpty(locale))
				{
					// Every localized name must state its locale.
					throw new XmlException("Invalid name declaration. Locale spesification is missed.");
				}
				var def = false;
				// A missing or unparsable default flag counts as false.
				Boolean.TryParse(nameNodes.Current.GetAttribute(Schema.Default, Schema.Namespace), out def);
				cname.AddLocalizedName(locale, nameNodes.Current.Value, def);
			}
			if (cname == null)
			{
				// Fails when no name attribute, refname or name element is found.
				throw new XmlException("Can not find any suitable name declaration.");
			}
			return cname;
		}

		public static Guid ParseGuid(XPathNavigator navigator)
		{
			var guidstring = navigator.GetAttribute(Schema.ID, Schema.Namespace);
			if (!String.IsNullOrEmpty(guidstring))
			{
				return new Guid(guidstring);
			}
			// Unlike ParseRefGuid, there is no alias fallback, so a missing id is an error.
			throw new XmlException("Invalid guid declaration");
		}

		public static string GetTagInfo(XPathNavigator navigator, string tagInfo, bool exists)
		{
			string refname = navigator.GetAttribute(tagInfo, Schema.Namespace);
			if (string.IsNullOrEmpty(refname))
			{
				// Falls back to the text of the first child element with that tag.
				XPathNodeIterator nameNodes = navigator.Select(tagInfo);
				if (nameNodes.MoveNext())
				{
					refname = nameNodes.Current.Value;
				}
			}
			// Whitespace-only values count as empty, and they throw when exists is set.
			refname = refname.Trim();
			if (exists && String.IsNullOrEmpty(refname))
			{
				throw new XmlException("Reference name is not defined correctly.");
			}
			return refname;
		}
	}
}
