/*
 * Extends a manufacturing material with an optional covering appearance and a list of billets of
 * type T linked to it. WriteXml wraps the base content in a structuralmaterial element carrying
 * the coverable flag and the coverage Guid. ReadXml keeps only that Guid, and Resolve must run
 * afterwards to turn it into the appearance object. Billets enter and leave only through OnLink
 * and OnUnLink, filtered by IsItemSuitable.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

using CyteRel.Render;
using CyteRel.Works.Assets;
using CyteRel.Works.Core;
using CyteRel.Works.Manufacturing;

namespace CyteRel.Works.Server
{
	public abstract class StructuralMaterial<T> : ManufacturingMaterial, IStructuralMaterial, IExternalReferring
		where T:IBillet, IUnique
	{
		protected StructuralMaterial(Guid id)
			: base(id)
		{
			_billets = new List<T>();
		}

		protected StructuralMaterial(IManufacturer manufacturer, string name, Guid id)
			: base(manufacturer, name, id)
		{
			_billets = new List<T>();
		}

		protected StructuralMaterial(StructuralMaterial<T> copy)
			: base(copy)
		{
			_coverable = copy._coverable;
			_coverage = copy._coverage;
			// The copy gets its own list holding the same billets, so adding or removing on one
			// does not change the other.
			_billets = new List<T>(copy._billets);
		}
		
		private bool _coverable;
		private IAppearance _coverage;
		private Guid _coverageID;
		protected	List<T> _billets;

		#region IXmlSerializable Members

		private static string Node
		{
			get { return "structuralmaterial"; }
		}

		public override void WriteXml(XmlWriter writer)
		{
			writer.WriteStartElement(Node);
		
			writer.WriteAttributeString("coverable", _coverable.ToString());
			// With no coverage an empty Guid is written, so the coverage_guid attribute that
			// ReadXml requires is always present.
			if(_coverage != null)
				writer.WriteAttributeString("coverage_guid", _coverage.ID.ToString());
			else
				writer.WriteAttributeString("coverage_guid", Guid.Empty.ToString());

			base.WriteXml(writer);
			writer.WriteEndElement();


		}

		public override XmlSchema GetSchema()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override void ReadXml(XmlReader reader)
		{
			reader.Read();
			int depth = reader.Depth;
			while(reader.Read() && reader.Depth >= depth)
			{
				if(reader.NodeType == XmlNodeType.Element)
				{
					if(reader.Name != Node)
						throw new XmlException("Invalid StructuralMaterial declaration in source xml.");

					if(!reader.MoveToAttribute("coverable"))
						throw new XmlException("StructuralMaterial coverable is undefined in source xml.");
					_coverable = bool.Parse(reader.Value);

					if(!reader.MoveToAttribute("coverage_guid"))
						throw new XmlException("StructuralMaterial coverage_guid is undefined in source xml.");
					// new Guid throws a FormatException if the attribute is not a valid Guid
					// string.
					_coverageID = new Guid(reader.Value);

					base.ReadXml(reader);
				}
			}
		}

		public override void Resolve(IReferenceResolver resolver)
		{
			base.Resolve(resolver);
			// The stored Guid is looked up only when coverable is set; otherwise _coverage keeps
			// its current value.
			if(_coverable)
			{
				GuidPtr ptr = new GuidPtr(_coverageID, EntitiesGuid.Appearance);
				IUnique obj = resolver.GetObject(ptr);
				_coverage = (IAppearance)obj;
			}
		}

		#endregion

		#region IManufacturingMaterial Members

		public override bool Equals(IModifiable other)
		{
			return Equals(other as StructuralMaterial<T>);
		}

		public virtual bool Equals(StructuralMaterial<T> material)
		{
			if(!base.Equals(material))
				return false;
			// Coverage is compared by reference, so two distinct appearance objects make the
			// materials unequal even if their content matches.
			return _coverable == material._coverable &&
				_coverage == material._coverage;
		}

		public override void ReplaceContent(IModifiable other)
		{
			base.ReplaceContent(other);
			StructuralMaterial<T> sm = (StructuralMaterial<T>)other;
			
			bool _b;

			_b = sm._coverable;
			sm._coverable = _coverable;
			_coverable = _b;

			IAppearance a = sm._coverage;
			sm._coverage = _coverage;
			_coverage = a;
		}
        #endregion

		#region IReferring Members

		public override void GetReferredItems(List<Link> items)
		{
			base.GetReferredItems(items);
			if(_coverage != null)
				items.Add(new Link(_coverage, false));
			for(int i = 0; i < _billets.Count; ++i)
				items.Add(new Link(_billets[i], false));
		}
		#endregion

		#region IStructuralMaterial Members

		public bool Coverable
		{
			get { return _coverable; }
			set { _coverable = value; }
		}

		/// <summary>
		/// With a coverage, both the coverage and the physical material must be isotropic. Without
		/// one, the physical material and its face appearance must both be isotropic. A
		/// non-isotropic coverage therefore gives false even over an isotropic material.
		/// </summary>
		public bool Isotropic
		{
			get {
				if(_coverage != null)
					return _coverage.Isotropic && this.PhysicalMaterial.Isotropic;
				else
					return this.PhysicalMaterial.Isotropic && this.PhysicalMaterial.FaceAppearance.Isotropic;
				
			}
		}

		public IAppearance SurfaceAppearance
		{
			get { return _coverage; }
			set { _coverage = value; }
		}

		public bool HasBillets
		{
			get { return _billets.Count > 0; }
		}
		#endregion
		#region IExternalReferring Members

		public virtual bool IsItemSuitable(IUnique item)
		{
			// Returning false makes OnLink and OnUnLink ignore every item. A derived class must
			// override this to collect billets, and must return true only for items of type T, or
			// the cast below throws.
			return false;
		}

		public void OnLink(IUnique item)
		{
			if(IsItemSuitable(item))
				_billets.Add((T)item);
		}

		public void OnUnLink(IUnique item)
		{
			// List.Remove drops only the first matching billet. OnLink does not check for
			// duplicates, so an item linked twice needs two unlinks.
			if(IsItemSuitable(item))
				_billets.Remove((T)item);
		}

		#endregion
		#region IReferenceResolver Members

		public void ResolveReferences(IReferenceResolver resolver)
		{
		}

		#endregion
	}
}
