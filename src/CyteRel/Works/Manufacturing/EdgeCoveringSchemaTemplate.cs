/*
 * Holds a named, ordered list of edge alias names with matching descriptions. It checks whether an
 * edge covering schema has exactly those aliases, in that order.
 */
using System;
using System.Collections.Generic;


namespace CyteRel.Works.Manufacturing
{
	public class EdgeCoveringSchemaTemplate
	{
		readonly string _name;
		List<string> _aliasNames;
		List<string> _aliasDescription;

		public EdgeCoveringSchemaTemplate(string name)
		{
			_name = name;
			_aliasNames = new List<string>();
			_aliasDescription = new List<string>();
		}

		public EdgeCoveringSchemaTemplate(string name, string[] aliasNames, string[] aliasDescription):
		this(name)
		{
			// aliasDescription is indexed by the same position, so it needs at least as many
			// entries as aliasNames.
			for (int i = 0; i < aliasNames.Length; ++i)
			{
				AddAliasName(aliasNames[i], aliasDescription[i]);
			}
		}

		public bool Compatible(IEdgeCoveringSchema schema)
		{
			if (_aliasNames.Count != schema.AliasCount)
				return false;
			for (int i = 0; i < _aliasNames.Count; ++i)
			{
				if (_aliasNames[i] != schema.GetAlias(i).Name)
					return false;
			}
			return true;
		}

		public string Name
		{
			get { return _name; }
		}

		public override string ToString()
		{
			// For example, name Panel with aliases A and B gives Panel (A,B).
			return String.Format("{0} ({1})", _name, String.Join(",", _aliasNames.ToArray()));
		}

		public void AddAliasName(string name, string description)
		{
			// A repeated name is dropped together with its description, keeping the two lists
			// aligned by index.
			if (!_aliasNames.Contains(name))
			{
				_aliasNames.Add(name);
				_aliasDescription.Add(description);
			}
		}

		public string[] AliasNames
		{
			get
			{
				return _aliasNames.ToArray();
			}
		}
		public string[] AliasDescriptions
		{
			get
			{
				return _aliasDescription.ToArray();
			}
		}
	}
}
