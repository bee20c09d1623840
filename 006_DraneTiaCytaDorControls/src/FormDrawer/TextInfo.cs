/*
 * Label and top-left point of one unwrapped text item for FormCanvas.DrawStrings.
 */
namespace DraneTia.CytaDor.Controls.FormDrawer
{
    public class TextInfo
    {
        public string Label { get; set; }
        public int Top { get; set; }
        public int Left { get; set; }
    }
}
