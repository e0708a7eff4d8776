/*
 * Writes an XML summary of a manufacturing task to a file in the configured common report folder.
 * SummaryInfo keeps the task manager, and WriteXml creates the file with a TaskInfo root.
 * WriteInfo then walks each sawing operation and, inside one Material element per operation, lets
 * MaterialInfo, DetailsInfo, an edge report and ScrapsInfo write their parts. Those helper classes
 * write to the XmlWriter from their constructors, so the order in which they are constructed is
 * the order of elements in the file. Edge totals from all operations are gathered in a second edge
 * document and written after the Materials element.
 */
using System;
using System.Collections.Generic;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using System.Xml;
using CyteRel.Works.Manufacturing;

namespace CyteRel.bCUT.Reporting
{
  /// <summary>
  /// Does nothing when built with a null manager or an empty report folder: _taskManager then stays
  /// null and WriteXml returns at once.
  /// </summary>
  class SummaryInfo
  {
    private System.IO.FileInfo _workingFile;
    private bCUT.Controls.IManufacturingTaskManager _taskManager;

    public SummaryInfo(bCUT.Controls.IManufacturingTaskManager mgr)
    {
      if (mgr == null)
        return;
      DateTime timestamp = mgr.Task.ExecutingTime;
      int year = timestamp.Year, month = timestamp.Month, day = timestamp.Day;
      // The prefix is the execution year, month and day, zero-padded to 4, 2 and 2 digits and
      // joined by hyphens, followed by a space and then the task name.
      string taskname = string.Format("{0:D4}-{1:D2}-{2:D2} ", year, month, day) + mgr.Task.Name;
      string path = bCUT.Properties.Settings.Default.CommonReportDir.Trim();
      if (string.IsNullOrEmpty(path))
        return;

      System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(path);
      // Creates the folder on demand, because FileInfo.Create throws when the directory is
      // missing.
      if (!di.Exists)
        di.Create();
      // Set only after both early returns, so a non-null value means a manager and a report folder
      // were both present.
      _taskManager = mgr;
      string name = ReplaseChars(taskname) + ".xml"; 
      _workingFile = new System.IO.FileInfo(System.IO.Path.Combine(path, name));
    }

    /// <summary>
    /// Each listed character becomes '_', except '*', which becomes 'x'; for example "A/B:C*2"
    /// becomes "A_B_Cx2".
    /// </summary>
    string ReplaseChars(string name)
    {
      name = name.Replace('*', 'x');
      name = name.Replace('%', '_');
      name = name.Replace('?', '_');
      name = name.Replace('/', '_');
      name = name.Replace('\\', '_');
      name = name.Replace('\'', '_');
      name = name.Replace('\"', '_');
      name = name.Replace(':', '_');
      name = name.Replace('<', '_');
      name = name.Replace('>', '_');
      return name;
    }

    /// <summary>
    /// The settings are read again here, so the current folder is used. The file name is built from
    /// taskName, not from the date-prefixed name made in the constructor, and _workingFile is
    /// replaced with it.
    /// </summary>
    public void WriteXml(string taskName)
    {
      string path = bCUT.Properties.Settings.Default.CommonReportDir.Trim();
      if (string.IsNullOrEmpty(path) || _taskManager == null)
        return;

      System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(path);
      if (!di.Exists)
        di.Create();

      string name = ReplaseChars(taskName) + ".xml";
      _workingFile = new System.IO.FileInfo(System.IO.Path.Combine(path, name));

      // FileInfo.Create overwrites an existing file of the same name, so writing the same task
      // again replaces its report.
      using(System.IO.Stream stream = _workingFile.Create())
      {
        XmlWriterSettings settings = new XmlWriterSettings();
        settings.Indent = true;

        // The inner using disposes the writer first, which flushes the XML into the stream before
        // stream.Flush and the stream's own disposal.
        using (XmlWriter writer = XmlWriter.Create(stream, settings))
        {
          // The true argument writes standalone="yes" in the XML declaration.
          writer.WriteStartDocument(true);
          writer.WriteStartElement("TaskInfo");

          WriteInfo(writer);
         
          writer.WriteEndElement();
          writer.WriteEndDocument();
        }
        stream.Flush();
      }
    }

    void WriteInfo(XmlWriter writer)
    {
      // Each index i below selects both the sawing operation and, through GetTaskManager(i), the
      // sub-manager whose edge covering is reported with it. The two sequences must therefore line
      // up.
      uint baseOpCount = _taskManager.Task.GetOperationCount<ISawing>();

   // { summary edges
      EdgeReportDocument summaryDocument = new EdgeReportDocument();
   // } summary edges

      writer.WriteStartElement("Materials");
      for (uint i = 0; i < baseOpCount; i++)
      {
        writer.WriteStartElement("Material");

        ISawing sawingOp = (ISawing)_taskManager.Task.GetOperation<ISawing>(i).Operation;
        new MaterialInfo(sawingOp, writer);
        new DetailsInfo(sawingOp, writer);
        EdgeCoveringOperation edgeCoverSubop = _taskManager.GetTaskManager(i).EdgeCoveringOperation;
        
        // A fresh edge document is made for each operation, while summaryDocument receives the
        // same edges each time and so accumulates totals over all operations. WriteXmlEdges gets
        // true here and false for the summary.
        EdgeReportDocument materialEdgeDocument = new EdgeReportDocument();
        materialEdgeDocument.AddEdgesToCounter(edgeCoverSubop, false);
        materialEdgeDocument.WriteXmlEdges(writer, true);
        summaryDocument.AddEdgesToCounter(edgeCoverSubop, false);
        new ScrapsInfo(sawingOp, writer);
        writer.WriteEndElement();
      }
      writer.WriteEndElement();
      // Written after Materials closes, so the summary edges become a sibling of Materials under
      // TaskInfo.
      summaryDocument.WriteXmlEdges(writer, false);
    }
  }

  /// <summary>
  /// Writes a Scraps element only when the operation has ticket groups and at least one scrap;
  /// otherwise the Material element gets no Scraps child.
  /// </summary>
  class ScrapsInfo
  {
    private CyteRel.Works.Manufacturing.ScrapCounter _scrapCounter;

    public ScrapsInfo(CyteRel.Works.Manufacturing.ISawing operation, XmlWriter writer)
    {
      if(operation.InfoDocument.TicketGroupsCount == 0)
        return;
      _scrapCounter = new ScrapCounter();
      CalcScraps(operation);
      if(_scrapCounter.AllScraps == 0)
        return;
      ScrapsXml(operation, writer);
    }

    /// <summary>
    /// Visits every ticket in every group and adds its scraps to the counter, from which ScrapsXml
    /// reads each entry with its count.
    /// </summary>
    void CalcScraps(ISawing operation)
    {
      ISawingInfoDoc infoDoc = operation.InfoDocument;

      uint groupCount = infoDoc.TicketGroupsCount;
      for (uint ig = 0; ig < groupCount; ig++)
      {
        for (uint it = 0; it < infoDoc.TicketsInGroup(ig); it++)
        {
          CyteRel.Works.Manufacturing.CuttingTicket ticket = infoDoc.GetGroupTicket(ig, it);
          _scrapCounter.AddScrapsList(ticket, true);
        }
      }
    }

    void ScrapsXml(CyteRel.Works.Manufacturing.ISawing operation
      ,XmlWriter writer)
    {
      if (operation.InfoDocument.TicketGroupsCount == 0)
        return;

      // Weight elements, including WeightAll, are written only when a billet exists and its
      // material has a non-empty ID.
      bool hasMaterial = (null != operation.Billet) && operation.Billet.Material.ID != Guid.Empty;
      uint totalScrapsCount = 0;
      MeasuredValue totalScrapsArea = MeasureSystem.Square.CreateDefault();
      MeasuredValue totalScrapsWeight = MeasureSystem.Mass.CreateDefault();

      writer.WriteStartElement("Scraps");
      for (int i = 0; i < _scrapCounter.AllScraps; i++)
      {
        writer.WriteStartElement("Scrap");
        Scrap scrap = _scrapCounter.GetScrap(i);
        writer.WriteElementString("ScraplID", scrap.ID.ToString());

        // Length and Width are written in millimetres as plain doubles, formatted with the current
        // culture.
        double length = scrap.Dimension.Length.ToMillimeter;
        double width = scrap.Dimension.Width.ToMillimeter;
        writer.WriteElementString("Length", length.ToString());
        writer.WriteElementString("Width", width.ToString());

        uint count = _scrapCounter.GetScrapCount(i);
        totalScrapsCount += count;
        writer.WriteElementString("Count", count.ToString());

        SquareDimension dimension = scrap.Dimension;
        // The row area is one scrap's area times its count, so an area of 0.5 with count 4 gives
        // 2. Starting from a default square value keeps the sum in the area measure.
        MeasuredValue area = MeasureSystem.Square.CreateDefault() + dimension.Value * count;
        totalScrapsArea += area;
        writer.WriteElementString("Area", area.ToString("Z3"));

        if (hasMaterial)
        {
          MeasuredValue weight = MeasureSystem.Mass.CreateDefault();
          // A scrap with its own material (non-empty ID) uses its own Weight; otherwise the weight
          // is computed from the operation billet's material.
          if ((null != scrap.Material) && scrap.Material.ID != Guid.Empty)
          {
            weight += scrap.Weight * count;
          }
          else
          {
            weight += scrap.scrapWeight(operation.Billet.Material) * count;
          }
          writer.WriteElementString("Weight", weight.FormatAs("T"
            , MeasureSystem.Kilogram));
          totalScrapsWeight += weight;
        }
        writer.WriteEndElement();
      }

      // Total sits inside Scraps, after all the Scrap entries.
      writer.WriteStartElement("Total");
      writer.WriteElementString("CountAll", string.Format("{0}", totalScrapsCount));
      writer.WriteElementString("AreaAll", totalScrapsArea.ToString("Z3"));
      if (hasMaterial)
        writer.WriteElementString("WeightAll", totalScrapsWeight.FormatAs("T", MeasureSystem.Kilogram));
      writer.WriteEndElement();
      writer.WriteEndElement();
    }

  }

  /// <summary>
  /// Writes a Details element with one entry per counted detail from the operation's tickets: size,
  /// count, area, edge data, optional weight and text fields. Nothing is written when there are no
  /// details.
  /// </summary>
  class DetailsInfo
  {
    public DetailsCounter _counter = new DetailsCounter();

    public DetailsInfo(CyteRel.Works.Manufacturing.ISawing operation, XmlWriter writer)
    {
      PlacedDetailsXml(operation, writer);
    }

    public void PlacedDetailsXml(CyteRel.Works.Manufacturing.ISawing operation, XmlWriter writer)
    {
      ISawingInfoDoc infoDoc = operation.InfoDocument;
      bool hasMaterial = (null != operation.Billet) && operation.Billet.Material.ID != Guid.Empty;
      uint groupCount = infoDoc.TicketGroupsCount;

      // A local counter, filled from every ticket of every group before any output is written.
      DetailsCounter detailsCounter = new DetailsCounter();

      for (uint ig = 0; ig < groupCount; ig++)
      {
        for (uint it = 0; it < infoDoc.TicketsInGroup(ig); it++)
        {
          CuttingTicket ticket = infoDoc.GetGroupTicket(ig, it);
          detailsCounter.AddDetailsList(ticket);
        }
      }

      if (detailsCounter.AllDetails == 0)
        return;

      uint totalDetailsCount = 0;
      MeasuredValue totalDetailsArea = MeasureSystem.Square.CreateDefault();
      MeasuredValue totalProductArea = MeasureSystem.Square.CreateDefault();
      MeasuredValue totalDetailsWeight = MeasureSystem.Mass.CreateDefault();

      writer.WriteStartElement("Details");
      for (int i = 0; i < detailsCounter.AllDetails; i++)
      {
        CuttingDetail detail = detailsCounter.GetDetail(i);
        writer.WriteStartElement("Detail");

        writer.WriteElementString("Number", detail.DetailNumber.ToString());

        // The product size is the cut size minus the allowance; for example, Length 602 with
        // LengthAllowance 2 gives a ProductLen of 600 mm.
        MeasuredValue length = new MeasuredValue(detail.Length - detail.LengthAllowance, MeasureSystem.Millimeter);
        MeasuredValue width = new MeasuredValue(detail.Width - detail.WidthAllowance, MeasureSystem.Millimeter);
        writer.WriteElementString("ProductLen", length.ToString());
        writer.WriteElementString("ProductWidth", width.ToString());
        totalProductArea += new MeasuredValue(detail.Length * detail.Width);

        uint count = detailsCounter.GetDetailCount(i);
        totalDetailsCount += count;
        writer.WriteElementString("Count", count.ToString());

        SquareDimension dimension = detail.Dimension;
        // The area is one detail's area times its count, summed into the DetailsArea total.
        MeasuredValue area = MeasureSystem.Square.CreateDefault() + dimension.Value * count;
        totalDetailsArea += area;
        writer.WriteElementString("detailsArea", area.ToString("Z3"));

        writer.WriteElementString("EdgeLength", detail.EdgeLen);
        writer.WriteElementString("EdgeHight", detail.EdgeHig);

        if (hasMaterial)
        {
          MeasuredValue weight = MeasureSystem.Mass.CreateDefault();
          // A detail that has a billet uses its own Weight; otherwise the weight is derived from
          // the operation billet's material.
          if (null != detail.Billet)
          {
            weight += detail.Weight * count;
          }
          else
          {
            weight += detail.detailWeight(operation.Billet.Material) * count;
          }
          // Per-detail element names are lower-case ("weight", "detailsArea"), unlike the Total
          // names, and XML names are case-sensitive.
          writer.WriteElementString("weight", weight.FormatAs("T", MeasureSystem.Kilogram));
          totalDetailsWeight += weight;
        }

        // Each text value passes through StringToXML.stringToXML before it is written.
        string xmlValue = StringToXML.stringToXML(detail.Name);
        writer.WriteElementString("Name", xmlValue);
        xmlValue = StringToXML.stringToXML(detail.Code);
        writer.WriteElementString("Code", xmlValue);
        xmlValue = StringToXML.stringToXML(detail.Comment);
        writer.WriteElementString("Comment", xmlValue);
        xmlValue = StringToXML.stringToXML(detail.ImportedTask);
        writer.WriteElementString("ImportedTask", xmlValue);

        writer.WriteEndElement();
      }

      writer.WriteStartElement("Total");
      writer.WriteElementString("DetailsQuantity", totalDetailsCount.ToString());
      writer.WriteElementString("DetailsArea", totalDetailsArea.ToString("Z3"));
      if (hasMaterial)
        writer.WriteElementString("DetailsWeight", totalDetailsWeight.FormatAs("T", MeasureSystem.Kilogram));

      writer.WriteEndElement();
      writer.WriteEndElement();
    }
  }

  /// <summary>
  /// For each billet returned by CuttingSummaryDocument.CollectBillets, writes a flat run of
  /// elements directly inside the current Material element. There is no wrapper per billet, so
  /// several billets produce repeated sibling sequences.
  /// </summary>
  class MaterialInfo
  {
    public MaterialInfo(ISawing operation, XmlWriter writer)
    {
      List<CuttingSummaryDocument.BilletInfo> billets = CuttingSummaryDocument.CollectBillets(operation);
      for (int i = 0; i < billets.Count; i++)
      {
        CuttingSummaryDocument.BilletInfo billetInfo = billets[i];
        ISheetBillet billet = billetInfo.billet;
        string xmlValue = StringToXML.stringToXML(billet.Material.Name);
        writer.WriteElementString("MaterialName", xmlValue);
        writer.WriteElementString("MaterialID", billet.ID.ToString());
        SquareDimension dimension = billet.Dimension;
        // Billet dimensions are written in millimetres with the "C" format.
        writer.WriteElementString("BilletLength", dimension.Length.ToString(MeasureSystem.Millimeter, "C"));
        writer.WriteElementString("BilletWidth", dimension.Width.ToString(MeasureSystem.Millimeter, "C"));
        writer.WriteElementString("CutLinesCount", billetInfo.cutLines.ToString());
        writer.WriteElementString("CutLinesLength", billetInfo.cutLinesLen.ToString());
        uint sheets = (uint)billetInfo.sheets;
        MeasuredValue area = billetInfo.area;
        writer.WriteElementString("TotalSheets", sheets.ToString());
        writer.WriteElementString("TotalArea", area.ToString("Z3"));
        uint details = billetInfo.details;
        MeasuredValue detailsArea = billetInfo.detailsArea;
        uint scrapsCount = billetInfo.scrapsCount;
        MeasuredValue scrapsArea = billetInfo.scrapsArea;
        writer.WriteElementString("DetailsCount", details.ToString());
        writer.WriteElementString("DetailsArea", detailsArea.ToString("Z3"));
        writer.WriteElementString("ScrapsCount", scrapsCount.ToString());
        writer.WriteElementString("ScrapsArea", scrapsArea.ToString("Z3"));

        ISawingInfoDoc infoDoc = operation.InfoDocument;
        // Both usage values come from the operation's InfoDocument, so every billet's run repeats
        // them. Fractions are scaled by 100, so 0.8765 becomes 87.65, then formatted through
        // FormatValue with 2 and true.
        double totalUsage = infoDoc.TotalEffectiveUsage;
        double detailsUsage = infoDoc.DetailsEffectiveUsage;
        writer.WriteElementString("Usage", string.Format("{0}", CyteRel.Works.Core.Typography.Typography.FormatValue(detailsUsage * 100.0, 2, true)));
        writer.WriteElementString("All", string.Format("{0}", CyteRel.Works.Core.Typography.Typography.FormatValue(totalUsage * 100.0, 2, true)));
      }
    }
  }
}
