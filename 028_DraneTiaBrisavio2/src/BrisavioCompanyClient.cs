using System;
using System.Globalization;
using System.ServiceModel;
using System.Text.RegularExpressions;
using DraneTia.Brisavio2.Dto;
using DraneTia.Brisavio2.BrisavioCompanyService;

namespace DraneTia.Brisavio2
{
  /// <summary>
  /// Provides operations to access and manage Brisavio company service.
  /// </summary>
  public sealed class BrisavioCompanyClient
  {

    private ICompanyClientFactory _companyServiceFactory;
    private string _userName;
    private string _apiToken;
    private string _remoteAddress;
    private string _domain;
    private BrisavioConnectionSettings _connectionSettings;

    // Regular expression to retrieve the Brisavio error number from the message of a fault exception.
    private static Regex _brisavioErrorNumberMatch = new Regex(@".BrisavioException:\s*(\d+)");
    /// <summary>
    /// Error number the service uses for an unknown failure; it maps to ErrorNumber.Unknown instead
    /// of being cast.
    /// </summary>
    private const int _brisavioUnknownError = 9999;



    /// <summary>
    /// Establish a <see cref="BrisavioCompanyClient"/>.
    /// </summary>
    /// <param name="userName">The user name that is used for authentication.</param>
    /// <param name="apiToken">The API token that is used for authentication.</param>
    /// <param name="remoteAddress">The remote address of the CompanyService.</param>
    /// <param name="domain">The domain name of the SOAP API.</param>
    /// <param name="connectionSettings">
    /// The configuration of the technical configuration of the Brisavio communication.
    /// </param>
    /// <remarks>
    /// The domain parameter is required since version 2023-09 of the SOAP API. Prior, the
    /// domain was embedded in the remote address url. The domain is added at the end of 
    /// the string list in the constructor to prevent breaking existing code (see also the
    /// BrisavioCompanyClientTest which calls this constructor).
    /// </remarks>
    internal BrisavioCompanyClient(string userName, string apiToken, string remoteAddress, string domain,
      ICompanyClientFactory companyServiceFactory, BrisavioConnectionSettings connectionSettings)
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
      // An empty domain is allowed: the four-argument constructor passes it for addresses that
      // embed the domain.
      if (domain == null)
      {
        throw new ArgumentNullException(nameof(domain));
      }
      if (companyServiceFactory == null)
      {
        throw new ArgumentNullException(nameof(companyServiceFactory));
      }
      if (connectionSettings == null)
      {
        throw new ArgumentNullException(nameof(connectionSettings));
      }

      _userName = userName;
      _apiToken = apiToken;
      _remoteAddress = remoteAddress;
      _domain = domain;
      _companyServiceFactory = companyServiceFactory;
      _connectionSettings = connectionSettings;
    }

    /// <summary>
    /// Establish a <see cref="BrisavioCompanyClient"/>, used in the with the domain parameter of
    /// the <see cref="BrisavioConnectionSettings"/> ESD-definition.
    /// </summary>
    /// <param name="userName">The user name that is used for authentication.</param>
    /// <param name="apiToken">The API token that is used for authentication.</param>
    /// <param name="remoteAddress">The remote address of the CompanyService.</param>
    /// <param name="domain">The domain name of the SOAP API.</param>
    /// <param name="connectionSettings">
    /// The configuration of the technical configuration of the Brisavio communication.
    /// </param>
    public BrisavioCompanyClient(string userName, string apiToken, string remoteAddress,
      string domain, BrisavioConnectionSettings connectionSettings)
    : this(userName, apiToken, remoteAddress, domain,
        new CompanyServiceClientFactory(), connectionSettings)
    {
    }

    /// <summary>
    /// Establish a <see cref="BrisavioCompanyClient"/>, used in the current testcases.
    /// </summary>
    /// <param name="userName">The user name that is used for authentication.</param>
    /// <param name="apiToken">The API token that is used for authentication.</param>
    /// <param name="remoteAddress">The remote address of the CompanyService.</param>
    /// <param name="connectionSettings">
    /// The configuration of the technical configuration of the Brisavio communication.
    /// </param>
    public BrisavioCompanyClient(string userName, string apiToken, string remoteAddress,
      BrisavioConnectionSettings connectionSettings)
    : this(userName, apiToken, remoteAddress, "", 
        new CompanyServiceClientFactory(), connectionSettings)
    {
    }


    /// <summary>
    /// Get all companies from Brisavio.
    /// </summary>
    public ClientResult GetAllCompanies()
    {
      // A new client per call and disposed afterwards; the client is never shared between calls.
      using (var client = CreateClient())
      {
        var authHeader = GetAuthHeader();

        // The mapping runs even after a failed call, so on error it receives a null array and the
        // result is null.
        return HandleClientCall(client,
          () => client.List_GetAll(authHeader),
          (response) => MapToDtoCompanies(response)
        );
      }
    }

    /// <summary>
    /// Get the available salary runs for a company.
    /// </summary>
    /// <param name="companyId">The Id of the company.</param>
    public ClientResult GetSalaryRuns(int companyId, int year)
    {
      using (var client = CreateClient())
      {
        var authHeader = GetAuthHeader();

        // Failed calls leave Result null, so callers must check ErrorNumber before reading it.
        return HandleClientCall(client,
          () => client.Run_GetList(authHeader, companyId, year),
          (response) => MapToDtoRunInfos(response)
        );
      }
    }

    /// <summary>
    /// Get the journals in the Journal XML format from a salary run for a company.
    /// </summary>
    /// <param name="companyId">The Id of the company.</param>
    /// <param name="runId">The Id of the salary run.</param>
    public ClientResult GetJournalXmlByCompany(int companyId, int runId, int year)
    {
      using (var client = CreateClient())
      {
        var authHeader = GetAuthHeader();

        // No transformation: the raw service response is returned as Result.
        return HandleClientCall(client,
          () => client.Journals_GetByRunCompany_v2(authHeader, companyId, runId, year)
        );
      }
    }

    /// <summary>
    /// Get the journals in the Journal XML format from a salary run for a company.
    /// </summary>
    /// <param name="companyId">The Id of the company.</param>
    /// <param name="runId">The Id of the salary run.</param>
    public ClientResult GetJournalXmlByCostCenter(int companyId, int runId, int year)
    {
      using (var client = CreateClient())
      {
        var authHeader = GetAuthHeader();

        // No transformation: the raw service response is returned as Result.
        return HandleClientCall(client,
          () => client.Journals_GetByRunCostCenter_v2(authHeader, companyId, runId, year)
        );
      }
    }

    /// <summary>
    /// Get the journals in the Journal XML format from a salary run for a company.
    /// </summary>
    /// <param name="companyId">The Id of the company.</param>
    /// <param name="runId">The Id of the salary run.</param>
    public ClientResult GetJournalXmlByDepartment(int companyId, int runId, int year)
    {
      using (var client = CreateClient())
      {
        var authHeader = GetAuthHeader();

        // No transformation: the raw service response is returned as Result.
        return HandleClientCall(client,
          () => client.Journals_GetByRunDepartment_v2(authHeader, companyId, runId, year)
        );
      }
    }

    /// <summary>
    /// Get the journals in the Journal XML format from a salary run for a company.
    /// </summary>
    /// <param name="companyId">The Id of the company.</param>
    /// <param name="runId">The Id of the salary run.</param>
    public ClientResult GetJournalXmlByEmployee(int companyId, int runId, int year)
    {
      using (var client = CreateClient())
      {
        var authHeader = GetAuthHeader();

        // No transformation: the raw service response is returned as Result.
        return HandleClientCall(client,
          () => client.Journals_GetByRunEmployee_v2(authHeader, companyId, runId, year)
        );
      }
    }

    // Create the Brisavio service client.
    private CompanyServiceSoapClient CreateClient()
    {
      return _companyServiceFactory.CreateClient(_remoteAddress, _connectionSettings);
    }

    // Wrap a client call into a ClienResult.
    private static ClientResult HandleClientCall<TServiceResult>(ICommunicationObject client,
      Func<TServiceResult> clientCall)
    {
      // Passing a null transform makes the three-argument overload store the raw response.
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
      var result = new ClientResult();
      TServiceResult serviceResult = default(TServiceResult);
      try
      {
        // On any caught exception serviceResult keeps its default, null for the array and object
        // responses used here.
        serviceResult = clientCall();

        // Set only after the call returned without throwing.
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
        // The number comes from the message text, e.g. "x.BrisavioException: 1002 ..." gives 1002.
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

    // Map the array of Brisavio companies to the a ArrayList of Dto companies.
    // Map a NULL value to a NULL value.
    private static System.Collections.ArrayList MapToDtoCompanies(
      BrisavioCompanyService.Company[] brisavioCompanies)
    {
      // Null input, such as after a failed call, stays null instead of becoming an empty list.
      if (brisavioCompanies == null)
      {
        return null;
      }

      // An empty array gives an empty list, distinguishing no companies from a failed call.
      var dtoCompanies = new System.Collections.ArrayList();
      foreach (var brisavioCompany in brisavioCompanies)
      {
        var dtoCompany = MapToDtoCompany(brisavioCompany);
        dtoCompanies.Add(dtoCompany);
      }

      return dtoCompanies;
    }

    // Map the Brisavio company to the Dto company.
    private static Dto.Company MapToDtoCompany(BrisavioCompanyService.Company brisavioCompany)
    {
      var dtoCompany = new Dto.Company()
      {
        Id = brisavioCompany.ID,
        Name = brisavioCompany.Name,
        Number = brisavioCompany.Number,
        SalaryDeclarationPeriod = brisavioCompany.LoonaangifteTijdvak.ToString(),
        Email = brisavioCompany.Email,
        PhoneNumber = brisavioCompany.PhoneNumber,
        FaxNumber = brisavioCompany.FaxNumber,
        Website = brisavioCompany.Website
      };

      return dtoCompany;
    }

    // Map the array of Brisavio salary run information to the a ArrayList of Dto salary run information.
    // Map a NULL value to a NULL value.
    private static System.Collections.ArrayList MapToDtoRunInfos(
      BrisavioCompanyService.RunInfo[] brisavioRunInfos)
    {
      // Null input, such as after a failed call, stays null instead of becoming an empty list.
      if (brisavioRunInfos == null)
      {
        return null;
      }

      var dtoRunInfos = new System.Collections.ArrayList();
      foreach (var item in brisavioRunInfos)
      {
        // The cast never changes the value because the array is already typed.
        var brisavioRunInfo = item as BrisavioCompanyService.RunInfo;
        var dtoRunInfo = MapToDtoRunInfo(brisavioRunInfo);
        dtoRunInfos.Add(dtoRunInfo);
      }

      return dtoRunInfos;
    }

    // Map the Brisavio salary run information to the Dto salary run information.
    private static Dto.RunInfo MapToDtoRunInfo(BrisavioCompanyService.RunInfo brisavioRunInfo)
    {
      var dtoRunInfo = new Dto.RunInfo()
      {
        Description = brisavioRunInfo.Description,
        Id = brisavioRunInfo.ID,
        IsLocked = brisavioRunInfo.IsLocked,
        Number = brisavioRunInfo.Number,
        PeriodEnd = brisavioRunInfo.PeriodEnd,
        PeriodStart = brisavioRunInfo.PeriodStart,
        RunAt = brisavioRunInfo.RunAt,
        Year = brisavioRunInfo.Year,
      };

      return dtoRunInfo;
    }

    /// <summary>
    /// Builds the header with domain on every call; the domain is sent as given.
    /// </summary>
    private AuthHeaderWithDomain GetAuthHeader()
    {
      var authHeader = new AuthHeaderWithDomain()
      {
        Username = _userName,
        Token = _apiToken,
        Domain = _domain,
      };

      return authHeader;
    }


  }
}
