/*
 * Public wrapper that builds one usageCompanyServices entry for UsageCompanyData, with two
 * required names and an optional validity window.
 */
using System;
using Galbemex.Licensing.Client.LicensingService;

namespace Galbemex.Licensing.Client
{
    public class UsageCompanyService
    {
        private usageCompanyServices m_usageCompanyService;

        internal usageCompanyServices ServiceObject
        {
            get { return m_usageCompanyService; }
        }

        /// <summary>
        /// Leaves both validity dates unset.
        /// </summary>
        public UsageCompanyService(string applicationTypeName, string externalIdService)
            : this(applicationTypeName, externalIdService, null, null)
        {
        }

        public UsageCompanyService(string applicationTypeName, string externalIdService, DateTime? validFrom, DateTime? validTo)
        {
            if (applicationTypeName == null) throw new ArgumentNullException("applicationTypeName");
            if (externalIdService == null) throw new ArgumentNullException("externalIdService");

            m_usageCompanyService = new usageCompanyServices
            {
                applicationTypeName = applicationTypeName,
                externalIdService = externalIdService
            };

            // Each date is copied only when given, and its Specified flag is set along with it.
            // With XmlSerializer a false flag leaves the element out of the message, so an unset
            // date is never sent as DateTime.MinValue.
            if (validFrom.HasValue)
            {
                m_usageCompanyService.validFrom = validFrom.Value;
                m_usageCompanyService.validFromSpecified = true;
            }

            if (validTo.HasValue)
            {
                m_usageCompanyService.validTo = validTo.Value;
                m_usageCompanyService.validToSpecified = true;
            }
        }

    }
}
