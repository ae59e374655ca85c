using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace DorreVo.TimeTracker
{
    /// <summary>
    /// panel whose visible region is limited to its visible child controls
    /// </summary>
    internal class TransparentPanel : Panel
    {
        /// <summary>
        /// Initializes a new instance of the TransparentPanel class.
        /// </summary>
        public TransparentPanel()
            : base()
        {

        }

        /// <summary>
        /// Raises the ControlAdded event.
        /// </summary>
        /// <param name="e">contains event data</param>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            // The new child is already in Controls here, so the rebuild includes it.
            base.OnControlAdded(e);

            this.RefreshRegion();
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.ControlRemoved"></see> event.
        /// </summary>
        /// <param name="e">contains event data</param>
        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            e.Control.ClientSizeChanged -= new EventHandler(c_ClientSizeChanged);
            e.Control.LocationChanged -= new EventHandler(c_LocationChanged);
            e.Control.VisibleChanged -= new EventHandler(c_VisibleChanged);

            this.RefreshRegion();
        }


        private void RefreshRegion()
        {
            // The designer skips this, so the panel stays fully shown while editing.
            if (!this.DesignMode)
            {
                using GraphicsPath p = new GraphicsPath();
                foreach (Control c in Controls)
                {
                    // Removing before adding keeps exactly one handler per event on each child,
                    // however often the region is rebuilt.
                    c.ClientSizeChanged -= new EventHandler(c_ClientSizeChanged);
                    c.LocationChanged -= new EventHandler(c_LocationChanged);
                    c.VisibleChanged -= new EventHandler(c_VisibleChanged);
                    c.ClientSizeChanged += new EventHandler(c_ClientSizeChanged);
                    c.LocationChanged += new EventHandler(c_LocationChanged);
                    c.VisibleChanged += new EventHandler(c_VisibleChanged);

                    if (c.Visible)
                    {
                        // The rectangle is the child's whole size from its outer corner, border
                        // included.
                        Rectangle area = new Rectangle(
                            c.Left, c.Top, c.Width, c.Height);
                        p.AddRectangle(area);
                    }
                }

                // With no visible children the path is empty, so the whole panel becomes
                // invisible.
                Region = new Region(p);
            }
        }

        void c_VisibleChanged(object sender, EventArgs e)
        {
            RefreshRegion();
        }

        void c_LocationChanged(object sender, EventArgs e)
        {
            RefreshRegion();
        }

        void c_ClientSizeChanged(object sender, EventArgs e)
        {
            RefreshRegion();
        }

    }
}
