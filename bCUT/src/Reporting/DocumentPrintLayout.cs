/*
 * Splits printable documents across printed pages and draws one page at a time with a header and
 * footer. AddDocument lays out each non-empty subdocument by asking the last page to place as much
 * as fits, adding pages until the subdocument is finished. Each page keeps a list of the page
 * rectangle and document slice it received. PrintPage rebuilds the header and footer for that
 * page, draws them, then draws the page's slices. Pages exist only after AddDocument has run, so
 * it must be called before PrintPage.
 */
using System.Collections.Generic;

using System.Drawing;
using System.Drawing.Printing;

using CyteRel.WinApp.Tables;

using CyteRel.bCUT.Controls;
using CyteRel.bCUT.Properties;

namespace CyteRel.bCUT.Reporting
{
    class DocumentPrintLayout
    {
        /// <summary>
        /// Records, for one printed page, which slice of which document goes where, in the order
        /// the slices were laid out.
        /// </summary>
        class PagePrintLayout
        {
            struct DocPos
            {
                public RectangleF _pageRect;
                public RectangleF _documentRect;
                public PrintableDocument _document;

                public DocPos(RectangleF pageRect, RectangleF docRect, PrintableDocument doc)
                {
                    _pageRect = pageRect;
                    _documentRect = docRect;
                    _document = doc;
                }
            }

            readonly DocumentPrintLayout _layout;
            List<DocPos> _documents;

            public PagePrintLayout(DocumentPrintLayout layout)
            {
                _layout = layout;
                _documents = new List<DocPos>();
            }

            public bool LayoutDocument(DrawingContext cntx, PrintableDocument doc, ref SizeF docOffset)
            {
                // docRect starts at the origin with docOffset as its size. LayoutOnPage turns it
                // into the slice placed on this page and advances the page number and page offset
                // held in the context.
                RectangleF docRect = new RectangleF(PointF.Empty, docOffset);
                RectangleF pageRect = cntx._viewRect;

                bool overfull = doc.Pagination.LayoutOnPage(pageRect, ref docRect, docOffset,
                                                            ref cntx._pageNumber,
                                                            ref cntx._pageOffset);

                _documents.Add(new DocPos(pageRect, docRect, doc));

                // Advancing the offset by the slice height lets the next call, on a new page,
                // continue the same document where this one stopped.
                docOffset.Height += docRect.Height;

                // When this is false, AddDocument adds a page and calls again with the advanced
                // offset; true ends the loop for this document.
                return overfull;
            }

            public void Print(DrawingContext cntx)
            {
                for (int dIdx = 0; dIdx < _documents.Count; ++dIdx)
                {
                    DocPos doc = _documents[dIdx];

                    // Slices are drawn in layout order, using the page and document rectangles
                    // stored when they were laid out.
                    doc._document.PrintTo(cntx, doc._pageRect, doc._documentRect);
                }
            }
        }

        StringRect _headerL;
        StringRect _headerR;

        StringRect _footerL;
        StringRect _footerR;

        string _pageHeader;
        string _pageFooter;

        List<PagePrintLayout> _pages;


        public DocumentPrintLayout()
        {
            _pages = new List<PagePrintLayout>();
        }

        public string PageHeader
        {
            set { _pageHeader = value; }
        }
        public string PageFooter
        {
            set { _pageFooter = value; }
        }

        public int PagesCount
        {
            get { return _pages.Count; }
        }
        /// <summary>
        /// Layout continues on the last existing page, so documents from successive calls follow
        /// one another; the first page is created only when there are none.
        /// </summary>
        public void AddDocument(DrawingContext cntx, PrintableDocument doc)
        {
            // Add the first page
            if (_pages.Count == 0)
                _pages.Add(new PagePrintLayout(this));

            // Page layout is computed before the document lists its subdocuments, which are then
            // placed one by one; those with empty pagination are skipped.
            doc.CalcPageLayout(cntx);

            // enlist all documents
            List<PrintableDocument> allDocuments = new List<PrintableDocument>();
            doc.EnlistDocuments(allDocuments);
            foreach (PrintableDocument pdoc in allDocuments)
            {
                if (pdoc.Pagination.IsEmpty)
                    continue;

                SizeF offset = new SizeF(0, 0);
                while (!_pages[_pages.Count - 1].LayoutDocument(cntx, pdoc, ref offset))
                    _pages.Add(new PagePrintLayout(this));
            }

            // Pages beyond cntx._lastPage are dropped. For example, five pages (0 to 4) with a
            // _lastPage of 2 leave pages 0, 1 and 2.
            for (int pg = _pages.Count - 1; pg > cntx._lastPage; --pg)
                _pages.RemoveAt(pg);

            uint startPage = cntx._fromPage;
        }

        /// <summary>
        /// Rebuilds all four title strings for the given zero-based page. The right header shows
        /// page + 1 and the total page count, and is empty when no page header is set.
        /// </summary>
        void UpdateTitles(DrawingContext cntx, uint page)
        {
            // get paper size
            float width = cntx._pageSettings.Landscape ? cntx._pageSettings.PaperSize.Height : cntx._pageSettings.PaperSize.Width;
            float height = cntx._pageSettings.Landscape ? cntx._pageSettings.PaperSize.Width : cntx._pageSettings.PaperSize.Height;

            // setup header
            _headerL = new StringRect(_pageHeader);
            _headerL.Font = Settings.Default.BoldFont;
            _headerL.RecalcSize(cntx.Graphics);

            // lineHeight falls back to the font height when the left header measures zero, so the
            // right header still gets a position. Both headers sit 1.5 lines above the origin.
            float lineHeight = _headerL.Height;
            if (lineHeight == 0)
                lineHeight = _headerL.Font.Height;
            _headerL.PagePosition = new PointF(0, -lineHeight * 1.5f);

            if (string.IsNullOrEmpty(_pageHeader))
                _headerR = new StringRect(string.Empty);
            else
                _headerR = new StringRect(string.Format(Strings.PrintPageHeader,
                                                 page + 1, PageCount));

            _headerR.Font = Settings.Default.TitleFont;
            _headerR.RecalcSize(cntx.Graphics);
            // Width is the paper width minus the left and right margins, with width and height
            // swapped for landscape. Subtracting the string width aligns the string against the
            // right margin.
            _headerR.PagePosition = new PointF(width - cntx._pageSettings.Margins.Left - cntx._pageSettings.Margins.Right - _headerR.Width,
                                               -lineHeight * 1.5f);

            // setup footer
            if (string.IsNullOrEmpty(_pageFooter))
                _footerL = new StringRect(string.Empty);
            else
                _footerL = new StringRect("bCUT v3.0   www.vendor.example");

            _footerL.Font = cntx.DefaultTextFont;
            _footerL.RecalcSize(cntx.Graphics);
            // Footers sit one string height below the printable height, which is the paper height
            // minus the top and bottom margins. The left footer gets its fixed text only when a
            // page footer is set.
            _footerL.PagePosition = new PointF(0, height - cntx._pageSettings.Margins.Bottom - cntx._pageSettings.Margins.Top + _footerL.Size.Height);

            _footerR = new StringRect(_pageFooter);
            _footerR.Font = Settings.Default.BoldFont;
            _footerR.RecalcSize(cntx.Graphics);
            _footerR.PagePosition = new PointF(width - cntx._pageSettings.Margins.Left - cntx._pageSettings.Margins.Right - _footerR.Width,
                                               height - cntx._pageSettings.Margins.Bottom - cntx._pageSettings.Margins.Top + _footerR.Size.Height);
        }

        public void PrintPage(uint page, DrawingContext cntx)
        {
            UpdateTitles(cntx, page);

            _headerL.Draw(cntx);
            _headerR.Draw(cntx);

            _footerL.Draw(cntx);
            _footerR.Draw(cntx);

            // page indexes the page list directly, so it must be below PageCount.
            _pages[(int)page].Print(cntx);
        }

        public uint PageCount
        {
            get { return (uint)_pages.Count; }
        }
    }

}
