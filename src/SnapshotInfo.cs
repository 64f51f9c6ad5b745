/*
 * Holds one undo state, the canvas size and the cloned parts; disposing it disposes those clones.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace CssSpriteManager
{
    internal class SnapshotInfo : IDisposable
    {
        internal Size CanvasPanelSize
        {
            get;
            set;
        }

        internal List<PartsImagePanel> panelList
        {
            get;
            set;
        }

        public void Dispose()
        {
            if(panelList != null)
            {
                foreach (PartsImagePanel panel in panelList)
                {
                    // The clones are owned here, so a disposed snapshot must not be restored.
                    panel.Dispose();
                }
            }
        }
    }
}
