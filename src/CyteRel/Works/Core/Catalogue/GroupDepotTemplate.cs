/*
 * Grouping rules decide which items fall into a named group and create the ItemGroup instances.
 * Each rule reads one item property through a DynamicName. PropertyGroupingRule accepts any item
 * whose property yields a non-empty name, and CategoryGroupingRule accepts only items whose
 * property equals a fixed value. A rule may chain one subgroup rule parsed from its schema node;
 * IsSuitable with checkAll then lets that chain make the final decision. Instance gives each new
 * group this rule, and the group's depot gets the subgroup rule as its only template.
 */
using System;
using System.Linq;
using System.Xml.XPath;

namespace CyteRel.Works.Core.Catalogue
{
	#region GroupDepotTemplate

	internal abstract class GroupDepotTemplate : ItemTemplate, IGroupingRule
	{
		protected GroupDepotTemplate _parentTemplate;

		protected GroupDepotTemplate _subgroupTemplate;

		protected readonly GroupDepotTemplate _parent;

		public GroupDepotTemplate(ItemCatalogue catalogue, GroupDepotTemplate parent):base (catalogue)
		{
			_parent = parent;
			_parentTemplate = parent;
		}

		public override void BuildStructure(CatalogueSchema parser, XPathNavigator navigator)
		{
			base.BuildStructure(parser, navigator);
			// Only the first group parsed under this node becomes the subgroup rule, and any
			// further ones are ignored.
			foreach (var group in parser.ParseGroups(_catalogue, this, navigator))
			{
				_subgroupTemplate = group;
				break;
			}
		}

		public ItemGroup Instance(ItemDepot parent, string name)
		{
			ItemGroup group = new ItemGroup(parent, name, _subgroupTemplate);
			// Replaces the subgroup template that the ItemGroup constructor stored as the rule, so
			// the group reports this template as its grouping rule.
			group._groupingRule = this;
			return group;
		}

		/// <summary>
		/// Удовлетворяет ли указанный объект уловию.
		/// </summary>
		/// <param name="item">Объект для проверки.</param>
		public abstract bool IsSuitable(IUnique item, bool checkAll);

		public abstract bool IsOrdered
		{
			get;
		}

		public abstract IComparable GetOrderingProperty(ICatalogueGroup group);

		public abstract string OrderingProperty
		{
			get;
		}

	}

	#endregion GroupDepotTemplate

	#region PropertyGroupingRule

	internal class PropertyGroupingRule : GroupDepotTemplate
	{
		private DynamicName _property;

		private string _orderingProperty;

		public PropertyGroupingRule(ItemCatalogue catalogue, GroupDepotTemplate parent, string equalityProperty, string orderingProperty, string emptyName) : base(catalogue, parent)
		{
			_orderingProperty = orderingProperty;
			_property = new DynamicName(equalityProperty,string.Empty,emptyName);
		}

		public override bool IsSuitable(IUnique item, bool checkAll)
		{
			// An item qualifies when the equality property resolves to a non-empty string; with
			// checkAll and a subgroup rule present, that rule's answer is returned instead.
			bool result = !String.IsNullOrEmpty(_property.GetName(null,item));
			if (result && checkAll)
			{
				if (_subgroupTemplate != null)
				{
					return _subgroupTemplate.IsSuitable(item, checkAll);
				}
			}
			return result;
		}

		public override bool IsOrdered
		{
			// Ordering is on only when a non-empty ordering property name was given to the
			// constructor.
			get { return !String.IsNullOrEmpty(_orderingProperty); }
		}

		public override string OrderingProperty
		{
			get { return IsOrdered ? _orderingProperty : string.Empty; }
		}

		public override IComparable GetOrderingProperty(ICatalogueGroup group)
		{
			try
			{
				if (group != null && group.Items != null)
				{
					var item = group.Items.FirstOrDefault();
					if (item != null)
					{
						// Reads the ordering property by reflection from the group's first item
						// only; a missing property, a non-comparable value or any other exception
						// ends in null.
						return (IComparable)item.Object.GetType().GetProperty(_orderingProperty).GetValue(item.Object, null);
					}
				}
			}
			catch (Exception)
			{
			}
			return null;
		}

	}

	#endregion  PropertyGroupingRule

	#region CategoryGroupingRule

	internal class CategoryGroupingRule : GroupDepotTemplate, IComparable<IGroupingRule>
	{
		private string _propertyValue;
		private DynamicName _property;

		public CategoryGroupingRule(ItemCatalogue catalogue, GroupDepotTemplate parent, string property, string propertyValue) : base(catalogue, parent)
		{
			_propertyValue = propertyValue;
			_property = new DynamicName(property, String.Empty, String.Empty);
		}

		public override bool IsSuitable(IUnique item, bool checkAll)
		{
			string value = _property.GetName(null, item);
			var result = !string.IsNullOrEmpty(value);
			if (result)
			{
				// Exact, case-sensitive ordinal match against the category value; an item whose
				// property is empty never matches.
				result = value.Equals(_propertyValue);
				if (result && checkAll)
				{
					if (_subgroupTemplate != null)
					{
						return _subgroupTemplate.IsSuitable(item, checkAll);
					}
				}
			}
			return result;
		}

		#region IComparable<IGroupingRule> Members

		public int CompareTo(IGroupingRule other)
		{
			CategoryGroupingRule d = (CategoryGroupingRule)other;
			// Categories order by their fixed values, using the culture-sensitive string
			// comparison.
			return _propertyValue.CompareTo(d._propertyValue);
		}

		#endregion

		public override bool IsOrdered
		{
			get { return true; }
		}

		public override string OrderingProperty
		{
			get { return IsOrdered ? _propertyValue : string.Empty; }
		}

		public override IComparable GetOrderingProperty(ICatalogueGroup group)
		{
			try
			{
				// The fixed category value is the ordering key for every group this rule creates.
				return _propertyValue;
			}
			catch
			{
			}
			return null;
		}

	}

	#endregion
}
