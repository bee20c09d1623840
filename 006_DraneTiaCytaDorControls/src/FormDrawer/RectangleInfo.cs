/*
 * Position and size of one rectangle, which FormCanvas either outlines or fills.
 */
namespace DraneTia.CytaDor.Controls.FormDrawer
{
    public class RectangleInfo
    {
        public int Top { get; set; }
        public int Left { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }
}
