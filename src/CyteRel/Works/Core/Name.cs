using System;
using System.Collections.Generic;
using System.Reflection;

namespace CyteRel.Works.Core
{
	/// <summary>
	/// Name of a catalogue or storage element, as declared in a schema; the text is resolved when
	/// it is shown.
	/// </summary>
	public abstract class Name
	{
		public abstract string GetName(INameResolver resolver);
	}



	/// <summary>
	/// A name given in the schema, either one text or one text per locale.
	/// </summary>
	public class CustomName: Name
	{
		private readonly Dictionary<string, string> _localized;
		private string _default;



		public CustomName()
		{
			_localized = new Dictionary<string, string>();
			_default = string.Empty;
		}



		public CustomName(string name): this()
		{
			_default = name;
		}



		/// <summary>
		/// The first name added, or the one marked default, is used for locales without a name of
		/// their own.
		/// </summary>
		public void AddLocalizedName(string locale, string name, bool isDefault)
		{
			if (isDefault || _localized.Count == 0)
			    _default = name;

			_localized[locale] = name;
		}



		public override string GetName(INameResolver resolver)
		{
			string name;
			if (resolver != null && resolver.CurrentLocale != null && _localized.TryGetValue(resolver.CurrentLocale, out name))
			    return name;

			return _default;
		}
	}



	/// <summary>
	/// A name looked up by reference in the resolver's resources; the reference itself when the
	/// resolver has no text for it.
	/// </summary>
	public class ReferenceName: Name
	{
		private readonly string _refName;



		public ReferenceName(string refName)
		{
			_refName = refName;
		}



		public override string GetName(INameResolver resolver)
		{
			string name = resolver?.GetLocaleName(_refName);
			return String.IsNullOrEmpty(name) ? _refName : name;
		}
	}



	/// <summary>
	/// A name taken from a property of the named item (a dotted path reaches nested properties),
	/// formatted with the format given; the empty text stands for a missing or empty value.
	/// </summary>
	public class DynamicName: Name
	{
		private readonly string _property;
		private readonly string _format;
		private readonly string _empty;



		public DynamicName(string property, string format, string empty)
		{
			_property = property;
			_format = format ?? string.Empty;
			_empty = empty ?? string.Empty;
		}



		public override string GetName(INameResolver resolver)
		{
			return _empty;
		}



		public string GetName(INameResolver resolver, object item)
		{
			object value = item;
			foreach (string part in _property.Split('.'))
			{
				if (value == null)
				    break;

				value = FindProperty(value.GetType(), part)?.GetValue(value, null);
			}

			string text = value == null ? null : (_format.Length > 0 ? String.Format(_format, value) : value.ToString());
			return String.IsNullOrEmpty(text) ? _empty : text;
		}



		/// <summary>
		/// Public properties first, then those the type implements explicitly through an interface.
		/// </summary>
		private static PropertyInfo FindProperty(Type type, string name)
		{
			PropertyInfo info = type.GetProperty(name, BindingFlags.Instance | BindingFlags.Public);
			if (info != null)
			    return info;

			foreach (Type iface in type.GetInterfaces())
			{
				info = iface.GetProperty(name);
				if (info != null)
				    return info;
			}
			return null;
		}
	}
}
