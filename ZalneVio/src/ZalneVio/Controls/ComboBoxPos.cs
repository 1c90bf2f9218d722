/*
 * Adds no behavior to ComboBox; only its own type and toolbox bitmap differ.
 */
namespace ZalneVio.Controls
{
    /// <summary>
    /// POS界面使用的下拉框
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.ComboBox))]
    public class ComboBoxPos : System.Windows.Forms.ComboBox
    {
        public ComboBoxPos()
            : base()
        {

        }
    }
}
