/*
 * Exception for validation failures, built from a message, a message with an inner exception, or a
 * format string whose arguments are formatted with the given provider.
 */
using System;
using System.Security.Permissions;

namespace DraneTia.Data.Entities
{
  [Serializable]
  public class ValidationException : Exception
  {
    public ValidationException()
    {
    }

    public ValidationException(
      string message)
      : base(message)
    {
    }

    public ValidationException(
      IFormatProvider provider,
      string message,
      params object[] args)
      : this(string.Format(provider, message, args))
    {
    }

    public ValidationException(
      string message,
      Exception inner)
      : base(message, inner)
    {
    }
  }
}
