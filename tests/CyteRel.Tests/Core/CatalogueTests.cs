/*
 * Checks that a catalogue parsed from schema XML files a registrar's objects into a folder for
 * their type, and into a group for each value of a property. Each test includes panels in a Depot,
 * builds the catalogue with Build and attaches it to the depot as a view, after which the folder
 * already holds those panels. Later changes reach the catalogue only through the depot's
 * OnChkMvObject and OnDelMvObject calls. Malformed schemas must fail inside Build, and names
 * resolve by reference or by locale.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.XPath;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Catalogue;
using Xunit;

namespace CyteRel.Tests
{
    /// <summary>Catalogues (Works/Core/Catalogue): built from their schema XML, they file a model's objects by folder and group.</summary>
    public class CatalogueTests
    {
        /// <summary>
        /// The GUID equals the id of the schema's 'panel' alias, so the item with refid='panel'
        /// files Panel objects and GetFolder(typeof(Panel).GUID) finds their folder.
        /// </summary>
        [Guid("5B2C1A7E-0D6F-4C9A-9E51-2F7A3C4D8E11")]
        public class Panel : NamedModelObject
        {
            public Panel(string name, string kind) : base(name) { Kind = kind; }
            /// <summary>
            /// Settable so that a test can move an already filed panel to another group.
            /// </summary>
            public string Kind { get; set; }
        }

        private class Depot : SimpleRegistrar
        {
        }

        /// <summary>
        /// One catalogue, 'Works.Test', with one folder named by the reference 'Panels'; its item
        /// takes the aliased panel type, names each group by Kind and puts panels with equal Kind
        /// into the same group.
        /// </summary>
        private const string Schema =
            "<configuration><aliases><alias name='panel' id='5B2C1A7E-0D6F-4C9A-9E51-2F7A3C4D8E11'/></aliases>" +
            "<catalogue name='Works.Test'><system-folder refname='Panels'><item refid='panel'>" +
            "<group><name property-value='Kind'/><equal-property property-value='Kind'/></group>" +
            "<item-entry name='panel'/></item></system-folder></catalogue></configuration>";

        private static IItemCatalogue Build(string schema)
        {
            // Each schema here holds one catalogue, so GetNextCatalogue returns it; schema faults
            // surface as exceptions from this call, which BrokenSchema_IsRefused relies on.
            return new CatalogueSchema(new XPathDocument(new StringReader(schema))).GetNextCatalogue();
        }

        private static string[] Group(ICatalogueFolder folder, string kind)
        {
            // With a null resolver a group's name is its raw Kind value; a missing group gives an
            // empty array, and names are sorted so the filing order does not matter.
            ICatalogueGroup group = folder.Groups.FirstOrDefault(g => g.GetCatalogueName(null) == kind);
            return group == null ? new string[0] : group.Items.Select(i => i.Named.Name).OrderBy(n => n).ToArray();
        }

        [Fact]
        public void CatalogueFromSchema_FilesItemsByFolderAndGroup()
        {
            Depot depot = new Depot();
            depot.IncludeEntity(new Panel("Oak 16", "Chipboard"));
            depot.IncludeEntity(new Panel("Ash 16", "Chipboard"));
            depot.IncludeEntity(new Panel("Birch 4", "Plywood"));

            IItemCatalogue catalogue = Build(Schema);
            // Attached after the panels are included: Oak 16 and Ash 16 share Chipboard and land
            // in one group, Birch 4 alone in Plywood.
            depot.AddMvView((IMvcView)catalogue);

            Assert.Equal("Works.Test", catalogue.SchemaName);
            ICatalogueFolder folder = catalogue.GetFolder(typeof(Panel).GUID);
            Assert.Equal("Panels", folder.GetCatalogueName(null));
            Assert.Equal(new[] { "Ash 16", "Oak 16" }, Group(folder, "Chipboard"));
            Assert.Equal(new[] { "Birch 4" }, Group(folder, "Plywood"));
            // Every panel has a Kind, so each one sits in a group and none directly in the folder.
            Assert.False(folder.HasItems);
        }

        [Fact]
        public void ChangedItem_MovesToItsNewGroup_AndAnEmptyGroupGoes()
        {
            Depot depot = new Depot();
            Panel panel = new Panel("Birch 4", "Plywood");
            depot.IncludeEntity(panel);
            IItemCatalogue catalogue = Build(Schema);
            depot.AddMvView((IMvcView)catalogue);
            ICatalogueFolder folder = catalogue.GetFolder(typeof(Panel).GUID);

            panel.Kind = "Fibreboard";
            // Setting Kind alone moves nothing; the CHANGE notice refiles the panel, and the
            // Plywood group, now empty, is removed.
            depot.OnChkMvObject(panel, UpdateCode.CHANGE);
            Assert.Equal(new[] { "Fibreboard" }, folder.Groups.Select(g => g.GetCatalogueName(null)).ToArray());
            Assert.Equal(new[] { "Birch 4" }, Group(folder, "Fibreboard"));

            depot.OnDelMvObject(panel);
            Assert.True(folder.IsEmpty);
            Assert.Empty(folder.Groups);
        }

        [Fact]
        public void ItemWithoutGroupValue_StaysInTheFolder_NamedByItsOwnName()
        {
            Depot depot = new Depot();
            // An empty Kind gives no group, so the panel is filed in the folder itself.
            depot.IncludeEntity(new Panel("Glass 4", ""));
            IItemCatalogue catalogue = Build(Schema);
            depot.AddMvView((IMvcView)catalogue);

            ICatalogueFolder folder = catalogue.GetFolder(typeof(Panel).GUID);
            Assert.Empty(folder.Groups);
            Assert.Equal("Glass 4", folder.Items.Single().GetCatalogueName(null));
            Assert.Null(catalogue.GetFolder(Guid.NewGuid()));
        }

        /// <summary>
        /// Cases in order: a folder with no item, a group with a name but no equal-property, a
        /// folder with neither name nor refname, and an item whose refid is no alias.
        /// </summary>
        [Theory]
        [InlineData("<catalogue name='C'><system-folder name='F'/></catalogue>", typeof(XmlException))]
        [InlineData("<catalogue name='C'><system-folder name='F'><item refid='panel'><group><name property-value='Kind'/></group></item></system-folder></catalogue>", typeof(XmlException))]
        [InlineData("<catalogue name='C'><system-folder><item refid='panel'/></system-folder></catalogue>", typeof(XmlException))]
        [InlineData("<catalogue name='C'><system-folder name='F'><item refid='sheet'/></system-folder></catalogue>", typeof(KeyNotFoundException))]
        public void BrokenSchema_IsRefused(string catalogue, Type error)
        {
            // Every case gets the same aliases as Schema, so only the catalogue part differs.
            string schema = "<configuration><aliases><alias name='panel' id='5B2C1A7E-0D6F-4C9A-9E51-2F7A3C4D8E11'/></aliases>" + catalogue + "</configuration>";
            Assert.Throws(error, () => Build(schema));
        }

        [Fact]
        public void Names_ResolveByReferenceAndLocale()
        {
            var resolver = new Resolver();
            var nav = new XPathDocument(new StringReader(
                "<r><a refname='Modules'/><b><name locale='de'>Platten</name><name locale='en' default='true'>Panels</name></b></r>")).CreateNavigator();
            Assert.Equal("[Modules]", SchemaParser.ParseName(nav.SelectSingleNode("r/a")).GetName(resolver));
            // A refname resolves through GetLocaleName; with no resolver the reference itself is
            // the name.
            Assert.Equal("Modules", SchemaParser.ParseName(nav.SelectSingleNode("r/a")).GetName(null));
            Name localized = SchemaParser.ParseName(nav.SelectSingleNode("r/b"));
            Assert.Equal("Platten", localized.GetName(resolver));
            resolver.Locale = "fr";
            // No name has locale 'fr', so the one marked default is used.
            Assert.Equal("Panels", localized.GetName(resolver));
        }

        /// <summary>
        /// Brackets set a resolved name apart from a raw reference, and Locale can change between
        /// calls.
        /// </summary>
        private class Resolver : INameResolver
        {
            public string Locale = "de";
            public string CurrentLocale => Locale;
            public string GetLocaleName(string refName) => "[" + refName + "]";
        }
    }
}
