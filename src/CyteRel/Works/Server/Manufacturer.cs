/*
 * Models a producer as a named object with a logo texture, contact lines and, for each asset
 * category, the assets it makes. The category map changes only through AddProductType and
 * RemoveProductType, which keep assets unique within a category and drop categories that become
 * empty. Loading takes two steps: ReadXml stores the name, address, logo ID and asset IDs, and a
 * later ResolveReference call with a user context turns those IDs into objects. Equality, cloning
 * and ReplaceContent treat name, logo, address and productions as the content; the object ID and
 * lock users stay with each instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;
using System.Xml.Serialization;
using CyteRel.Works.Core;
using CyteRel.Works.Communication;
using System.Runtime.InteropServices;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Assets;
using CyteRel.Works.Address;

namespace CyteRel.Works.Server
{
    [Guid("161932EC-766A-4c3d-854E-32AB1485693E")]
	class Manufacturer : NamedModelObject, IManufacturer, IUnique, INamed, IComparable<INamed>, IEquatable<INamed>, IComparable<string>, IEquatable<string>, IReferring, IModifiable, ICloneable, IEquatable<IModifiable>, IXmlSerializable, ILocked
	{
		#region Fields

		/// <summary>
		/// Holds asset IDs read by ReadXml that are still waiting for ResolveReference; IDs that
		/// match no asset in the context stay here.
		/// </summary>
		internal List<Guid> tempAssetGuids = new List<Guid>();
		private Texture _logo;
        private ContactInformation _address;
		/// <summary>
		/// Maps each category to the assets made in it. Add/RemoveProductType leave no category
		/// with an empty list and never put an asset twice in one list.
		/// </summary>
		internal Dictionary<IAssetCategory, List<IAsset>> _productions;
		/// <summary>
		/// Logo texture ID from the last ReadXml; Guid.Empty means there is none, and
		/// ResolveReference then skips the lookup.
		/// </summary>
		internal Guid logoID = Guid.Empty;
		private Guid _lockUser;
		private Guid _modifyUser;
		/// <summary>
		/// Shared read-only empty result for GetProductions, so an unknown category yields an empty
		/// sequence rather than null.
		/// </summary>
		private static ReadOnlyCollection<IAsset> _empty = new List<IAsset>().AsReadOnly();

		#endregion

		#region Constructors

		public Manufacturer(string name, Guid id)
			: base(name, id)
		{
			this._productions = new Dictionary<IAssetCategory, List<IAsset>>();
		}

		/// <summary>
		/// The copy gets a fresh Guid, so it is a new object with equal content; the logo and
		/// address are assigned, not duplicated.
		/// </summary>
		public Manufacturer(Manufacturer copy)
			: base(copy.Name, Guid.NewGuid())
		{
			this._logo = copy._logo;
            this._address = copy._address;

			// Rebuilding through AddProductType gives the copy its own lists holding the same
			// asset entries, so later adds or removes on one side leave the other unchanged.
			_productions = new Dictionary<IAssetCategory, List<IAsset>>();
			foreach (IAssetCategory aclass in copy._productions.Keys)
				foreach (IAsset asset in copy._productions[aclass])
					AddProductType(asset);
		}
		#endregion

		#region IManufacturer Members
		public object Clone()
		{
			return new Manufacturer(this);
		}

		/// <summary>
		/// Returns false for a category that was never added, without throwing; otherwise
		/// membership follows the asset's Equals through List.Contains.
		/// </summary>
		public bool Produce(IAsset asset)
		{
			if (!_productions.ContainsKey(asset.AssetCategory))
				return false;
			return _productions[asset.AssetCategory].Contains(asset);
		}

		public void AddProductType(IAsset asset)
		{
			if (asset == null) throw new ArgumentNullException("asset");
			if (!_productions.ContainsKey(asset.AssetCategory))
				_productions.Add(asset.AssetCategory, new List<IAsset>());
			// Adding an asset twice throws rather than being ignored, which keeps each list free
			// of duplicates.
			if (_productions[asset.AssetCategory].Contains(asset))
				throw new ErrorException("NOLOC:Duplicated asset.");
			_productions[asset.AssetCategory].Add(asset);
		}

		public void RemoveProductType(IAsset asset)
		{
			if (asset == null) throw new ArgumentNullException("asset");
			if (!_productions.ContainsKey(asset.AssetCategory))
				throw new ErrorException("NOLOC:Absent asset.");
			if (!_productions[asset.AssetCategory].Contains(asset))
				throw new ErrorException("NOLOC:Absent asset.");
			_productions[asset.AssetCategory].Remove(asset);
			// Dropping the emptied category keeps Equals' key-count check sound: after its last
			// asset is removed, the manufacturer equals one that never had that category.
			if (_productions[asset.AssetCategory].Count == 0)
				_productions.Remove(asset.AssetCategory);
		}
		#endregion

        public bool Equals(IModifiable other)
        {
            // Any other kind of IModifiable becomes null here and is passed to the typed overload.
            return Equals(other as Manufacturer);
        }

        /// <summary>
        /// Treats null, a null Content array and a zero-length one alike, so an unset address
        /// equals the empty one ReadXml builds when the XML has no address lines.
        /// </summary>
        private bool IsEmpty(ContactInformation info)
        {
            if (info == null)
                return true;
            if (info.Content == null)
                return true;
            if (info.Content.Length == 0)
                return true;
            return false;
        }

		public bool Equals(Manufacturer other)
		{
			if (!base.Equals((INamed)other))
				return false;
			if (this._logo != null)
			{
				if (!this._logo.Equals(other._logo))
					return false;
			}
			else if (other._logo != null)
				return false;
			bool empty1 = this.IsEmpty(_address);
			bool empty2 = this.IsEmpty(other._address);
			if (empty1 != empty2)
				return false;
			if (!empty1)
				if (!this._address.Equals(other._address))
					return false;
			// Productions compare as sets per category: the same number of categories, each of
			// other's categories present here with the same count, and each of its assets
			// contained here. Order is ignored, so {A:[x,y]} equals {A:[y,x]}; because lists hold
			// no duplicates, equal counts plus containment mean the same members.
			if (this._productions.Keys.Count != other._productions.Keys.Count)
				return false;
			foreach (IAssetCategory aClass in other._productions.Keys)
			{
				if (!this._productions.ContainsKey(aClass))
					return false;
				if (this._productions[aClass].Count != other._productions[aClass].Count)
					return false;
				foreach (IAsset asset in other._productions[aClass])
					if (!this._productions[aClass].Contains(asset))
						return false;
			}
			return true;
		}

		/// <summary>
		/// Exchanges content with other rather than copying it: other ends up with this object's
		/// previous name, address, logo and productions. The ID, lock users and pending asset IDs
		/// do not move.
		/// </summary>
		public void ReplaceContent(IModifiable other)
		{
			if (!(other is Manufacturer))
				throw new ArgumentException("NOLOC: Unsuitable object type.");
			Manufacturer manufacturer = (Manufacturer)other;
			Swap.swap(ref this._name, ref manufacturer._name);
            Swap.swap(ref this._address, ref manufacturer._address);
			Swap.swap(ref this._logo, ref manufacturer._logo);
			Swap.swap(ref this._productions, ref manufacturer._productions);
		}

		public Texture Logo
		{
			get
			{
				return this._logo;
			}
			set
			{
				this._logo = value;
			}
		}
        public ContactInformation ContactInfo
        {
            get
            {
                return this._address;
            }
            set
            {
                this._address = value;
            }
        }
		ITexture IManufacturer.Logo
		{
			get { return this._logo; }
		}
        ContactInformation IManufacturer.ContactInfo
        {
            get { return this._address; }
        }



		public static string Node
		{
			get { return "manufacturer"; }
		}

		public void WriteXml(XmlWriter writer)
		{
			writer.WriteStartElement(Node);
			// The object ID, like each asset ID below, passes through
			// Manufacturing.Substitution.GetGuid before it is written.
			Guid id = Manufacturing.Substitution.GetGuid(ID); 
			writer.WriteAttributeString("id", id.ToString());
			writer.WriteAttributeString("name", Name);
			if (_logo != null)
				this.WriteImageContent(writer); 
            // Writes one address element per Content entry, in order; ReadXml collects them back
            // in that order.
            if ((_address != null) && (_address.Content != null))
            {
                for (int i = 0; i < _address.Content.Length; ++i)
                {
                    writer.WriteStartElement("address");
                    writer.WriteAttributeString("address_string", _address.Content[i]);
                    writer.WriteEndElement();
                }
            }

			writer.WriteStartElement("productions");
			foreach (IAssetCategory category in _productions.Keys)
			{
				writer.WriteStartElement("category");
				writer.WriteAttributeString("category_name", category.ToString());
				foreach (IAsset asset in _productions[category])
				{
					writer.WriteStartElement("asset");
                    writer.WriteAttributeString("asset_name", asset.Name);
					id = Manufacturing.Substitution.GetGuid(((IUnique)asset).ID);
					writer.WriteAttributeString("asset_id", id.ToString());
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
			writer.WriteEndElement();

			writer.WriteEndElement();
		}
		#region IXmlSerializable Members

		public System.Xml.Schema.XmlSchema GetSchema()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public void ReadXml(XmlReader reader)
		{
			// Clearing first keeps IDs from an earlier read out of the next ResolveReference.
			tempAssetGuids.Clear();
			// Steps onto the first node; its depth bounds every loop below, and each loop stops
			// once the reader leaves that level.
			reader.Read();
            List<string> arAddrresses = new List<string>();
            string[] addrresses;
            int rootDepth = reader.Depth;
			while (reader.Read() && reader.Depth >= rootDepth)
				if (reader.NodeType == XmlNodeType.Element)
				{
					// Each element the outer loop reaches must be a manufacturer element with a
					// name attribute, else an XmlException is thrown.
					if (reader.Name != Node)
						throw new XmlException("Invalid manufacturer declaration in source xml.");
					if (!reader.MoveToAttribute("name"))
						throw new XmlException("Manufacturer name is undefined in source xml.");

					_name = reader.Value;
					while (reader.Read() && reader.Depth >= rootDepth)
						if (reader.NodeType == XmlNodeType.Element)
						{
							if (reader.Name == "image_logo")
								logoID = Manufacturer.LoadImage(reader);
                            if (reader.Name == "address")
                            {
                                if (!reader.MoveToAttribute("address_string"))
                                    throw new XmlException("Manufacturer address_string is undefined in source xml.");
                                arAddrresses.Add(reader.Value);
                            }

							if (reader.Name == "productions")
							{
								while (reader.Read() && reader.Depth >= rootDepth)
								{
									if (reader.NodeType == XmlNodeType.EndElement)
										break;
									if (reader.NodeType == XmlNodeType.Element)
									{
										if (reader.Name != "category")
											throw new XmlException("Invalid category declaration in source xml.");
										if (!reader.MoveToAttribute("category_name"))
											throw new XmlException("Manufacturer category_name is undefined in source xml.");
										string category = reader.Value;
										reader.MoveToElement();
										// An empty category element has no asset children, so
										// reading moves on to the next category.
										if (reader.IsEmptyElement)
											continue;

										while (reader.Read() && reader.Depth >= rootDepth)
										{
											if (reader.NodeType == XmlNodeType.EndElement)
												break;
											if (reader.NodeType == XmlNodeType.Element)
											{
												if (reader.Name != "asset")
													throw new XmlException("Invalid asset declaration in source xml.");
												if (!reader.MoveToAttribute("asset_name"))
													throw new XmlException("Manufacturer asset_name is undefined in source xml.");
												string name = reader.Value;

												if (!reader.MoveToAttribute("asset_id"))
													throw new XmlException("Manufacturer asset_id is undefined in source xml.");
												string guidValue = reader.Value;
												// Only the ID is kept, and the Guid constructor
												// throws FormatException on a malformed asset_id.
												// Assets are added to the productions in
												// ResolveReference, not here.
												tempAssetGuids.Add(new Guid(guidValue));
												continue;
											}
										}
										continue;
									}
								}
								continue;
							}
							continue;
						}
				}
            // An address is always set, even when there are no address lines; it then holds an
            // empty array, which IsEmpty counts as no address.
            addrresses = new string[arAddrresses.Count];
            for (int i = 0; i < arAddrresses.Count; ++i)
                addrresses[i] = String.Copy(arAddrresses[i]);
            this._address = new ContactInformation(addrresses);
		}

		/// <summary>
		/// Must follow ReadXml. It fetches the logo by logoID, then checks every asset in every
		/// AssetCategory of the context against the pending IDs. Walking the list backwards lets
		/// RemoveAt run without skipping entries, and the method returns as soon as no IDs are
		/// left. An ID listed twice matches the same asset twice, so the second AddProductType
		/// throws the duplicate error.
		/// </summary>
		public void ResolveReference(IUserContext context)
		{
			if (logoID != Guid.Empty)
				_logo = context.GetObject<Texture>(logoID);

			foreach (IAssetCategory assetClass in context.GetNamedItems("AssetCategory"))
				foreach (IAsset asset in assetClass)
					for (int i = tempAssetGuids.Count - 1; i >= 0; i--)
						if (tempAssetGuids[i] == asset.ID)
						{
							AddProductType(asset);
							tempAssetGuids.RemoveAt(i);
							if (tempAssetGuids.Count == 0) return;
						}
		}
		#endregion

		#region ILocked Members

		public Guid LockUser
		{
			get
			{
				return _lockUser;
			}
			set
			{
				_lockUser = value;
			}
		}

		public Guid ModifyUser
		{
			get
			{
				return _modifyUser;
			}
			set
			{
				_modifyUser = value;
			}
		}

		public bool GetEnabled(Guid user)
		{
			// Both the lock user and the modify user must be unset or equal to user. With lock
			// unset and modify U1, U1 is enabled and U2 is not.
			return ((_lockUser == Guid.Empty) || (user == _lockUser)) && ((_modifyUser == Guid.Empty) || (user == _modifyUser));
		}
		#endregion

		#region ImageStorage

		protected void WriteImageContent(XmlWriter writer)
		{
			writer.WriteStartElement("image_logo");
			writer.WriteAttributeString("ID", this._logo == null ? String.Empty : this._logo.ID.ToString());
			writer.WriteEndElement();
		}

		public static Guid LoadImage(XmlReader reader)
		{
			if (reader.Name != "image_logo")
				throw new XmlException("Invalid image_logo declaration in source xml.");

			if (!reader.MoveToAttribute("ID"))
				throw new XmlException("Invalid image_logo ID declaration in source xml.");

			// Lower-casing does not change the parsed Guid. An empty ID yields Guid.Empty; a
			// malformed one makes the Guid constructor throw FormatException.
			string idstr = reader.Value.ToLower();
			return (!String.IsNullOrEmpty(idstr)) ? new Guid(idstr) : Guid.Empty;
		}
		#endregion

		#region IManufacturer Members


		/// <summary>
		/// For a known category this returns the stored list itself, not a copy.
		/// </summary>
		IEnumerable<IAsset> IManufacturer.GetProductions(IAssetCategory category)
		{
			if (!_productions.ContainsKey(category))
				return _empty;
			return _productions[category];
		}
		#endregion
		#region IReferring Members

		public void ResolveReferences(IReferenceResolver resolver)
		{
			if (_logo != null)
			{
				GuidPtr<ITexture> ptr = new GuidPtr<ITexture>(_logo);
				resolver.ResolveReference(ptr);
			}
		}

		/// <summary>
		/// Adds at most one link, for the logo; the produced assets are not reported.
		/// </summary>
		public void GetReferredItems(List<CyteRel.Works.Core.Link> links)
		{
			if (_logo != null)
			{
				GuidPtr<ITexture> ptr = new GuidPtr<ITexture>(_logo);
				links.Add(new Link(ptr, false));
			}
		}

		#endregion
	}
}
