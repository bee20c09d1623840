/*
 * Shows a tray icon with a fixed icon, title and text from construction until Dispose.
 * ShowNotification puts text in a balloon, and a click on the balloon is forwarded as
 * BalloonTipClicked.
 */
using System;

using DraneTia.CytaDor.Controls.Properties;


using System.Windows.Forms;



namespace DraneTia.CytaDor.Controls.Notification
{
    public sealed class AvNotification : IDisposable
    {
        private System.Windows.Forms.NotifyIcon _notifyIcon;

        public AvNotification()
        {
            this._notifyIcon = new System.Windows.Forms.NotifyIcon();
            this._notifyIcon.Icon = Resources.ACCVIEW;
            this._notifyIcon.BalloonTipTitle = Resources.NotifyIconTT;
            this._notifyIcon.Text = Resources.NotifyIconText;
            this._notifyIcon.BalloonTipClicked += this.NotifyIcon_BalloonTipClicked;
            this._notifyIcon.Visible = true;
        }

        /// <summary>Show a notification balloon with the specified text.
        /// </summary>
        /// <param name="text">The notification's displayed text</param>
        public void ShowNotification(string text)
        {
            _notifyIcon.BalloonTipText = text;
            // The timeout is in milliseconds. After Dispose the icon is null, so this call throws
            // NullReferenceException.
            _notifyIcon.ShowBalloonTip(5000);
        }

        /// <summary>Release resources</summary>
        public void Dispose()
        {
            if (this._notifyIcon != null)
            {
                this._notifyIcon.Dispose();
                this._notifyIcon = null;
            }
        }

        public event EventHandler BalloonTipClicked;

        private void NotifyIcon_BalloonTipClicked(object sender, EventArgs e)
        {
            EventHandler handler = BalloonTipClicked;
            // Passes on the NotifyIcon as sender, not this object.
            if (handler != null) handler(sender, e);
        }
    }
}
