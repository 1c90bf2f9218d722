/*
 * A WinForms Label subclass that adds nothing; its constructor only calls the base constructor.
 */
namespace ZalneVio.Controls
{
    /// <summary>
    /// POS界面使用的标签
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.Label))]
    public class LabelPos : System.Windows.Forms.Label
    {
        public LabelPos()
            : base()
        {

        }
    }
}
