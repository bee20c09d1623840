using System.Diagnostics.CodeAnalysis;

namespace DraneTia.Shared.Office.MSWord
{
    /// <summary>
    /// The WordConstants class contains constants that controls the generation of word documents.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1053:StaticHolderTypesShouldNotHaveConstructors",
        Justification = "This class is = Microsoft constants.")]
    public sealed class WordConstants
    {
        /// <summary>
        /// Page break constant.
        /// </summary>
        public const int WDPageBreak = 7;

        /// <summary>
        /// Cell alighn vertical constant.
        /// </summary>
        public const int WDCellAlignVerticalTop = 0;

        /// <summary>
        /// Character unit constant.
        /// </summary>
        public const int WDCharacter = 1;

        /// <summary>
        /// True constant.
        /// </summary>
        public const int MsoTrue = -1;

        /// <summary>
        /// False constant.
        /// </summary>
        public const int MsoFalse = 0;

        /// <summary>
        /// Window state normal. Constant.
        /// </summary>
        public const int WDWindowStateNormal = 0;

        /// <summary>
        /// Word document format. Constant.
        /// </summary>
        public const int WDFormatDocument = 0;

        /// <summary>
        /// Word format is txt. Constant.
        /// </summary>
        public const int WDFormatText = 2;

        /// <summary>
        /// Prevents a default instance of the WordConstants class from being created.
        /// The WordConstants class only contains constants.
        /// </summary>
        private WordConstants()
        {
        }
    }
}
