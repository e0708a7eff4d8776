/*
 * Reads catalogue configuration XML into item catalogues, one per configuration/catalogue element,
 * returned in document order. The constructor selects all catalogue nodes once through the base
 * parser's navigator. Each GetNextCatalogue call then advances that shared iterator and builds an
 * ItemCatalogue named from the node's name attribute. SelectFolders takes system-folder children
 * as folders. ParseGroups turns each group child into a property or category grouping template and
 * builds its structure before yielding it.
 */
using System.Collections.Generic;
using System.Xml.XPath;

namespace CyteRel.Works.Core.Catalogue
{
    // -----------------------------------------------------------------------
    public class CatalogueSchema : SchemaParser
    {
        /// <summary>
        /// Each instance has one iterator over the catalogue nodes, so each catalogue is handed out
        /// at most once.
        /// </summary>
        XPathNodeIterator _catalogues; // of configuration/catalogue

        // -----------------------------------------------------------------------
        public CatalogueSchema(XPathDocument schema)
            : base(schema)
        {
            _catalogues = _navigator.Select("configuration/catalogue");
        }

        // -----------------------------------------------------------------------
        public IItemCatalogue GetNextCatalogue()
        {
            // Once the iterator is exhausted, MoveNext keeps returning false and every later call
            // returns null.
            if (_catalogues.MoveNext())
            {
                ItemCatalogue catalogue = new ItemCatalogue(_catalogues.Current.GetAttribute("name", ""));
                // CreateNavigator gives the build its own navigator, so walking the catalogue node
                // does not move the shared iterator.
                catalogue.Build(this, _catalogues.Current.CreateNavigator());
                return catalogue;
            }
            return null;
        }

        // -----------------------------------------------------------------------
        protected internal override XPathNodeIterator SelectFolders(XPathNavigator navigator)
        {   // system-folder is top-level in catalogue
            // Only direct children are selected, so deeper system-folder elements are not picked
            // up here.
            return navigator.SelectChildren("system-folder", "");
        }

        // -----------------------------------------------------------------------
        internal IEnumerable<GroupDepotTemplate> ParseGroups(
            ItemCatalogue catalogue,
            GroupDepotTemplate parent,
            XPathNavigator navigator)
        {
            // Templates are yielded lazily, so parsing and any exception happen only as the caller
            // enumerates.
            XPathNodeIterator group = navigator.SelectChildren("group", "");

            while (group.MoveNext())
            {
                // select group rule
                GroupDepotTemplate template = null;

                // select one of group rules
                XPathNodeIterator rule = group.Current.Select("equal-property");
                // Only the first equal-property child is read; any further ones are ignored.
                if (rule.MoveNext())
                {
                    string property = rule.Current.GetAttribute("property-value", "");
                    string ordering = rule.Current.GetAttribute("ordering-value", "");
                    string empty = rule.Current.GetAttribute("empty", "");

                    template = new PropertyGroupingRule(catalogue, parent, property, ordering, empty);
                }

                // If a group has both rules, the category rule is created second and replaces the
                // property rule.
                XPathNodeIterator cat = group.Current.Select("category");
                if (cat.MoveNext())
                {
                    string property = cat.Current.GetAttribute("property-value", "");
                    string category = cat.Current.GetAttribute("equal-to", "");

                    template = new CategoryGroupingRule(catalogue, parent, property, category);
                }

                // A group with neither rule throws, which ends the enumeration; templates before
                // it have already been yielded.
                if (template == null)
                    throw new System.Xml.XmlException("Grouping rule is undefined.");

                // build group template structure
                template.BuildStructure(this, group.Current);

                // Each template is yielded only after BuildStructure has processed its group node.
                yield return template;
            }
        }

    }
}
