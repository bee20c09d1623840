namespace Galbemex.Core.v2.Configuration
{
	/// <summary>
	/// A System.Configuration-like node object
	/// </summary>
    public class NamespaceDoc
    {
    }
}
