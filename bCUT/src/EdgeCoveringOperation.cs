/*
 * Totals how much edge-banding shape material a set of cutting details uses, keeping one total per
 * material. AddDetail decodes a detail's length-side and width-side edge codes through the schema
 * into alias indices and resolves each index to a material. SpendShapeMaterial then adds each edge
 * into two parallel totals. One total includes the machine overhang at both ends. The "Clr" total
 * holds the bare edge lengths. Custom shape materials are keyed by the object itself and all other
 * materials by ID. The getters report zero for materials that were never charged, and Clear resets
 * every total.
 */
using System;
using System.Collections.Generic;
using CyteRel.Works.Assets;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing;

namespace CyteRel.bCUT
{
	/// <summary>
	/// Класс для определения используемого профиля.
	/// </summary>
	class EdgeCoveringOperation
	{
		/// <summary>
		/// Source of the edge-covering schema; Schema and Machine read through it on every access
		/// rather than caching.
		/// </summary>
		private readonly ISawing _operation;
		/// <summary>
		/// Keyed by material ID for ordinary shape materials; the Clr dictionaries hold edge length
		/// without overhang, the others include it.
		/// </summary>
		private Dictionary<Guid, MeasuredValue> _materialUsage;
		private Dictionary<CustomShapeMaterial, MeasuredValue> _customMaterialUsage;
		private Dictionary<Guid, MeasuredValue> _materialUsageClr;
		private Dictionary<CustomShapeMaterial, MeasuredValue> _customMaterialUsageClr;

		//=====================================================================
		public EdgeCoveringOperation (ISawing operation)
		{
			_operation = operation;

			_materialUsage = new Dictionary<Guid, MeasuredValue>();
			_customMaterialUsage = new Dictionary<CustomShapeMaterial, MeasuredValue>();
			_materialUsageClr = new Dictionary<Guid, MeasuredValue>();
			_customMaterialUsageClr = new Dictionary<CustomShapeMaterial, MeasuredValue>();
		}

		/// <summary>
		/// Empties all four totals but keeps the operation, so the same instance can total a new
		/// batch.
		/// </summary>
		public void Clear ()
		{
			_materialUsage.Clear();
			_customMaterialUsage.Clear();
			_materialUsageClr.Clear();
			_customMaterialUsageClr.Clear();
		}

		//=====================================================================
		/// <summary>
		/// Схема обклейки.
		/// </summary>
		public IEdgeCoveringSchema Schema
		{
			get
			{ return _operation.EdgeCovering; }
		}

		/// <summary>
		/// Станок обклейки.
		/// </summary>
		public IEdgeCoveringMachine Machine
		{
			get
			{ return this.Schema.Machine; }
		}

		//=====================================================================
		public void AddDetail (CuttingDetail detail, uint count)
		{
			// Включаем в отчет профиль, которым обклеена по длине.
			List<int> aliases = this.Schema.CreateAliasList();
			// The schema decodes the EdgeLen code into alias indices in the list; each alias with
			// a shape material is charged against the detail's Length.
			string aliase = detail.EdgeLen;
			Schema.Decode(aliase, ref aliases);
			for (int i = 0; i < aliases.Count; i++)
			{
				EdgeAlias ea = this.Schema.GetAlias(aliases[i]);
				if (ea != null)
				{
					IManufacturingMaterial material = ea.Material;
					// Aliases with no material, or with a material that is not a shape material,
					// add nothing.
					if (material != null && material is IShapeMaterial)
					{ SpendShapeMaterial((IShapeMaterial)material, detail, true, count); }
				}
			}

			// Включаем в отчет профиль, которым обклеена по ширине.
			aliases = this.Schema.CreateAliasList();
			// The list was recreated just above so length-side aliases are not charged twice;
			// these aliases are charged against the detail's Width.
			aliase = detail.EdgeHig;
			Schema.Decode(aliase, ref aliases);
			for (int i = 0; i < aliases.Count; i++)
			{
				EdgeAlias ea = this.Schema.GetAlias(aliases[i]);
				if (ea != null)
				{
					IManufacturingMaterial material = ea.Material;
					if (material != null && material is IShapeMaterial)
					{ SpendShapeMaterial((IShapeMaterial)material, detail, false, count); }
				}
			}
		}

		//=====================================================================
		/// <summary>
		/// Получить разов черновой кромкаи определенного материала.
		/// </summary>
		public MeasuredValue GetMaterialUsageClr (IShapeMaterial m)
		{
			// A custom material is only looked up among custom totals; if absent it yields zero
			// rather than falling back to an ID lookup.
			if (m is CustomShapeMaterial)
			{
				CustomShapeMaterial material = (CustomShapeMaterial)m;
				if (_customMaterialUsageClr.ContainsKey(material))
				{ return _customMaterialUsageClr[material]; }
			}
			else if (_materialUsageClr.ContainsKey(m.ID))
			{ return _materialUsageClr[m.ID]; }

			// An unknown material returns a zero length instead of throwing.
			return Works.Core.Measures.MeasureSystem.Length.CreateDefault(0);
		}

		/// <summary>
		/// Получить расход определенного материала.
		/// </summary>
		public MeasuredValue GetMaterialUsage (IShapeMaterial m)
		{
			if (m is CustomShapeMaterial)
			{
				CustomShapeMaterial material = (CustomShapeMaterial)m;
				if (_customMaterialUsage.ContainsKey(material))
				{ return _customMaterialUsage[material]; }
			}
			else if (_materialUsage.ContainsKey(m.ID))
			{ return _materialUsage[m.ID]; }

			return Works.Core.Measures.MeasureSystem.Length.CreateDefault(0);
		}

		/// <summary>
		/// Вызываемая процедура на случай,если отчеты будут считаться в мск.
		/// проверяет, может ли быть обклеен данный усовый элемент данным листом .
		/// </summary>
		/// <param name="billet">Лист.</param>
		/// <param name="shape">Усовый элемент.</param>
		public bool CanCover (ISheetBillet billet, IShapeBillet shape)
		{
			// A sheet matches a shape when the sheet material thickness equals the shape material
			// width.
			return billet.Material.Thickness.Equals(shape.Material.Width);
		}

		//=====================================================================
		private void SpendShapeMaterial (IShapeMaterial material, CuttingDetail detail, bool lengthSide, uint count)
		{
			// Example: Length 1000, overhang 20, count 3 gives mu = (1000 + 40) × 3 = 3120 and
			// length 3000.
			MeasuredValue length = lengthSide ? detail.Length : detail.Width;
			MeasuredValue mu = length;
			// With no machine there is no overhang, so both totals grow by the same amount.
			if (this.Machine != null)
			{ mu += Machine.Overhang * 2; }
			mu *= count;
			length *= count;

			if (material is CustomShapeMaterial)
			{
				CustomShapeMaterial m = (CustomShapeMaterial)material;
				// Entries start at zero before +=, since reading a missing dictionary key throws.
				if (!_customMaterialUsage.ContainsKey(m))
				{ _customMaterialUsage.Add(m, Works.Core.Measures.MeasureSystem.Length.CreateDefault(0)); }
				_customMaterialUsage[m] += mu;

				if (!_customMaterialUsageClr.ContainsKey(m))
				{ _customMaterialUsageClr.Add(m, Works.Core.Measures.MeasureSystem.Length.CreateDefault(0)); }
				_customMaterialUsageClr[m] += length;

			}
			else
			{
				if (!_materialUsage.ContainsKey(material.ID))
				{ _materialUsage.Add(material.ID, Works.Core.Measures.MeasureSystem.Length.CreateDefault(0)); }
				_materialUsage[material.ID] += mu;

				if (!_materialUsageClr.ContainsKey(material.ID))
				{ _materialUsageClr.Add(material.ID, Works.Core.Measures.MeasureSystem.Length.CreateDefault(0)); }
				_materialUsageClr[material.ID] += length;
			}
		}

	}
}
