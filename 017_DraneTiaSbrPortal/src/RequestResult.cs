/*
 * Base class for portal call results. It carries fault details and reference tags, plus a helper
 * that derives the unique reference number by stripping the company number from the reference tag.
 */
using System;
using System.Globalization;

namespace DraneTia.SbrPortal
{
    public abstract class RequestResult
    {
        private const int _uniqueSbrReferenceNumberLength = 10;

        public bool HasFault { get; protected set; }
        public string FaultMessage { get; protected set; }
        public string FaultCode { get; protected set; }
        public string PiTag { get; protected set; }
        public string SbrReferenceTag { get; protected set; }
        public string UniqueSbrReferenceNumber { get; protected set; }
        protected static string ExtractUniqueSbrReferenceNumber(string sbrReferenceTag, string companyNumber)
        {
            // A missing or empty tag or company number returns the tag unchanged and skips the
            // length check.
            if (string.IsNullOrEmpty(sbrReferenceTag) || string.IsNullOrEmpty(companyNumber))
            {
                return sbrReferenceTag;
            }
            // Every occurrence is removed. For example, tag "123456780000000042" with company
            // "12345678" gives "0000000042", which is ten characters and passes; an eleventh
            // character would throw.
            string result = sbrReferenceTag.Replace(companyNumber, string.Empty);
            CheckUniqueReferenceNumberLength(result);
            return result;
        }

        private static void CheckUniqueReferenceNumberLength(string uniqueSbrReferenceNumber)
        {
            if (uniqueSbrReferenceNumber.Length > _uniqueSbrReferenceNumberLength)
            {
                throw new SbrPortalException(
                    string.Format(CultureInfo.CurrentCulture, Properties.Resources.UnexpectedUniqueSbrReferenceNumberLength, _uniqueSbrReferenceNumberLength, uniqueSbrReferenceNumber.Length));
            }
        }
    }
}
