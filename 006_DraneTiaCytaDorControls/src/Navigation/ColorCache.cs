/*
 * Caches Color values under string ids, computing each one with a caller-supplied delegate only on
 * the first request for that id. The instance registers itself as a message filter when
 * constructed. A system color change message starts a short chain of reposted delayed messages,
 * and only at the end of that chain is the whole cache replaced and ColorsChanged raised, so
 * colors read afterwards are recomputed.
 */
using System;


using System.Collections.Generic;
using DraneTia.CytaDor.Controls.Utility;
using System.Drawing;
using System.Windows.Forms;



namespace DraneTia.CytaDor.Controls.Navigation
{
    internal sealed class ColorCache : IMessageFilter
    {
        #region ColorsChanged Event

        public event EventHandler ColorsChanged;

        #endregion

        #region GetColor() Method

        /// <summary>
        /// A hit returns the stored color without invoking getColor. A miss invokes it with
        /// parameters and stores the result, so colorId must capture everything that affects the
        /// color.
        /// </summary>
        public Color GetColor(
            string colorId,
            GetColorDelegate getColor,
            params object[] parameters)
        {
            if (string.IsNullOrEmpty(colorId))
            {
                throw new ArgumentException("colorId must be specified.");
            }

            if (this._cachedColors.ContainsKey(colorId))
            {
                return this._cachedColors[colorId];
            }

            Color color = getColor.Invoke(parameters);
            this._cachedColors[colorId] = color;
            return color;
        }

        #endregion

        #region OnColorsChanged() Method

        /// <summary>
        /// The cache is replaced before handlers run, so a handler that asks for colors again gets
        /// freshly computed values.
        /// </summary>
        private void OnColorsChanged(EventArgs e)
        {
            this.InitializeCachedColors();
            EventHandler handler = ColorsChanged;
            if (handler != null)
                handler(this, e);
        }
        #endregion

        #region InitializeCachedColors Method

        private void InitializeCachedColors()
        {
            this._cachedColors = new Dictionary<string, Color>();
        }
        #endregion

        #region PreFilterMessage Method

        /// <summary>
        /// Trace: a SYSCOLORCHANGE sets the count to 0 and posts a delayed message. Deliveries of
        /// that message at count 0 and 1 raise it to 1 and 2 and repost it, and the third delivery,
        /// at count 2, raises the change. Returning false lets every message continue to normal
        /// dispatch.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            // Have to detect change in colors. This is sent on all top parents.
            if (m.Msg == (int)WindowsMessage.SYSCOLORCHANGE)
            {
                // set a flag to force a double check
                this._delayCount = 0;
                // Do the first check after we process any other messages left.
                Message message = m;
                message.Msg = (int)WindowsMessage.DELAYEDSYSCOLORCHANGE;
                SystemEvents.PostMessage(ref message);
            }

            if (m.Msg == (int)WindowsMessage.DELAYEDSYSCOLORCHANGE)
            {
                // Repost the delayed message until it has been delayed twice,
                // then report the change. The count is reset on every SYSCOLORCHANGE.
                if (this._delayCount > 1)
                {
                    OnColorsChanged(EventArgs.Empty);
                }
                else
                {
                    this._delayCount++;
                    Message message = m;
                    SystemEvents.PostMessage(ref message);
                }
            }
            return false;
        }

        #endregion

        private Dictionary<string, Color> _cachedColors;
        private int _delayCount;

        #region Constructor and Destructor
        /// <summary>
        /// The empty cache exists before the filter is registered with SystemEvents.
        /// </summary>
        public ColorCache()
        {
            this.InitializeCachedColors();
            SystemEvents.AddMessageFilter(this);
        }
        #endregion
    }
}
