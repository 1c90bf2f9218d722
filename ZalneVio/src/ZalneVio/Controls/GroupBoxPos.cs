/*
 * Adds no behavior to GroupBox; only its own type and toolbox bitmap differ.
 */
namespace ZalneVio.Controls
{
    /// <summary>
    /// POS界面使用的分组框
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.GroupBox))]
    public class GroupBoxPos : System.Windows.Forms.GroupBox
    {
        public GroupBoxPos()
            : base()
        {

        }
    }
}
