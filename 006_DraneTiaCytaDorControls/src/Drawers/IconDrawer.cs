/*
 * Places an icon inside a cell. The vertical alignment gives its row and an indent level gives its
 * column. The icon is either resized to a square of the requested size or drawn at its native
 * size. Draw stores the target rectangle and graphics in fields for the two private draw helpers,
 * so each call overwrites them before drawing.
 */
using System;
using System.Drawing;
using DraneTia.CytaDor.Controls.Utility;

namespace DraneTia.CytaDor.Controls.Drawers
{
    public class IconDrawer : IIconDrawer
    {
        private Rectangle _target;
        private ICustomGraphics _graphics;

        public IconDrawer()
        {
        }

        public void Draw(ICustomGraphics g, Icon icon, Rectangle target, VerticalAlignment verticalAlign, int indent, int iconSize)
        {
            if (icon == null)
            {
                throw new ArgumentNullException("icon");
            }
            int top = CalculateTop(target, verticalAlign);
            int left = CalculateLeft(target, indent);

            _target = GetCustomTargetRectangle(target, left, top, iconSize);
            _graphics = g;
            // A positive iconSize rescales the icon, and zero or a negative value draws it
            // unstretched, so exactly one of the two branches runs.
            if (iconSize > 0)
            {
                DrawNormalIcon(icon, iconSize);
            }
            if (iconSize <= 0)
            {
                DrawUnStretchedIcon(icon);
            }
        }

        #region private methods
        private void DrawNormalIcon(Icon icon, int iconSize)
        {
            // The resized copy is disposed right after drawing, and the caller's icon is left
            // alone.
            using (Icon input = new Icon(icon, new Size(iconSize, iconSize)))
            {
                _graphics.DrawIcon(input, _target);
            }
        }

        private void DrawUnStretchedIcon(Icon icon) => _graphics.DrawIconUnstretched(icon, _target);

        private static Rectangle GetCustomTargetRectangle(Rectangle defaultTarget, int left, int top, int iconSize)
        {
            if (iconSize > 0)
            {
                return new Rectangle(left, top, iconSize, iconSize);
            }
            return new Rectangle(left, top, defaultTarget.Height, defaultTarget.Width);
        }

        /// <summary>
        /// For a 40-pixel-high target, Top gives 1, Bottom gives 40 - 18 = 22, and Center or any
        /// other value gives 40 / 2 - 8 = 12.
        /// </summary>
        private static int CalculateTop(Rectangle defaultTarget, VerticalAlignment verticalAlign)
        {
            switch (verticalAlign)
            {
                case VerticalAlignment.Top:
                    return 1;
                case VerticalAlignment.Bottom:
                    return defaultTarget.Height - 18;
                case VerticalAlignment.Center:
                default:
                    return defaultTarget.Height / 2 - 8;
            }
        }

        /// <summary>
        /// Each indent level moves the icon 16 pixels to the right, so indent 2 gives left 32.
        /// </summary>
        private static int CalculateLeft(Rectangle defaultTarget, int left) => left * 16;
        #endregion
    }
}
