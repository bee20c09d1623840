using System;
using System.Windows.Forms;


namespace DraneTia.CytaDor.Controls.Navigation
{
    /// <summary>Wraps the specifics of a TabClicked event</summary>
    public class TabClickedEventArgs : EventArgs
    {
        /// <summary>
        /// Set once at construction, so the arguments cannot change between handlers.
        /// </summary>
        private readonly int _pageOrder;


        /// <summary>Constructor based on tab details</summary>
        /// <param name="pageOrder">Page order of the clicked tab</param>
        public TabClickedEventArgs(int pageOrder)
        {
            this._pageOrder = pageOrder;
        }

        /// <summary>Tab page order in TabBar</summary>
        public int PageOrder
        {
            get
            {
                return this._pageOrder;
            }
        }
    }
}
