/*
 * A PictureBox subclass with no added behaviour; the constructor only runs the base PictureBox
 * constructor.
 */
namespace ZalneVio.Controls
{
    /// <summary>
    /// POS界面使用的图片框
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.PictureBox))]
    public class PictureBoxPos : System.Windows.Forms.PictureBox
    {
        public PictureBoxPos()
            : base()
        {

        }
    }
}
