/*
 * Data for one text item in FormCanvas.DrawFormattedStrings: its label, its layout rectangle and
 * whether it aligns left or right.
 */
namespace DraneTia.CytaDor.Controls.FormDrawer
{
    public class FormattedTextInfo
    {
        public string Label { get; set; }
        public int Top { get; set; }
        public int Left { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public bool LeftAligned { get; set; }
    }
}
