/*
 * Subclasses FlowLayoutPanel to turn on double buffering when it is resized.
 */
using System;
using System.Windows.Forms;

namespace ZalneVio.Controls
{
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.FlowLayoutPanel))]
    public class FlowLayoutPanelPos : System.Windows.Forms.FlowLayoutPanel
    {
        public FlowLayoutPanelPos():base()
        {
           
        }
        
        protected override void OnResize(EventArgs eventargs)
        {
            // Set on every resize, so buffering is on before base handling raises Resize and lays
            // out the children.
            this.DoubleBuffered = true;
            base.OnResize(eventargs);
        }
    }
}
