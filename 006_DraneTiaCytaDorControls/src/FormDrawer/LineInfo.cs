/*
 * Holds the endpoints of one line for FormCanvas.DrawLines, drawn from (Left1, Top1) to (Left2,
 * Top2).
 */
namespace DraneTia.CytaDor.Controls.FormDrawer
{
    public class LineInfo
    {
        public int Top1 { get; set; }
        public int Left1 { get; set; }
        public int Top2 { get; set; }
        public int Left2 { get; set; }
    }
}
