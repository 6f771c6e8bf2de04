using System.Drawing;
using System.Drawing.Drawing2D;

internal static class PathFactory
{
    public enum CornerStyle
    {
        All
    }

    /// <summary>
    /// A closed path around the rectangle with an arc of the given radius at each corner.
    /// </summary>
    public static GraphicsPath CreateRoundedRectangle(Rectangle rectangle, int radius, CornerStyle corners)
    {
        int diameter = radius * 2;
        GraphicsPath path = new GraphicsPath();
        path.AddArc(rectangle.X, rectangle.Y, diameter, diameter, 180f, 90f);
        path.AddArc(rectangle.Right - diameter, rectangle.Y, diameter, diameter, 270f, 90f);
        path.AddArc(rectangle.Right - diameter, rectangle.Bottom - diameter, diameter, diameter, 0f, 90f);
        path.AddArc(rectangle.X, rectangle.Bottom - diameter, diameter, diameter, 90f, 90f);
        path.CloseFigure();
        return path;
    }
}
