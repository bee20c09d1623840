using System;
using System.Globalization;
using System.ServiceModel;
using System.Text.RegularExpressions;
using DraneTia.Brisavio2.Dto;
using DraneTia.Brisavio2.BrisavioDebtorService;


namespace DraneTia.Brisavio2
{
  /// <summary>
  /// Provides operations to access and manage Brisavio debtor service.
  /// </summary>
  public sealed class BrisavioDebtorClient
  {
    private IDebtorClientFactory _debtorServiceFactory;
    private string _userName;
    private string _apiToken;
    private string _remoteAddress;
    private BrisavioConnectionSettings _connectionSettings;

    // Regular expression to retrieve the Brisavio error number from the message of a fault exception.
    private static Regex _brisavioErrorNumberMatch = new Regex(@".BrisavioException:\s*(\d+)");
    private const int _brisavioUnknownError = 9999;



    /// <summary>
    /// Establish a <see cref="BrisavioDebtorClient"/>.
    /// </summary>
    /// <param name="userName">The user name that is used for authentication.</param>
    /// <param name="apiToken">The API token that is used for authentication.</param>
    /// <param name="remoteAddress">The remote address of the DebtorService.</param>
    /// <param name="connectionSettings">
    /// The configuration of the technical configuration of the Brisavio communication.
    /// </param>
    public BrisavioDebtorClient(string userName, string apiToken, string remoteAddress,
      IDebtorClientFactory debtorServiceFactory, BrisavioConnectionSettings connectionSettings)
    {
      // Null and empty strings are both rejected, but both report ArgumentNullException.
      if (string.IsNullOrEmpty(userName))
      {
        throw new ArgumentNullException(nameof(userName));
      }
      if (string.IsNullOrEmpty(apiToken))
      {
        throw new ArgumentNullException(nameof(apiToken));
      }
      if (string.IsNullOrEmpty(remoteAddress))
      {
        throw new ArgumentNullException(nameof(remoteAddress));
      }
      if (debtorServiceFactory == null)
      {
        throw new ArgumentNullException(nameof(debtorServiceFactory));
      }
      if (connectionSettings == null)
      {
        throw new ArgumentNullException(nameof(connectionSettings));
      }

      _userName = userName;
      _apiToken = apiToken;
      _remoteAddress = remoteAddress;
      _debtorServiceFactory = debtorServiceFactory;
      _connectionSettings = connectionSettings;
    }


    /// <summary>
    /// Establish a <see cref="BrisavioDebtorClient"/>, used in the current testcases.
    /// </summary>
    /// <param name="userName">The user name that is used for authentication.</param>
    /// <param name="apiToken">The API token that is used for authentication.</param>
    /// <param name="remoteAddress">The remote address of the DebtorService.</param>
    /// <param name="connectionSettings">
    /// The configuration of the technical configuration of the Brisavio communication.
    /// </param>
    public BrisavioDebtorClient(string userName, string apiToken, string remoteAddress, BrisavioConnectionSettings connectionSettings)
    : this(userName, apiToken, remoteAddress, new DebtorServiceClientFactory(), connectionSettings)
    {
    }


    /// <summary>
    /// Get the environment from Brisavio.
    /// </summary>
    public ClientResult GetEnvironment()
    {
      // A new client per call and disposed afterwards; the client is never shared between calls.
      using (var client = CreateClient())
      {
        var authHeader = GetAuthHeader();

        // The mapping also runs after a failed call, with a null response.
        return HandleClientCall(client,
          () => client.Environment_Get(authHeader),
          (response) => MapToDtoEnvironment(response)
        );
      }
    }


    // Wrap a client call into a ClienResult.
    private static ClientResult HandleClientCall<TServiceResult>(ICommunicationObject client,
      Func<TServiceResult> clientCall)
    {
      return HandleClientCall<TServiceResult, object>(client, clientCall, null);
    }

    /// <summary>
    /// Wrap a client call into a ClientResult and transform 
    /// the Brisavio service response to a DraneTiaable result.
    /// </summary>
    /// <typeparam name="TServiceResult">
    /// The type of the Service response.
    /// </typeparam>
    /// <typeparam name="TResult">
    /// The type of the transformed DraneTiaable response.
    /// </typeparam>
    /// <param name="client">The Brisavio service client that makes the call.</param>
    /// <param name="clientCall">
    /// The delegate that performs the call to the Brisavio service.
    /// </param>
    /// <param name="transformServiceResponse">
    /// The delegate that transforms the response of the Brisavio service
    /// to a DraneTiaable type.
    /// </param>
    /// <returns>The client Result.</returns>
    private static ClientResult HandleClientCall<TServiceResult, TResult>(ICommunicationObject client,
      Func<TServiceResult> clientCall,
      Func<TServiceResult, TResult> transformServiceResponse)
    {
      // ErrorNumber is set on every handled path; unhandled exceptions leave no result.
      var result = new ClientResult();
      TServiceResult serviceResult = default(TServiceResult);
      try
      {
        serviceResult = clientCall();

        result.ErrorNumber = (int)ErrorNumber.NoError;
      }
      catch (TimeoutException ex)
      {
        result.ErrorNumber = (int)ErrorNumber.Timeout;
        result.ErrorMessage = ex.Message;
      }
      catch (FaultException ex)
      {
        result.ErrorMessage = ex.Message;
        result.ErrorNumber = (int)ParseBrisavioErrorNumber(ex.Message);
      }
      catch (CommunicationException ex)
      {
        result.ErrorNumber = (int)ErrorNumber.CommunicationError;
        result.ErrorMessage = ex.Message;
      }

      // Closing a faulted channel throws, so it is aborted before the caller disposes the client.
      if (client.State == CommunicationState.Faulted)
      {
        client.Abort();
      }

      // The transform runs after the catches, so it must handle a null input for failed calls.
      if (transformServiceResponse != null)
      {
        result.Result = transformServiceResponse(serviceResult);
      }
      else
      {
        result.Result = serviceResult;
      }

      return result;
    }

    // Parses the error number from the message in FaultException.
    private static ErrorNumber ParseBrisavioErrorNumber(string errorMessage)
    {
      // The leading dot in the pattern matches any character, so at least one character must
      // precede "BrisavioException:".
      var match = _brisavioErrorNumberMatch.Match(errorMessage);
      try
      {
        if (match.Success)
        {
          // The digit group cannot cause a FormatException, but a value beyond Int32 throws
          // OverflowException and falls back to Unknown.
          int rawErrorNumber = Convert.ToInt32(match.Groups[1].Value, CultureInfo.InvariantCulture);
          if (rawErrorNumber == _brisavioUnknownError)
          {
            return ErrorNumber.Unknown;
          }
          else
          {
            // Any other number is cast unchecked, so values without a matching ErrorNumber member
            // pass through as plain integers.
            return (ErrorNumber)rawErrorNumber;
          }
        }
      }
      catch (FormatException) { }
      catch (OverflowException) { }

      return ErrorNumber.Unknown;
    }

    // Map the Brisavio environment to the Dto environment.
    private static Dto.Environment MapToDtoEnvironment(BrisavioDebtorService.Environment brisavioEnvironment)
    {
      // Null input, such as after a failed call, stays null.
      if (brisavioEnvironment == null)
      {
        return null;
      }

      var environment = new Dto.Environment()
      {
        Domain = brisavioEnvironment.Domain,
        SubDomain = brisavioEnvironment.SubDomain,
      };

      return environment;
    }

    // Create the Brisavio service client.
    private DebtorServiceSoapClient CreateClient()
    {
      return _debtorServiceFactory.CreateClient(_remoteAddress, _connectionSettings);
    }

    /// <summary>
    /// The debtor service uses the header without a domain.
    /// </summary>
    private AuthHeader GetAuthHeader()
    {
      var authHeader = new AuthHeader()
      {
        Username = _userName,
        Token = _apiToken,
      };

      return authHeader;
    }


  }
}
