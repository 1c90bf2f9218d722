/*
 * Builds closed GraphicsPath outlines of a rectangle whose corners are rounded on the sides chosen
 * by RoundStyle. Callers use these outlines both to clip controls through Region and to draw
 * borders. Each case adds corner arcs and straight lines in clockwise order; GraphicsPath joins
 * consecutive segments with lines, and CloseFigure adds the last edge.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Calmebex.PosSkin;

namespace ZalneVio.Controls
{
    public static class GraphicsPathHelper
    {
        /// <summary>
        /// radius is the width and height of each arc's bounding box, so 7 gives a corner curve of
        /// radius 3.5.
        /// </summary>
        public static GraphicsPath CreatePath(Rectangle rect, int radius
            , RoundStyle style, bool correction)
        {
            GraphicsPath path = new GraphicsPath();
            // correction moves the right and bottom edges in by one pixel, because Right and
            // Bottom lie just outside the rectangle and a stroke drawn there would fall outside
            // it. Example: a 105×42 rectangle with radius 7, Left and correction draws its right
            // edge at x = 104 and its bottom-left arc in a box at y = 34 (42 − 7 − 1). None
            // ignores correction.
            int penWidth = correction ? 1 : 0;
            switch (style)
            {
                case RoundStyle.None:
                    path.AddRectangle(rect);                   
                    break;
                case RoundStyle.All:
                    path.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
                    path.AddArc(rect.Right - radius - penWidth, rect.Y, radius, radius, 270, 90);
                    path.AddArc(rect.Right - radius - penWidth, rect.Bottom - radius - penWidth, radius, radius, 0, 90);
                    path.AddArc(rect.X, rect.Bottom - radius - penWidth, radius, radius, 90, 90);
                    break;
                case RoundStyle.Left:
                    path.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
                    path.AddLine(rect.Right - penWidth, rect.Y, rect.Right - penWidth, rect.Bottom - penWidth);
                    path.AddArc(rect.X, rect.Bottom - radius - penWidth, radius, radius, 90, 90);
                    break;
                case RoundStyle.Right:
                    path.AddArc(rect.Right - radius - penWidth, rect.Y, radius, radius, 270, 90);
                    path.AddArc(rect.Right - radius - penWidth, rect.Bottom - radius - penWidth, radius, radius, 0, 90);
                    path.AddLine(rect.X, rect.Bottom - penWidth, rect.X, rect.Y);    
                    break;
                case RoundStyle.Top:
                    path.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
                    path.AddArc(rect.Right - radius - penWidth, rect.Y, radius, radius, 270, 90);
                    path.AddLine(rect.Right - penWidth, rect.Bottom - penWidth, rect.X, rect.Bottom - penWidth);
                    break;
                case RoundStyle.Bottom:
                    path.AddArc(rect.Right - radius - penWidth, rect.Bottom - radius - penWidth, radius, radius, 0, 90);
                    path.AddArc(rect.X, rect.Bottom - radius - penWidth, radius, radius, 90, 90);
                    path.AddLine(rect.X, rect.Y, rect.Right - penWidth, rect.Y);
                    break;
            }           
            path.CloseFigure(); 
            return path;
        }
    }
}
