/*
 * Describes one named edge slot of an edge covering schema: an optional manufacturing material
 * held through a GUID pointer, an allowance, usage lengths and a description. It writes itself to
 * and reads itself from an <alias> XML element. After ReadXml the material may be only an id,
 * which ResolveReference passes to a resolver to bind. An element with an empty id but child
 * values is rebuilt as a custom shape material from its name, thickness and width.
 */
using System;
using System.Drawing;
using System.Xml;
using CyteRel.Works.Assets;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;

namespace CyteRel.Works.Manufacturing
{
	
	public class EdgeAlias: ICloneable
	{
		string _name;
		/// <summary>
		/// Null until a material is assigned or a reference is resolved; the Material property,
		/// HasMaterial and ResolveReference all allow for that.
		/// </summary>
		public GuidPtr<IManufacturingMaterial> _material;
		/// <summary>
		/// Set only by ReadXml, from the name, thickness and width found inside the material
		/// element.
		/// </summary>
		public IManufacturingMaterial _customMaterial;
		/// <summary>
		/// Usage lengths in meters; each is written to XML only when above zero.
		/// </summary>
		public MeasuredValue _usage;
		public MeasuredValue _totalUsage;
		MeasuredValue _allowance;
		string _description;

		/// <summary>
		/// Leaves name, description, allowance and the material pointer unset, while both usages
		/// start at zero meters.
		/// </summary>
		public EdgeAlias()
		{
			_usage = new MeasuredValue(0, MeasureSystem.Meter);
			_totalUsage = new MeasuredValue(0, MeasureSystem.Meter);
		}

		public EdgeAlias(string name, string description)
		{
			_name = name;
			_description = description;

			_material = new GuidPtr<IManufacturingMaterial>();

			_allowance = new MeasuredValue(0, MeasureSystem.Millimeter);
			_usage = new MeasuredValue(0, MeasureSystem.Meter);
			_totalUsage = new MeasuredValue(0, MeasureSystem.Meter);
		}

		/// <summary>
		/// Copies name, description, allowance and usages, and wraps the source's material
		/// reference in a new GuidPtr so the two aliases do not share one pointer object;
		/// _customMaterial is not carried over.
		/// </summary>
		public EdgeAlias(EdgeAlias copy)
		{
			_name = copy._name;
			_description = copy._description;
			_material = new GuidPtr<IManufacturingMaterial>(copy._material);
			_allowance = copy._allowance;
			_usage = copy._usage;
			_totalUsage = copy._totalUsage;
		}
		#region ICloneable Members
		public Object Clone()
		{
			return new EdgeAlias(this);
		}
		#endregion
		
		public string Name
		{
			get 
			{ 
				return _name; 
			}
			set
			{
				_name = value;
			}
		}

		public IManufacturingMaterial Material 
		{
			get
			{
				if (_material == null)
				{
					return null;
				}
				return _material.Object;
			}
			set
			{
				// With no pointer yet, assigning null leaves the alias without material; otherwise
				// the existing pointer is retargeted in place.
				if (_material == null)
				{
					if (value != null)
					{
						_material = new GuidPtr<IManufacturingMaterial>(value);
					}
				}
				else
				{
					_material.Object = value;
				}
			}
		}
	
		public MeasuredValue Allowance
		{
			get
			{
				return _allowance;
			}
			set
			{
				_allowance = value;
			}
		}

		public string Description
		{
			get
			{
				return _description;
			}
			set
			{
				_description = value;
			}
		}

		public Color Color
		{
			get
			{
				// Black when no material is present, blue otherwise.
				if (!HasMaterial)
				{
					return Color.Black;
				}
				return Color.Blue;
			}
		}

		#region High-level serialization
		public void ResolveReference(IReferenceResolver resolver)
		{
			// Guarantees the resolver always receives a pointer, using an empty id when none was
			// set.
			if (_material == null)
				_material = new GuidPtr<IManufacturingMaterial>(System.Guid.Empty);

			resolver.ResolveReference(_material);
		}
		#endregion

		#region Low-level serialization
		public static class XML
		{
			/// <summary>
			/// Id names an attribute of the material element; the other constants are element
			/// names.
			/// </summary>
			public const string Id = "id";
			public const string Alias = "alias";
			public const string Name = "name";
			public const string Material = "material";
			public const string Allowance = "allowance";
			public const string Description = "description";
			public const string Thickness = "thickness";
			public const string Width = "width";
			public const string Usage = "usage";
			public const string TotalUsage = "total_usage";
		}


		
		public void WriteXml(XmlWriter writer)
		{
			writer.WriteStartElement(XML.Alias);
			writer.WriteElementString(XML.Name, string.Empty, Name);

			if (Material != null)
			{
				writer.WriteStartElement(XML.Material, Name);
				writer.WriteAttributeString(XML.Id, string.Empty, Material.ID.ToString());

				// The material is cast to IShapeMaterial to reach its name, thickness and width,
				// so it must implement that interface.
				IShapeMaterial strip = ((IShapeMaterial)Material);

				
				
				string materialName = strip.Name;//пишем имя материала в отчет
                if (materialName == null)
                { materialName = string.Empty; }
                //проверить настройку короткого имени.
                if (Properties.Settings.Default.ShortEdgeName)//кладем в отчет имя без пути к файлу
                {
                    // Only the text after the last backslash is kept; e.g. dir\sub\strip becomes
                    // strip, while a name with no backslash is unchanged.
                    char[] splitChar = { '\\' };
                    string[] subnames = materialName.Split(splitChar);
                    int i = subnames.Length;
                    materialName = subnames[i - 1];
                }//если настройка не включена, в отчете будет полное имя
                string xmlMaterialName = StringToXML.stringToXML(materialName);
				writer.WriteElementString(XML.Name, xmlMaterialName);
				
				// Thickness and width are converted to their default unit before writing.
				writer.WriteElementString(XML.Thickness, strip.Thickness.BringToDefault.ToString());
				writer.WriteElementString(XML.Width, strip.Width.BringToDefault.ToString());

				if (_usage > MeasuredValue.zero)
				{
					writer.WriteElementString(XML.Usage, _usage.BringToDefault.ToString());
				}
				if (_totalUsage > MeasuredValue.zero)
				{
					writer.WriteElementString(XML.TotalUsage, _totalUsage.BringToDefault.ToString());
				}
				
				writer.WriteEndElement();
			}

			// Allowance and description are written whether or not a material exists.
			writer.WriteElementString(XML.Allowance, Allowance.BringToDefault.ToString());
			string xmlDescr = StringToXML.stringToXML(Description);
			writer.WriteElementString(XML.Description, xmlDescr);

			writer.WriteEndElement();
		}

		public void ReadXml(XmlReader reader)
		{
			// The reader must already be on the <alias> start element.
			if (reader.Name != XML.Alias)
				throw new XmlException("Invalid edge alias declaration.");

			int depth = reader.Depth;

			#region Read material and attributes
			bool advanced = false;
			// The ReadElement calls leave the reader on the following node, so advanced skips the
			// next Read() to keep that node from being passed over. The loop ends at the first
			// node no deeper than <alias>.
			while ((advanced || reader.Read()) && (reader.Depth > depth))
			{
				advanced = false;
				if (reader.NodeType == XmlNodeType.Element)
				{
					if (reader.Name == XML.Name)
					{
						_name = reader.ReadElementContentAsString();
						advanced = true;
					}
					else
						if (reader.Name == XML.Material)
					{
						// MoveToAttribute leaves the reader on the id attribute, one level below
						// the material element, so materialDepth limits the inner loop to the
						// material's child nodes.
						if (!reader.MoveToAttribute(XML.Id))
							throw new XmlException("Invalid material reference declaration. Missed id attribute.");
						Guid id = new Guid(reader.ReadContentAsString());

						bool hasCustomMaterial = false;
						CustomShapeMaterial customMaterial = new CustomShapeMaterial();
						
						int materialDepth = reader.Depth;
						bool childAdvanced = false;
						while ((childAdvanced || reader.Read()) && (reader.Depth >= materialDepth))
						{
							childAdvanced = false;
							if (reader.NodeType == XmlNodeType.Element)
							{
								// Any child element marks a custom material, even one whose name
								// is not recognised.
								hasCustomMaterial = true;
                                
								// These are separate ifs rather than else-ifs, so once one element
								// is consumed, the sibling the reader lands on can be read in the
								// same pass.
								if (reader.Name == XML.Name)
								{
                                    customMaterial._name = StringToXML.ReadElementStringContent(reader);
									childAdvanced = true;
									
								}
								if (reader.Name == XML.Thickness)
								{
									customMaterial._thickness = CyteRel.PDM.XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Length);
									childAdvanced = true;
								}
								if (reader.Name == XML.Width)
								{
									customMaterial._width = CyteRel.PDM.XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Length);
									childAdvanced = true;
								}
							}
						}
						
						
						// A non-empty id becomes an unresolved reference. With an empty id and
						// children, the pointer wraps the custom material; with an empty id and no
						// children, _material stays unchanged. Whenever children were present, the
						// custom material is also kept in _customMaterial.
						if (hasCustomMaterial && id == Guid.Empty)
						{
							_material = new GuidPtr<IManufacturingMaterial>(customMaterial);
						}
						if (id != Guid.Empty)
						{
							_material = new GuidPtr<IManufacturingMaterial>(id);
						}
						if (hasCustomMaterial)
						{
							_customMaterial = customMaterial;
						}
					}

					else
						if (reader.Name == XML.Allowance)
					{
                        _allowance = CyteRel.PDM.XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Length);
                        advanced = true;
					}
					else
						if (reader.Name == XML.Description)
					{
                        _description = StringToXML.ReadElementStringContent(reader);
                        advanced = true;
					}
				}
			}
			#endregion
		}
		#endregion

		/// <summary>
		/// True only when a pointer exists and its Object is not null.
		/// </summary>
		public bool HasMaterial
		{
			get
			{
				return (_material != null) && (_material.Object != null);
			}
		}
	}
}
