/*
 * Models a physical material: a density, isotropy and composite flags, a required face appearance,
 * optional back and edge appearances, and a list of allowed processing ids. XML holds appearances
 * only as ids, so loading takes two phases: ReadXml stores the ids, and Resolve, called afterwards
 * with a resolver, turns them into appearance objects. WriteXml and GetReferredItems read the
 * appearance objects, not the ids. ReplaceContent swaps state with an edited copy, and GetEnabled
 * applies the same per-user lock rule as EdgeCoveringMachine.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Assets;
using CyteRel.Works.Manufacturing;
using CyteRel.Render;

namespace CyteRel.Works.Server
{
	#region PhysicalMaterial class
	[Guid("B5DEDFC9-965A-4d2b-A411-290DAD6649D2")]
	public class PhysicalMaterial : NamedModelObject, 
		IPhysicalMaterial, IReferring, IModifiable, ICloneable, IEquatable<IModifiable>, ILocked, IXmlSerializable
	{
		#region Fields
		private Guid _lockUser = Guid.Empty;
		private Guid _modifyUser = Guid.Empty;

		/// <summary>
		/// Starts as the default density for value 1, set in the constructor.
		/// </summary>
		private MeasuredValue _density;
		private bool _isotropic = false;
		private bool _composite = false;
		private IAppearance _faceAppearance = null;
		/// <summary>
		/// Each id field holds what ReadXml found until Resolve fills the matching appearance
		/// field; Guid.Empty marks an optional appearance as absent.
		/// </summary>
		private Guid _faceAppearanceID = Guid.Empty;
		private IAppearance _backAppearance = null;
		private Guid _backAppearanceID = Guid.Empty;
		private IAppearance _edgeAppearance = null;
		private Guid _edgeAppearanceID = Guid.Empty;
		/// <summary>
		/// Never null here, because both constructors create a list.
		/// </summary>
		private List<Guid> _allowedProcessing;
		#endregion

		#region Create/Copy...
		internal PhysicalMaterial(string name, Guid id) : base(name, id)
		{
			_density = MeasureSystem.Density.CreateDefault(1);
			_isotropic = false;
			_composite = false;
			_faceAppearance = null;
			_backAppearance = null;
			_edgeAppearance = null;
			_allowedProcessing = new List<Guid>();
		}

		/// <summary>
		/// Конструктор копирования.
		/// </summary>
		/// <param name="copy">PhysicalMaterial копируемый.</param>
		private PhysicalMaterial(PhysicalMaterial copy) : base(copy._name)
		{
			// The base receives only the name. Appearance objects are shared by reference with the
			// source, while allowed processing gets a new list, so adding to one list leaves the
			// other unchanged.
			_density = copy._density;
			_isotropic = copy._isotropic;
			_composite = copy._composite;
			_faceAppearance = copy._faceAppearance;
			_backAppearance = copy._backAppearance;
			_edgeAppearance = copy._edgeAppearance;
			_allowedProcessing = new List<Guid>(copy._allowedProcessing);
		}
		#endregion

		#region IXmlSerializable methods
		/// <summary>
		/// Each id passes through Substitution.GetGuid before it is written. The face appearance
		/// must be set, since its id is always written. Back and edge ids are written only when
		/// those appearances exist, matching ReadXml, which treats them as optional.
		/// </summary>
		public void WriteXml(XmlWriter writer)
		{
			writer.WriteStartElement("physical_material");
			Guid id = Substitution.GetGuid(ID);
			writer.WriteAttributeString("id", id.ToString());
			writer.WriteAttributeString("name", _name);
			writer.WriteAttributeString("isotropic", _isotropic.ToString());
			writer.WriteAttributeString("composite", _composite.ToString());
			writer.WriteAttributeString("density", _density.ToString());

			id = Substitution.GetGuid(_faceAppearance.ID);
			writer.WriteAttributeString("faceAppearance_id", id.ToString());

			if (_backAppearance != null)
			{
				id = Substitution.GetGuid(_backAppearance.ID);
				writer.WriteAttributeString("backAppearance_id", id.ToString());
			}

			if (_edgeAppearance != null)
			{
				id = Substitution.GetGuid(_edgeAppearance.ID);
				writer.WriteAttributeString("edgeAppearance_id", id.ToString());
			}

			writer.WriteEndElement();
		}

		public XmlSchema GetSchema()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Uses the same depth-bounded loop as EdgeCoveringMachine.ReadXml: the first Read sets the
		/// depth, and reading stops at the first node above it. Name, both flags, density and
		/// faceAppearance_id are required and throw an XmlException when missing. The density
		/// number is trimmed, lower-cased, parsed and given the default density unit. new Guid
		/// throws a FormatException on a malformed id.
		/// </summary>
		public void ReadXml(XmlReader reader)
		{
			IMeasureUnit unit = MeasureSystem.Density.MeasureUnit;
			reader.Read();
			int nodeDepth = reader.Depth;	// Какая содержательная глубина чтения...
			while (reader.Read() && reader.Depth >= nodeDepth)
			{
				if (reader.NodeType == XmlNodeType.Element)
				{
					if (reader.Name != "physical_material")
						throw new XmlException("Invalid physical_material declaration in source xml.");
					
					if(!reader.MoveToAttribute("name"))
						throw new XmlException("PhysicalMaterial name is undefined in source xml.");
					_name = reader.Value;

					if (!reader.MoveToAttribute("isotropic"))
						throw new XmlException("PhysicalMaterial isotropic is undefined in source xml.");
					string attrValue = reader.Value;
					attrValue = attrValue.Trim().ToLower();
					_isotropic = Convert.ToBoolean(attrValue);

					if (!reader.MoveToAttribute("composite"))
						throw new XmlException("PhysicalMaterial composite is undefined in source xml.");
					attrValue = reader.Value;
					attrValue = attrValue.Trim().ToLower();
					_composite = Convert.ToBoolean(attrValue);

					if (!reader.MoveToAttribute("density"))
						throw new XmlException("PhysicalMaterial density is undefined in source xml.");
					attrValue = reader.Value;
					attrValue = attrValue.Trim().ToLower();
					double dblValue = Parser.ParseDouble(attrValue);
					_density = new MeasuredValue(dblValue, unit);
					
					if(!reader.MoveToAttribute("faceAppearance_id"))
						throw new XmlException("PhysicalMaterial faceAppearance_id is undefined in source xml.");
					_faceAppearanceID = new Guid(reader.Value);
					
					// A missing optional attribute leaves the id field as it was, which is
					// Guid.Empty on a freshly built object.
					if(reader.MoveToAttribute("backAppearance_id"))
						_backAppearanceID = new Guid(reader.Value);
					
					if(reader.MoveToAttribute("edgeAppearance_id"))
						_edgeAppearanceID = new Guid(reader.Value);
				}
			}
		}
		#endregion

		#region ISerializable Members...
		/// <summary>
		/// Must follow ReadXml. The face id is always looked up, while back and edge are looked up
		/// only when a non-empty id was read, so absent ones stay null. Each result is cast to
		/// IAppearance, which throws InvalidCastException if the resolver returns another type.
		/// </summary>
		public void Resolve(IReferenceResolver resolver)
		{
			GuidPtr ptr = new GuidPtr(_faceAppearanceID,
				EntitiesGuid.Appearance);
			IUnique obj = resolver.GetObject(ptr);
			_faceAppearance = (IAppearance)obj;

			if (_backAppearanceID != Guid.Empty)
			{
				ptr = new GuidPtr(_backAppearanceID, EntitiesGuid.Appearance);
				obj = resolver.GetObject(ptr);
				_backAppearance = (IAppearance)obj;
			}
			if (_edgeAppearanceID != Guid.Empty)
			{
				ptr = new GuidPtr(_edgeAppearanceID, EntitiesGuid.Appearance);
				obj = resolver.GetObject(ptr);
				_edgeAppearance = (IAppearance)obj;
			}
		}
		#endregion

		#region ICloneable Members...
		object ICloneable.Clone()
		{
			return new PhysicalMaterial(this);
		}
		#endregion

		#region IPhysicalMaterial Members...
		public MeasuredValue Density
		{
			set { _density = value; }
			get { return _density; }
		}

		public bool Isotropic
		{
			set { _isotropic = value; }
			get { return _isotropic; }
		}

		public bool Composite
		{
			set { _composite = value; }
			get { return _composite; }
		}

		public IAppearance FaceAppearance
		{
			set { _faceAppearance = value; }
			get { return _faceAppearance; }
		}

		public IAppearance BackAppearance
		{
			set { _backAppearance = value; }
			get { return _backAppearance; }
		}

		public IAppearance EdgeAppearance
		{
			set { _edgeAppearance = value; }
			get { return _edgeAppearance; }
		}

		/// <summary>
		/// Exposes the internal list itself as IEnumerable&lt;Guid&gt;, not a copy.
		/// </summary>
		IEnumerable<Guid> IPhysicalMaterial.AllowedProcessing
		{
			get { return _allowedProcessing; }
		}
		#endregion

		#region IReferring Members...
		/// <summary>
		/// Appends to the caller's list: one link for the face appearance every time, plus one each
		/// for back and edge when they are set, so one to three links are added.
		/// </summary>
		public void GetReferredItems(List<Link> links)
		{
			GuidPtr<IAppearance> faceAppearance = new GuidPtr<IAppearance>(_faceAppearance);
			links.Add(new Link(faceAppearance, false));

			if (_backAppearance != null)
			{
				GuidPtr<IAppearance> backAppearance = new GuidPtr<IAppearance>(_backAppearance);
				links.Add(new Link(backAppearance, false));
			}

			if (_edgeAppearance != null)
			{
				GuidPtr<IAppearance> edgeAppearance = new GuidPtr<IAppearance>(_edgeAppearance);
				links.Add(new Link(edgeAppearance, false));
			}
		}
		#endregion

		#region IModifiable Members...
		/// <summary>
		/// Exchanges fields with other, so after the call other holds this material's previous
		/// name, flags, density and appearances.
		/// </summary>
		public void ReplaceContent(IModifiable other)
		{
			PhysicalMaterial aOther = (PhysicalMaterial)other;
			Swap.swap(ref aOther._isotropic, ref _isotropic);
			Swap.swap(ref aOther._composite, ref _composite);
			Swap.swap(ref aOther._density, ref _density);
			Swap.swap(ref aOther._faceAppearance, ref _faceAppearance);
			Swap.swap(ref aOther._backAppearance, ref _backAppearance);
			Swap.swap(ref aOther._edgeAppearance, ref _edgeAppearance);
			Swap.swap(ref aOther._name, ref _name);
		}

		public bool Equals(IModifiable other)
		{
			return Equals((object)other);
		}

		/// <summary>
		/// Runs only after the base comparison passes. Face appearances are compared with == on the
		/// interface type, which tests reference identity, so two distinct appearance objects with
		/// equal content count as different.
		/// </summary>
		public override bool Equals(object other)
		{
			if (!base.Equals(other))
				return false;
			PhysicalMaterial aOther = (PhysicalMaterial)other;
			return aOther._isotropic == _isotropic
				&& aOther._composite == _composite
				&& aOther._density == _density
				&& aOther._faceAppearance == _faceAppearance;
		}

		/// <summary>
		/// Hashes by ID alone, so editing the density, flags or appearances never changes the hash.
		/// </summary>
		public override int GetHashCode()
		{
			return ID.GetHashCode();
		}
		#endregion

		#region Locked Members...
		public Guid LockUser
		{
			set { _lockUser = value; }
			get { return _lockUser; }
		}

		public Guid ModifyUser
		{
			set { _modifyUser = value; }
			get { return _modifyUser; }
		}

		/// <summary>
		/// Enabled when each of the lock and modify users is either unset or equal to user.
		/// </summary>
		public bool GetEnabled(Guid user)
		{
			return (_lockUser == Guid.Empty || user == _lockUser)
				&& (_modifyUser == Guid.Empty || user == _modifyUser);
		}
		#endregion
	}
	#endregion
}
