/*
 * Holds one retrieved document as file name, extension and content strings, all set by the caller.
 */
namespace DraneTia.Ralrenex.DataEntities;

public class Document
{
    #region Fields

    #endregion Fields

    #region Constructors

    public Document()
    {
    }
    #endregion Constructors

    #region Properties

    public string FileName { get; set; }

    public string Extension { get; set; }

    public string Content { get; set; }
    #endregion Properties

    #region Methods

    #endregion Methods
}
