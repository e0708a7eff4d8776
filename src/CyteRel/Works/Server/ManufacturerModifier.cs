namespace CyteRel.Works.Server
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using CyteRel.Works.Address;
    using CyteRel.Works.Assets;
    using CyteRel.Works.Communication;
    using CyteRel.Works.Core;
    /// <summary>
    /// Represents a type of <see cref="CyteRel.Works.Core.IModifier">IModifier</see> of
    /// <see cref="Manufacturer">Manufacturer</see> objects. This type is the standard modifier
    /// of the manufacturer.
    /// </summary>
    public class ManufacturerModifier : IModifier
    {
        internal readonly System.Guid _id;

        private Manufacturer _manufacturer;
        private Texture _image;
        protected string _name;
        protected ContactInformation _comment;
        protected Dictionary<IAssetCategory, List<IAsset>> _productions;

        private static ReadOnlyCollection<IAsset> _empty = new List<IAsset>().AsReadOnly();

        /// <summary>
        /// Initializes a new instance of the <see cref="ManufacturerModifier">ManufacturerModifier</see> class.
        /// </summary>
        /// <param name="manufacturer">The manufacturer.</param>
        internal ManufacturerModifier(Manufacturer manufacturer) : this()
        {
            _manufacturer = manufacturer;
            _id = _manufacturer.ID;
            _name = _manufacturer.Name;
            _image = _manufacturer.Logo;
            _comment = _manufacturer.ContactInfo;

            // Copies every asset of the manufacturer into the empty working dictionary, so edits
            // here stay off the entity until Apply runs; a duplicate asset in the source throws
            // here.
            CopyDictionary(_manufacturer._productions, _productions, false);
        }
        protected ManufacturerModifier()
        {
            _productions = new Dictionary<IAssetCategory, List<IAsset>>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ManufacturerModifier">ManufacturerModifier</see> class.
        /// </summary>
        /// <param name="context">The user context.</param>
        /// <param name="id">The GUID identifier of manufacturer.</param>
        public ManufacturerModifier(IUserContext context, System.Guid id) :
            this(context.GetObject<Manufacturer>(id))
        {
        }

        /// <summary>
        /// Writes the edited state back: the name goes through SetName, the product lists are
        /// rebuilt from scratch, and logo and contact info are assigned as they stand.
        /// </summary>
        internal void Apply(Manufacturer manufacturer)
        {
            manufacturer.SetName(_name);
            // The destination is cleared first, so the manufacturer ends up with exactly the
            // modifier's products, including removals.
            CopyDictionary(_productions, manufacturer._productions, true);

            manufacturer.Logo = this.Logo;
            manufacturer.ContactInfo = this.Comment;
        }

        /// <summary>
        /// Merges every asset of source into dest, grouping each by its own AssetCategory rather
        /// than by the key it sat under in source. Without clearDest the assets already in dest
        /// stay, and a repeated asset throws.
        /// </summary>
        public static void CopyDictionary(Dictionary<IAssetCategory, List<IAsset>> source, Dictionary<IAssetCategory, List<IAsset>> dest, bool clearDest)
        {
            if (clearDest)
            {
                dest.Clear();
            }
            foreach (IAssetCategory key in source.Keys)
            {
                List<IAsset> list = source[key];
                for (int i = 0; i < list.Count; i++)
                {
                    AddAsset(dest, list[i]);
                }
            }
        }

        /// <summary>
        /// Adds one asset under its category, creating the list on first use. A null asset throws
        /// ArgumentNullException, and an asset already in that list throws ErrorException, so each
        /// list holds distinct assets.
        /// </summary>
        private static void AddAsset(Dictionary<IAssetCategory, List<IAsset>> dest, IAsset asset)
        {
            if (asset == null)
            {
                throw new System.ArgumentNullException("asset");
            }
            if (!dest.ContainsKey(asset.AssetCategory))
            {
                dest.Add(asset.AssetCategory, new List<IAsset>());
            }
            if (dest[asset.AssetCategory].Contains(asset))
            {
                throw new ErrorException("NOLOC:Duplicated asset.");
            }
            dest[asset.AssetCategory].Add(asset);
        }

        #region IModifier Members

        /// <summary>
        /// Gets or sets the image of the manufacturer.
        /// </summary>
        /// <value>The image.</value>
        public Texture Logo
        {
            get { return _image; }
            set { _image = value; }
        }
        /// <summary>
        /// Gets or sets the name of the manufacturer.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// Gets or sets the comment of the manufacturer.
        /// </summary>
        /// <value>
        /// The comment.
        /// </value>
        public ContactInformation Comment
        {
            get { return _comment; }
            set { _comment = value; }
        }
        /// <summary>
        /// Adds a type of asset produced by the manufacturer.
        /// </summary>
        /// <param name="asset">A type of asset.</param>
        public void AddProductType(IAsset asset)
        {
            // Same rules as AddAsset: null or an asset already listed for its category throws.
            AddAsset(_productions, asset);
        }
        /// <summary>
        /// Clears the productions.
        /// </summary>
        public void ClearProductions()
        {
            _productions.Clear();
        }

        #endregion

        #region IModifier Members

        /// <summary>
        /// The cast throws InvalidCastException when item is not a Manufacturer.
        /// </summary>
        void IModifier.Modify(IModifiable item)
        {
            Apply((Manufacturer)item);
        }

        #endregion

        /// <summary>
        /// An unknown category yields the shared empty read-only list instead of null. A known
        /// category returns the live list.
        /// </summary>
        public IEnumerable<IAsset> GetProductions(IAssetCategory category)
        {
            if (!_productions.ContainsKey(category))
            {
                // One static empty list serves every instance, and AsReadOnly keeps callers from
                // adding to it.
                return _empty;
            }
            return _productions[category];
        }

        /// <summary>
        /// True only when the category has at least one asset; a category left with an empty list
        /// counts as producing nothing.
        /// </summary>
        public bool ProduceAssets(IAssetCategory category)
        {
            return (_productions.ContainsKey(category) && (_productions[category].Count > 0));
        }
    }
}
