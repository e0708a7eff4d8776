/*
 * Collects edge banding usage from one or more edge-covering operations into an EdgesCounter and
 * reports it either as XML or as a printable block. AddEdgesToCounter runs for each operation and
 * also keeps a machine line from the first operation that has a machine. AddEdgesTable then builds
 * the table and adds the machine line and table to Pagination, or nulls both when there is nothing
 * to show, and RecalcLayout measures whichever blocks remain. Weights for shape materials are
 * thickness × width × usageClr × composite density.
 */
using System.Xml;
using CyteRel.Works.Manufacturing;
using Material = drarebex.ui.ShortName;
using CyteRel.Works.Assets;
using CyteRel.Works.Core;
using CyteRel.WinApp.Tables;
using System.Drawing;
using CyteRel.Works.Core.Measures;
using System;


namespace CyteRel.bCUT.Reporting
{
    class EdgeReportDocument : PrintableDocument
    {
        /// <summary>
        /// Accumulates edge aliases with their usage figures across every operation added; its
        /// index order drives both the XML elements and the table rows.
        /// </summary>
        EdgesCounter _counter;

        Table _edgesTable;

        StringRect _edgeUsageString;

        Properties.Settings _settings = Properties.Settings.Default;

        public EdgeReportDocument()
        {
            _counter = new EdgesCounter();
        }
        /// <summary>
        /// Header cells are Number, Name, Quantity, Allowance and, when Weight is set, Weight;
        /// AddEdgesTable adds the row weight cell under the same flag so columns stay aligned.
        /// </summary>
        void CreateEdgesTable(bool Weight)
        {
            _edgesTable = new Table();
            _edgesTable.TopMargin = new SizeF(0, 10);
            TableRow header = new TableRow(_settings.ReportEdgeHeaderFont);
            header.AddCell(ReportTitles.Number, StringRect.TextAlignmentType.centered);
            header.AddCell(ReportTitles.Name, StringRect.TextAlignmentType.centered);
            header.AddCell(ReportTitles.Quantity, StringRect.TextAlignmentType.centered);
            header.AddCell(Properties.Strings.Allowance, StringRect.TextAlignmentType.centered);
            if (Weight)
                header.AddCell(ReportTitles.Weight, StringRect.TextAlignmentType.centered);
            _edgesTable.AddRow(header);
            _edgesTable._headerRow = 1;
        }


        /// <summary>
        /// Leaves _edgeUsageString null when the schema has no machine, so a later operation that
        /// has one can still set it.
        /// </summary>
        void EdgeUsageString(EdgeCoveringOperation operation)
        {
            IEdgeCoveringMachine machine = operation.Schema.Machine;

            if (machine != null)
            {
                string edgeUsageString = ReportTitles.EdgeUsage + machine.FullName;
                _edgeUsageString = new StringRect(edgeUsageString);
                _edgeUsageString.TopMargin = new SizeF(0, 20);
                _edgeUsageString.Font = ReportingSettings.Default.NormalFont;
                
            }
        }

        /// <summary>
        /// Only aliases whose material is an IShapeMaterial are counted; both usage figures come
        /// from the operation, and ignoreAllowance is passed straight to the counter.
        /// </summary>
        public void AddEdgesToCounter(EdgeCoveringOperation operation,bool ignoreAllowance)
        {
            if (_edgeUsageString == null)
            {
                EdgeUsageString(operation);
            }
            IEdgeCoveringSchema schema = operation.Schema;
            for (int i = 0, n = schema.AliasCount; i < n; i++)
            {
                EdgeAlias alias = schema.GetAlias(i);
                if (alias.HasMaterial && alias.Material is IShapeMaterial)
                {
                    IShapeMaterial m=(IShapeMaterial)alias.Material;
                    MeasuredValue length = operation.GetMaterialUsage(m);
                    MeasuredValue lengthClr = operation.GetMaterialUsageClr(m);
                    _counter.AddEdgesList(alias, length , lengthClr , ignoreAllowance);
                }
            }
        }

        /// <summary>
        /// Writes nothing when the counter is empty. Each Edge element holds an optional AliasName
        /// and a Name, and shape materials add the material ID, both usages in metres, the
        /// allowance in millimetres and the weight in kilograms.
        /// </summary>
        public void WriteXmlEdges(XmlWriter writer, bool aliasName)
        {
            if (_counter.AllEdges > 0)
            {
                writer.WriteStartElement("Edges");
                MeasuredValue edgeVolume = MeasureSystem.Mass.CreateDefault(0);
                for (int i = 0; i < _counter.AllEdges; i++)
                {
                    EdgeAlias alias = _counter.GetAlias(i);

                    if (alias.Material != null && alias.Material is IShapeMaterial)
                    {
                        MeasuredValue usageClr = _counter.GetUsageClr(i);
                        IShapeMaterial shape = (IShapeMaterial)alias.Material;
                        MeasuredValue globalThickness = MeasureSystem.Volume.CreateDefault(0) + shape.Thickness * shape.Width * usageClr;
                        edgeVolume +=  globalThickness* shape.CompositeDensity;
                    }
                }

                for (int i = 0; i < _counter.AllEdges; i++)
                {
                    writer.WriteStartElement("Edge");
                    EdgeAlias alias = _counter.GetAlias(i);

                    if (aliasName)
                    {
                        writer.WriteElementString("AliasName", alias.Name);
                    }
                    // A null result from stringToXML is written as an empty Name element.
                    string nameEdge = alias.Material.Name.stringToXML();
                    if (nameEdge == null)
                        nameEdge = string.Empty;
                    writer.WriteElementString("Name", nameEdge);

                    if (alias.Material is IShapeMaterial)
                    {
                        writer.WriteElementString("EdgeMaterialID", alias.Material.ID.ToString());

						MeasuredValue usage = _counter.GetUsage(i);
                        MeasuredValue usageClr = _counter.GetUsageClr(i);
                        writer.WriteElementString("Usage", usage.FormatAs("T", MeasureSystem.Meter));
                        writer.WriteElementString("UsageCLR", usageClr.FormatAs("T", MeasureSystem.Meter)); ;
                        writer.WriteElementString("Allowance", alias.Allowance.FormatAs("T", MeasureSystem.Millimeter));
						
                        IShapeMaterial m = (IShapeMaterial)alias.Material;
                        MeasuredValue weight = MeasureSystem.Mass.CreateDefault(0);
                        // Weight uses usageClr, not usage: 0.4 mm thick, 22 mm wide and 100 m long
                        // gives 0.00088 m³, which at a composite density of 1400 kg/m³ is about
                        // 1.23 kg.
                        MeasuredValue globalThickness = MeasureSystem.Volume.CreateDefault(0) + m.Thickness * m.Width * usageClr;
                        weight +=  globalThickness * m.CompositeDensity;
                        writer.WriteElementString("Weight", weight.FormatAs("T", MeasureSystem.Kilogram));
					}
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }
        /// <summary>
        /// Builds the table only when the counter has entries and ReportCommonEdges is set; the
        /// weight column appears only if the summed edge mass is above zero in default units.
        /// </summary>
        public void AddEdgesTable()
        {
            if (_counter.AllEdges > 0 && _settings.ReportCommonEdges)
            {
                //Подсчет весов кромки.
                MeasuredValue edgeVolume = MeasureSystem.Mass.CreateDefault(0);
                // This first pass sums mass over shape materials only to decide need_Weight.
                for (int i = 0; i < _counter.AllEdges; i++)
                {
                    EdgeAlias alias = _counter.GetAlias(i);

                    if (alias.Material != null && alias.Material is IShapeMaterial)
                    {
                        MeasuredValue usageClr = _counter.GetUsageClr(i);
                        IShapeMaterial shape = (IShapeMaterial)alias.Material;
                        MeasuredValue globalThickness = MeasureSystem.Volume.CreateDefault(0) + shape.Thickness * shape.Width * usageClr;
                        edgeVolume += globalThickness * shape.CompositeDensity;
                    }
                }
                bool need_Weight = edgeVolume.BringToDefault > 0;

                CreateEdgesTable(need_Weight);
                
                for (int i = 0; i < _counter.AllEdges; i++)
                {
                    TableRow row = new TableRow(_settings.ReportEdgeTableFont);

                    // The number cell is the counter position plus one, and only shape-material
                    // entries reach AddRow.
                    row.AddCell(String.Format("{0}", i + 1), StringRect.TextAlignmentType.right);

                    EdgeAlias alias = _counter.GetAlias(i);

                    string aliasName = alias.Material.Name;
                    if (aliasName == null)
                        aliasName = string.Empty;

                    if (_settings.ReportEdgeMaterialShortName)
                        aliasName = Material.ShortNameString(aliasName);
                    row.AddCell(String.Format("{0}", aliasName));

                    if (alias.Material != null && alias.Material is IShapeMaterial)
                    {
                        MeasuredValue usage = _counter.GetUsage(i);
                        MeasuredValue usageClr = _counter.GetUsageClr(i);

                        // The quantity cell shows usage and usageClr in metres, separated by a
                        // slash.
                        string usageString = usage.FormatAs("T", MeasureSystem.Meter) + "/" + usageClr.FormatAs("T", MeasureSystem.Meter);
                        row.AddCell(usageString, StringRect.TextAlignmentType.right);

                        row.AddCell(alias.Allowance.ToMillimeter.ToString(), StringRect.TextAlignmentType.right);

                        if (need_Weight)
                        {
                            IShapeMaterial m = (IShapeMaterial)alias.Material;

                            MeasuredValue weight = MeasureSystem.Mass.CreateDefault(0);

                            MeasuredValue globalThickness = MeasureSystem.Volume.CreateDefault(0) + m.Thickness * m.Width * usageClr;

                            weight+=  globalThickness * m.CompositeDensity;

                            row.AddCell(weight.FormatAs("T", MeasureSystem.Kilogram), StringRect.TextAlignmentType.right);
                        }
                        _edgesTable.AddRow(row);
                    }
                }
                _edgesTable.RowsAsHeader = 2;
                _edgesTable.Border = TablePen.DefaultPrintPen();
                // The machine line is null when no operation had a machine; a null block would
                // end the layout of the document before the table.
                if (_edgeUsageString != null)
                    Pagination.AddBlock((IPageBlock)_edgeUsageString);
                // Blocks are queued in order: machine line first, then the table.
                Pagination.AddBlock((IPageBlock)_edgesTable);
            }
            else
            {
                //Если нет табл. кромки. то обнуляем.
                _edgeUsageString = null;
                _edgesTable = null;
            }
        }
        /// <summary>
        /// _edgesTable is null until AddEdgesTable builds it, and both blocks are nulled when it
        /// has nothing to print, so only the kept blocks are measured and merged into the document
        /// size.
        /// </summary>
        protected override void RecalcLayout(Controls.DrawingContext context)
        {
            if (_edgeUsageString != null)
            {
                _edgeUsageString.RecalcSize(context._graphics, ReportingSettings.Default.Heading2Font);
                MergeSize(_edgeUsageString.Size);
            }

            if (_edgesTable != null)
            {
                //Важно!
                //Ставим ширину у таблицы как и у области предпросмотра
                _edgesTable.Width = (float)context._viewRect.Width;
                _edgesTable.RecalcLayout(context._graphics, true, false);
                MergeSize(_edgesTable.Size);
            }
        }

    }
}
