/*
 * Describes an edge-covering machine as a Machine with size limits held as MeasuredValue (edge
 * length and thickness ranges, overhang, radius, productivity) plus a rectilinear flag. It
 * persists them as attributes of an EdgeCoveringMachine XML element whose body the base class
 * writes and reads. WriteXml stores every length converted to millimetres and ReadXml rebuilds
 * each one in millimetres, so values come back in that unit whatever unit they were set in. Clone,
 * Equals and ReplaceContent each run the base step first and then handle this class's fields. A
 * per-user lock held in LockUser and ModifyUser decides through GetEnabled who may edit.
 */
using System;
using System.Xml;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml.Schema;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Assets;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Manufacturing.CAM;

namespace CyteRel.Works.Server
{
	#region EdgeCoveringMachine class
	[UniqueNamed, Guid("8C2181BD-DAEC-4a6e-8FCE-1F60EBECC0A4")]
	public class EdgeCoveringMachine : Machine, IEdgeCoveringMachine, ILocked
	{
		#region Private fields...
		/// <summary>
		/// Guid.Empty means no user holds this lock, and GetEnabled then treats it as open to every
		/// user.
		/// </summary>
		private Guid _lockUser = Guid.Empty;
		private Guid _modifyUser = Guid.Empty;
		MeasuredValue _maxEdgeLength;
		MeasuredValue _minEdgeLength;
		MeasuredValue _overhang;
		MeasuredValue _maxThickness;
		MeasuredValue _minThickness;
		bool _rectilinear;
		MeasuredValue _radius;
		MeasuredValue _productivity;
		#endregion

		#region Create/Copy...
		public EdgeCoveringMachine(Guid id) : base(id) { }
		public EdgeCoveringMachine(IManufacturer manufacturer, string name, string model, Guid id)
			: base(manufacturer, name, model, id) { }
		/// <summary>
		/// The base copies its own state first, then this class's limits and rectilinear flag are
		/// taken over from the source.
		/// </summary>
		public EdgeCoveringMachine(EdgeCoveringMachine copy)
			: base(copy)
		{
			_maxEdgeLength = copy._maxEdgeLength;
			_maxThickness = copy._maxThickness;
			_minEdgeLength = copy._minEdgeLength;
			_minThickness = copy._minThickness;
			_overhang = copy._overhang;
			_productivity = copy._productivity;
			_radius = copy._radius;
			_rectilinear = copy._rectilinear;
		}
		#endregion

		#region ILocked Members...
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
		/// True only when each of the two users is either unset or equal to the caller; for
		/// example, with LockUser A and ModifyUser empty, user A is enabled and user B is not.
		/// </summary>
		public bool GetEnabled(Guid user)
		{
			return (_lockUser == Guid.Empty || user == _lockUser)
				&& (_modifyUser == Guid.Empty || user == _modifyUser);
		}
		#endregion

		#region IXmlSerializable methods implemented
		static private string Node { get { return "EdgeCoveringMachine"; } }
		/// <summary>
		/// This class's attributes go on the start element before base.WriteXml adds the base
		/// content, so the base output ends up nested inside this element and WriteEndElement
		/// closes it. A limit set in metres is written as its millimetre figure.
		/// </summary>
		public override void WriteXml(XmlWriter writer)
		{
			writer.WriteStartElement(Node);
			writer.WriteAttributeString("maxEdgeLength", _maxEdgeLength.ToMillimeter.ToString());
			writer.WriteAttributeString("maxThickness", _maxThickness.ToMillimeter.ToString());
			writer.WriteAttributeString("minEdgeLength", _minEdgeLength.ToMillimeter.ToString());
			writer.WriteAttributeString("minThickness", _minThickness.ToMillimeter.ToString());
			writer.WriteAttributeString("overhang", _overhang.ToMillimeter.ToString());
			// Productivity is written in millimetres like the other limits; an unset productivity
			// (no unit, as after loading from the file database) is written as "0".
			writer.WriteAttributeString("productivity", _productivity.Unnamed ? "0" : _productivity.ToMillimeter.ToString());
			writer.WriteAttributeString("radius", _radius.ToMillimeter.ToString());
			writer.WriteAttributeString("rectilinear", _rectilinear.ToString());

			base.WriteXml(writer);
			writer.WriteEndElement();
		}

		public override XmlSchema GetSchema()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// The first Read steps past the current node, and the depth found there bounds the loop,
		/// which ends at the first node above that depth. Every element met must be named
		/// EdgeCoveringMachine and carry all eight attributes, or an XmlException is thrown.
		/// Numbers are trimmed and lower-cased before parsing and are always given millimetre
		/// units. base.ReadXml then continues from the same reader, so the base content must follow
		/// these attributes.
		/// </summary>
		public override void ReadXml(XmlReader reader)
		{
			IMeasureUnit unit = MeasureSystem.Millimeter;
			reader.Read();
			int nodeDepth = reader.Depth;	// Какая содержательная глубина чтения...
			while (reader.Read() && reader.Depth >= nodeDepth)
			{
				if (reader.NodeType == XmlNodeType.Element)
				{
					if (reader.Name != Node)
						throw new XmlException("Invalid EdgeCoveringMachine declaration in source xml.");

					if (!reader.MoveToAttribute("maxEdgeLength"))
						throw new XmlException("EdgeCoveringMachine maxEdgeLength is undefined in source xml.");
					double size = Parser.ParseDouble(reader.Value.Trim().ToLower());
					_maxEdgeLength = new MeasuredValue(size, unit);

					if (!reader.MoveToAttribute("maxThickness"))
						throw new XmlException("EdgeCoveringMachine maxThickness is undefined in source xml.");
					size = Parser.ParseDouble(reader.Value.Trim().ToLower());
					_maxThickness = new MeasuredValue(size, unit);

					if (!reader.MoveToAttribute("minEdgeLength"))
						throw new XmlException("EdgeCoveringMachine minEdgeLength is undefined in source xml.");
					size = Parser.ParseDouble(reader.Value.Trim().ToLower());
					_minEdgeLength = new MeasuredValue(size, unit);

					if (!reader.MoveToAttribute("minThickness"))
						throw new XmlException("EdgeCoveringMachine minThickness is undefined in source xml.");
					size = Parser.ParseDouble(reader.Value.Trim().ToLower());
					_minThickness = new MeasuredValue(size, unit);

					if (!reader.MoveToAttribute("overhang"))
						throw new XmlException("EdgeCoveringMachine overhang is undefined in source xml.");
					size = Parser.ParseDouble(reader.Value.Trim().ToLower());
					_overhang = new MeasuredValue(size, unit);

					// Productivity is required like the other attributes.
					if (!reader.MoveToAttribute("productivity"))
						throw new XmlException("EdgeCoveringMachine productivity is undefined in source xml.");
					size = Parser.ParseDouble(reader.Value.Trim().ToLower());
					_productivity = new MeasuredValue(size, unit);

					if (!reader.MoveToAttribute("radius"))
						throw new XmlException("EdgeCoveringMachine radius is undefined in source xml.");
					size = Parser.ParseDouble(reader.Value.Trim().ToLower());
					_radius = new MeasuredValue(size, unit);

					if (!reader.MoveToAttribute("rectilinear"))
						throw new XmlException("EdgeCoveringMachine rectilinear is undefined in source xml.");
					// Convert.ToBoolean accepts the "True"/"False" text written by bool.ToString
					// in any letter case; any other text throws a FormatException.
					_rectilinear = Convert.ToBoolean(reader.Value);

					base.ReadXml(reader);
				}
			}
		}
		#endregion

		#region ICloneable Members...
		/// <summary>
		/// Goes through the copy constructor, so the clone carries the same limits but is a
		/// separate object.
		/// </summary>
		public override object Clone()
		{
			return new EdgeCoveringMachine(this);
		}
		#endregion

		#region IEquatable<EdgeCoveringMachine> Members...
		[Obfuscation(Exclude = true)]
		public override bool Equals(Machine other)
		{
			if (!base.Equals(other))
				return false;

			var edm = (EdgeCoveringMachine)other;
			return _maxEdgeLength == edm._maxEdgeLength
				&& _maxThickness == edm._maxThickness
				&& _minEdgeLength == edm._minEdgeLength
				&& _minThickness == edm._minThickness
				&& _overhang == edm._overhang
				&& _radius == edm._radius
				&& _rectilinear == edm._rectilinear;
		}


		/// <summary>
		/// Exchanges rather than copies: after the call this machine holds the edited values, and
		/// editObject holds the values this machine had before, field by field.
		/// </summary>
		public override void ReplaceContent(IModifiable editObject)
		{
			base.ReplaceContent(editObject);
			var edm = (EdgeCoveringMachine)editObject;
			Swap.swap(ref _maxEdgeLength, ref edm._maxEdgeLength);
			Swap.swap(ref _minEdgeLength, ref edm._minEdgeLength);
			Swap.swap(ref _maxThickness, ref edm._maxThickness);
			Swap.swap(ref _minThickness, ref edm._minThickness);
			Swap.swap(ref _overhang, ref edm._overhang);
			Swap.swap(ref _productivity, ref edm._productivity);
			Swap.swap(ref _radius, ref edm._radius);
			Swap.swap(ref _rectilinear, ref edm._rectilinear);
		}
		#endregion

		#region Machine Members...
		/// <summary>
		/// Returns the single shared EdgeCoveringMachineType instance, so every machine of this
		/// class reports the same type object.
		/// </summary>
		public override IMachineType MachineType
		{
			get { return EdgeCoveringMachineType.Instanse; }
		}
		#endregion

		#region IEdgeCoveringMachine Members...
		public MeasuredValue MaxEdgeLength
		{
			set { _maxEdgeLength = value; }
			get { return _maxEdgeLength; }
		}

		public MeasuredValue MinEdgeLength
		{
			set { _minEdgeLength = value; }
			get { return _minEdgeLength; }
		}

		public MeasuredValue Overhang
		{
			set { _overhang = value; }
			get { return _overhang; }
		}

		public MeasuredValue MaxThickness
		{
			set { _maxThickness = value; }
			get { return _maxThickness; }
		}

		public MeasuredValue MinThickness
		{
			set { _minThickness = value; }
			get { return _minThickness; }
		}

		public bool Rectilinear
		{
			set { _rectilinear = value; }
			get { return _rectilinear; }
		}

		/// <summary>
		/// Backed by _radius, which is serialized under the attribute name "radius".
		/// </summary>
		public MeasuredValue MinRadius
		{
			set { _radius = value; }
			get { return _radius; }
		}

		public MeasuredValue Productivity
		{
			set { _productivity = value; }
			get { return _productivity; }
		}

		/// <summary>
		/// Returns true for every sheet billet; none of the limits above is checked here.
		/// </summary>
		public bool IsSuitable(ISheetBillet billet)
		{
			SquareDimension dimension = billet.Dimension;
			return true;
		}

		/// <summary>
		/// Likewise returns true for every shape billet.
		/// </summary>
		public bool IsSuitable(IShapeBillet billet)
		{
			return true;
		}
		#endregion


		/// <summary>
		/// These overrides report fixed values: no CAM module, no enlargement, and zero for both
		/// sizes.
		/// </summary>
		public override IModuleConfiguration CAMModule
		{
			get { return null; }
		}

		public override bool Enlarge
		{
			get { return false; }
		}

		public override double SizeEnlarge
		{
			get { return 0; }
		}

		public override double SmallDetail
		{
			get { return 0; }
		}
	}
	#endregion
}
