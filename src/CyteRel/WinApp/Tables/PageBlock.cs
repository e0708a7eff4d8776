using System.Drawing;

namespace CyteRel.WinApp.Tables
{
    /// <summary>
    /// Base of the blocks a page holds (tables, labels, documents). It keeps the page number,
    /// positions and top margin that Pagination sets; each block gives its own size and drawing.
    /// </summary>
    public abstract class PageBlock : IPageBlock
    {
        private uint _pageNumber;
        private PointF _pagePosition;
        private PointF _docPosition;
        private SizeF _topMargin;

        public virtual uint PageNumber
        {
            get { return _pageNumber; }
            set { _pageNumber = value; }
        }

        public virtual PointF PagePosition
        {
            get { return _pagePosition; }
            set { _pagePosition = value; }
        }

        // like the rows and strings, only the vertical position is taken
        public virtual PointF PagePositionH
        {
            set { _pagePosition.Y = value.Y; }
        }

        public virtual PointF DocPosition
        {
            get { return _docPosition; }
            set { _docPosition = value; }
        }

        public abstract SizeF Size { get; }

        public virtual SizeF TopMargin
        {
            get { return _topMargin; }
            set { _topMargin = value; }
        }

        public virtual IPageBlock Parent
        {
            get { return null; }
        }

        public abstract void Draw(IPrintContext graphics);

        public virtual bool IsLabel()
        {
            return false;
        }

        /// <summary>
        /// Lays the block out in blockRect and returns the block to place (this one by default).
        /// </summary>
        public virtual PageBlock RecalcLayout(IPrintContext context, Rectangle blockRect)
        {
            return this;
        }
    }
}
