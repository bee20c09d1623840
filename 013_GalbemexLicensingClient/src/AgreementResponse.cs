using System;
using Galbemex.Licensing.Client.LicensingService;

namespace Galbemex.Licensing.Client {
    /// <summary>
    /// This class stores the response for licensing call.
    /// </summary>
    [Serializable]
    public class AgreementResponse {
        /// <summary>
        /// Failure reason.
        /// </summary>
        public string FailureReason { get; private set; }
        /// <summary>
        /// Indicates whether operation was successful.
        /// </summary>
        public bool Result { get; private set; }
        /// <summary>
        /// Respective agreement class.
        /// </summary>
        public agreement LicenseAgreement { get; private set; }
        /// <summary>
        /// Constructor for successful operation.
        /// </summary>
        /// <param name="result">Operation result.</param>
        public AgreementResponse(bool result){
            // Only Result is set here; FailureReason and LicenseAgreement keep their defaults of
            // null. The constructor does not force result to be true, so callers should read
            // Result rather than assume success.
            Result = result;
        }

        /// <summary>
        /// Constructor for failed operation.
        /// </summary>
        /// <param name="result">Operation result.</param>
        /// <param name="failureReason">Failure reason.</param>
        public AgreementResponse(bool result, string failureReason) {
            // No check ties the two arguments together: a true result with a reason, or a null
            // reason with a false result, are both stored as given.
            FailureReason = failureReason;
            Result = result;
        }

        /// <summary>
        /// Constructor for operation that returns an agreement.
        /// </summary>
        /// <param name="result">Operation result.</param>
        /// <param name="failureReason">Failure reason.</param>
        /// <param name="agreement">Agreement object.</param>
        public AgreementResponse(bool result, string failureReason, agreement agreement) {
            FailureReason = failureReason;
            Result = result;
            // Stored as passed, possibly null, and Result is not checked against it, so callers
            // should test for null before use.
            LicenseAgreement = agreement;
        }
    }
}
