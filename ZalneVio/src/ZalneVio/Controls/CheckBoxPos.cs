/*
 * Adds no behavior to CheckBox; only its own type and toolbox bitmap differ.
 */
namespace ZalneVio.Controls
{
    /// <summary>
    /// POS界面使用的复选框
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.CheckBox))]
    public class CheckBoxPos : System.Windows.Forms.CheckBox
    {
        public CheckBoxPos()
            : base()
        {

        }
    }
}
