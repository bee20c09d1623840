using System.Diagnostics.CodeAnalysis;

namespace System.Web;

/// <summary>Provides access to detailed information about the HttpRuntime object.</summary>
public static class HttpRuntime
{
    /// <summary>Gets the virtual path of the current application.</summary>
    /// <returns>The virtual path of the current application.</returns>
    public static string AppDomainAppVirtualPath => "/";
}
