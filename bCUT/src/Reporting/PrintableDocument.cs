/*
 * Lays out a tree of report documents for printing. Each document owns a Pagination of page
 * blocks, sizes its own content in RecalcLayout and exposes children through GetChildDocument,
 * which is polled with indexes 0, 1, 2 and so on until it returns null. CalcPageLayout stacks its
 * own size and its children's, and EnlistDocuments flattens the tree parent-first, keeping only
 * documents whose pagination is not empty. AnyTextReportDocument contributes one optional text
 * block taken from settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using CyteRel.bCUT.Controls;
using CyteRel.WinApp.Tables;
using CyteRel.Barcodes;
using CyteRel.Works.Manufacturing;
using CyteRel.bCUT.Properties;
using CyteRel.Works.Core.Typography;
using System.Drawing.Drawing2D;

namespace CyteRel.bCUT.Reporting
{
  public class AnyTextReportDocument : PrintableDocument
  {
    private List<StringRect> _orderReportString;
    private Settings _settings = Properties.Settings.Default;

    public AnyTextReportDocument()
    {
      _orderReportString = new List<StringRect>();
      // When the AnyText setting is off the list stays empty, so AddStringRects and RecalcLayout
      // do nothing.
      if (!_settings.AnyText)
        return;

      StringRect header = new StringRect(_settings.AnyTextString);
      header.Font = _settings.AnyTextFont;
      _orderReportString.Add(header);
    }

    /// <summary>
    /// Moves the blocks into the pagination; until it is called, Pagination stays empty and
    /// EnlistDocuments skips this document.
    /// </summary>
    public void AddStringRects()
    {
      for (int i = 0; i < _orderReportString.Count; i++)
      {
        StringRect stringRect = _orderReportString[i];
        Pagination.AddBlock(stringRect);
      }
    }

    protected override void RecalcLayout(DrawingContext context)
    {
      if (_orderReportString == null)
        return;

      for (int i = 0; i < _orderReportString.Count; i++)
      {
        StringRect stringRect = _orderReportString[i];
        // Only the first block gets a top margin of 10.
        if(i == 0)
          stringRect.TopMargin = new SizeF(0, 10);
        stringRect.RecalcSize(context._graphics);
        MergeSize(stringRect.Size);
      }
    }
  }

  public abstract class PrintableDocument
  {
    public RectangleF _documentRect;
    private Pagination _pagination;

    protected PrintableDocument()
    {
      _pagination = new Pagination();
    }


    public void EnlistDocuments(List<PrintableDocument> docList)
    {
      if (!Pagination.IsEmpty)
        docList.Add(this);
      uint child = 0;
      PrintableDocument childDocument;
      while ((childDocument = GetChildDocument(child)) != null)
      {
        childDocument.EnlistDocuments(docList);
        ++child;
      }
    }

    public void PrintTo(DrawingContext cntx, RectangleF pageRect, RectangleF docRect)
    {
      Pagination.PrintTo(cntx, pageRect, docRect);
    }

    protected virtual void OnPrint(DrawingContext cntx, RectangleF pageRect, RectangleF docRect)
    {
    }

    /// <summary>
    /// The size is reset first, so repeated calls do not keep adding to the previous result.
    /// </summary>
    public virtual void CalcPageLayout(DrawingContext context)
    {
      _documentRect = RectangleF.Empty;
      RecalcLayout(context);

      uint child = 0;
      PrintableDocument childDocument;
      while ((childDocument = GetChildDocument(child)) != null)
      {
        childDocument.CalcPageLayout(context);
        MergeSize(childDocument);
        ++child;
      }
    }

    protected virtual void RecalcLayout(DrawingContext context)
    {
    }

    protected virtual PrintableDocument GetChildDocument(uint doc)
    {
      return null;
    }

    public Pagination Pagination
    {
      get { return _pagination; }
    }

    /// <summary>
    /// Stacks sizes vertically: width is the maximum and height the sum, so 200x50 merged with
    /// 150x30 gives 200x80.
    /// </summary>
    public void MergeSize(SizeF sz1)
    {
      SizeF sz = _documentRect.Size;
      sz.Width = Math.Max(sz.Width, sz1.Width);
      sz.Height += sz1.Height;
      _documentRect.Size = sz;
    }

    public void MergeSize(PrintableDocument other)
    {
      MergeSize(other._documentRect.Size);
    }

    /// <summary>
    /// Adds the block's top margin to its size, so a 100x20 block with a 0x10 margin contributes
    /// 100x30.
    /// </summary>
    public void MergeSize(IPageBlock block)
    {
      SizeF sz = block.Size + block.TopMargin;
      MergeSize(sz);
    }
  }
}
