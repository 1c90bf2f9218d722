/*
 * Subclasses DateTimePicker with no added behavior and uses the stock DateTimePicker icon in the
 * designer toolbox.
 */
using System.Drawing;

namespace ZalneVio.Controls
{
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.DateTimePicker))]
    public class DateTimePickerPos : System.Windows.Forms.DateTimePicker
    {
        public DateTimePickerPos()
            : base()
        { 
        
        }
       
    }

}
