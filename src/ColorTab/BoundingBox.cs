/*
 * Pairs any tag object with a rectangle, so a caller can record a clickable area together with
 * what it stands for. The parameterless constructor leaves the tag null and the rectangle empty.
 */
using System.Drawing;

namespace NORSALIO.ColorTab
{
	internal class BoundingBox
	{
        #region Private Attributes

        private object _Tag;
        private Rectangle _Bounds;

        #endregion

        #region Constructors
       
		internal BoundingBox()
		{
		}
        internal BoundingBox(object tag, Rectangle bounds)
        {
            _Tag = tag;
            _Bounds = bounds;
        }
        /// <summary>
        /// Builds the Rectangle from its four parts; otherwise the same as the overload above.
        /// </summary>
        internal BoundingBox(object tag, int x, int y, int width, int height)
        {
            _Tag = tag;
            _Bounds = new Rectangle(x, y, width, height);
        }
        #endregion

        #region Public Properties

        internal virtual object Tag
        {
            get { return this._Tag; }
            set { this._Tag = value; }
        }
        internal virtual Rectangle Bounds
        {
            get { return this._Bounds; }
            set { this._Bounds = value; }
        }
        #endregion

    }
}
