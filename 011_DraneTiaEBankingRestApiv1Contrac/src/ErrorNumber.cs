namespace DraneTia.EBanking.RestApi.v1.Contracts;

/// <summary>
/// Stored values matter: Unknown is zero, so an unset or unrecognised code reads as Unknown.
/// Existing numbers must keep their values because clients map them from the serialised response.
/// </summary>
public enum ErrorNumber
{
    /// <summary>
    /// Error not corresponding with any known error
    /// </summary>
    Unknown = 0,

    /// <summary>
    /// The eBanking has experienced an error that it cannot deal with.
    /// This could be a problem with the context, such being unable to read settings for example.
    /// </summary>
    InternalServerError = 1,

    /// <summary>
    /// The request has not been completed because it lacks required information,
    /// or includes information that cannot be processed
    /// </summary>
    InvalidRequest = 2,

    /// <summary>
    /// The provided password is incorrect
    /// </summary>
    InvalidPassword = 3,

    /// <summary>
    /// The request failed because the end result was invalid for example a batch file already exists with that id
    /// </summary>
    BankOrderValidationError = 4,

    /// <summary>
    /// Request was blocked, because PEP or Sanction was found for a client, account holder or payment beneficiary
    /// </summary>
    PepOrSanctionFoundError = 5,

    /// <summary>
    /// Request is expired (created earlier than 5 minutes before)
    /// </summary>
    ExpiredRequest = 6,

    /// <summary>
    /// Error, because user doesn't have permission to sign the account with a second or single signature
    /// </summary>
    RepresentativeSigningPermissionsError = 7,

    /// <summary>
    /// The provided license key is not authorized to take this action
    /// </summary>
    Forbidden = 8,
}
