/*
 * Subclasses TabControl with no added behavior and uses the stock TabControl icon in the designer
 * toolbox.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZalneVio.Controls
{
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.TabControl))]
    public class TabControlPos : System.Windows.Forms.TabControl
    {
        public TabControlPos() : base()
        {
           
        }
    }
}
