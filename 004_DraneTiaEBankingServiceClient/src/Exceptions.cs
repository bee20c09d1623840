/*
 * Defines ServiceException and six subclasses, which callers can catch by kind or all together
 * through the base type. Every class offers the same four constructors: empty, message, message
 * with inner exception, and a name, namespace and message form. Only that last form sets Name and
 * Namespace, which otherwise stay null and cannot change after construction.
 */
namespace DraneTia.EBanking.ServiceClient;

public class ServiceException : Exception
{
    /// <summary>
    /// Leaves Message as the framework's default text and leaves Name and Namespace null.
    /// </summary>
    public ServiceException()
    {
    }

    public ServiceException(string message) : base(message)
    {
    }

    /// <summary>
    /// The order is name, namespace, message; all three are strings, so swapping them still
    /// compiles but puts the message text into Name.
    /// </summary>
    public ServiceException(string name, string ns, string message) : base(message)
    {
        Name = name;
        Namespace = ns;
    }

    /// <summary>
    /// Keeps the causing exception in InnerException; Name and Namespace stay null.
    /// </summary>
    public ServiceException(string message, Exception inner) : base(message, inner)
    {
    }

    /// <summary>
    /// Because the setter is private and only the three-string constructor assigns it, readers must
    /// expect null after every other constructor.
    /// </summary>
    public string? Name { get; private set; }

    public string? Namespace { get; private set; }
}

/// <summary>
/// Each subclass below only forwards its constructors to ServiceException, so it adds no data and
/// differs from the base only by type, which is what a catch clause selects on.
/// </summary>
public class InvalidRequestException : ServiceException
{
    public InvalidRequestException()
    {
    }

    public InvalidRequestException(string message) : base(message)
    {
    }

    public InvalidRequestException(string name, string ns, string message) : base(name, ns, message)
    {
    }

    public InvalidRequestException(string message, Exception inner) : base(message, inner)
    {
    }
}

public class BankOrderValidationException : ServiceException
{
    public BankOrderValidationException()
    {
    }

    public BankOrderValidationException(string message) : base(message)
    {
    }

    public BankOrderValidationException(string name, string ns, string message) : base(name, ns, message)
    {
    }

    public BankOrderValidationException(string message, Exception inner) : base(message, inner)
    {
    }
}

public class ExpiredRequestException : ServiceException
{
    public ExpiredRequestException()
    {
    }

    public ExpiredRequestException(string message) : base(message)
    {
    }

    public ExpiredRequestException(string name, string ns, string message) : base(name, ns, message)
    {
    }

    public ExpiredRequestException(string message, Exception inner) : base(message, inner)
    {
    }
}

public class RepresentativeSigningPermissionsException : ServiceException
{
    public RepresentativeSigningPermissionsException()
    {
    }

    public RepresentativeSigningPermissionsException(string message) : base(message)
    {
    }

    public RepresentativeSigningPermissionsException(string name, string ns, string message) : base(name, ns, message)
    {
    }

    public RepresentativeSigningPermissionsException(string message, Exception inner) : base(message, inner)
    {
    }
}

public class CustomerPepAndSanctionException : ServiceException
{
    public CustomerPepAndSanctionException()
    {
    }

    public CustomerPepAndSanctionException(string message) : base(message)
    {
    }

    public CustomerPepAndSanctionException(string name, string ns, string message) : base(name, ns, message)
    {
    }

    public CustomerPepAndSanctionException(string message, Exception inner) : base(message, inner)
    {
    }
}

public class InvalidPasswordException : ServiceException
{
    public InvalidPasswordException()
    {
    }

    public InvalidPasswordException(string message) : base(message)
    {
    }

    public InvalidPasswordException(string name, string ns, string message) : base(name, ns, message)
    {
    }

    public InvalidPasswordException(string message, Exception inner) : base(message, inner)
    {
    }
}
