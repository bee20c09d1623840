/*
 * Levels of exception detail, running from minimal through stack trace to full.
 */
namespace DraneTia.Shared.Logging
{
    public enum ExceptionDetails
    {
        Minimal,
        StackTrace,
        Full
    }
}
