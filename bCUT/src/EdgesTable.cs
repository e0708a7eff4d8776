using CyteRel.bCUT.Properties;
using CyteRel.bCUT.Reporting;
using CyteRel.WinApp.Tables;
using CyteRel.Works.Assets;
using CyteRel.Works.Core;
using CyteRel.Works.Manufacturing;
using drarebex.ui;

namespace CyteRel.bCUT {
	internal class EdgesTable {

		/// <summary>
		/// Returns null when the schema is missing or no alias has a shape material, so callers
		/// must check for null.
		/// </summary>
		public static Table CreateEdgesTable(ISawing operation) {
			IEdgeCoveringSchema schema = operation.EdgeCovering;
			if (schema == null)
				return null;

			int aliasNumber = schema.AliasCount;

			// This first pass avoids building a table at all when no alias has a shape material.
			bool schemaHasEdges = false;
			for (int i = 0; i < aliasNumber; i++) {
				EdgeAlias edgeAlias = schema.GetAlias(i);
				IManufacturingMaterial material = edgeAlias.Material;
				if (edgeAlias.HasMaterial && material is IShapeMaterial) {
					schemaHasEdges = true;
					break;
				}
			}

			if (!schemaHasEdges)
				return null;

			Table table = new Table();

			for (int i = 0; i < aliasNumber; i++) {
				EdgeAlias alias = schema.GetAlias(i);
				IManufacturingMaterial material = alias.Material;
				// Unnamed materials are skipped, so the table can still come back with no rows.
				if (alias.HasMaterial && !string.IsNullOrEmpty(material.Name) && material is IShapeMaterial) {
					IShapeMaterial shapeMat = (IShapeMaterial)material;

					TableRow row = new TableRow(ReportingSettings.Default.TableRowFont);

					string matname = shapeMat.Name.ToString();
					if (Settings.Default.PrintReportDetailEdgeShortName) {
						matname = ShortName.ShortNameString(matname);
					}

					row.AddCell(alias.Name, StringRect.TextAlignmentType.Center);
					// Rows without a symbol have one cell fewer than rows with an article.
					if (shapeMat.Symbol != null) {
						row.AddCell(shapeMat.Symbol.Article);
					}
					row.AddCell(matname);
					// The allowance is always printed in millimetres.
					row.AddCell(Strings.Allowance + ": " + alias.Allowance.ToMillimeter.ToString());
					table.AddRow(row);
				}
			}

			return table;
		}
	}
}
