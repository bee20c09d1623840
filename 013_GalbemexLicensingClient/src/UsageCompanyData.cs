/*
 * Public wrapper that builds the service's importOrUpdateUsageCompany message. Four fields are
 * required at construction, the longer constructor adds contact and address fields, and services
 * are appended one at a time. Internal code reads the finished message through ServiceObject.
 */
using System;
using Galbemex.Licensing.Client.LicensingService;

namespace Galbemex.Licensing.Client
{
    public class UsageCompanyData
    {
        private importOrUpdateUsageCompany m_usageCompanyData;

        internal importOrUpdateUsageCompany ServiceObject
        {
            get { return m_usageCompanyData; }
        }

        /// <summary>
        /// Each required argument is checked only for null; empty strings are accepted.
        /// </summary>
        public UsageCompanyData(string name, string activationKey, string externalId, string organizationNumber)
        {
            if (name == null) throw new ArgumentNullException("name");
            if (activationKey == null) throw new ArgumentNullException("activationKey");
            if (externalId == null) throw new ArgumentNullException("externalId");
            if (organizationNumber == null) throw new ArgumentNullException("organizationNumber");

            m_usageCompanyData = new importOrUpdateUsageCompany()
            {
                name = name,
                activationKey = activationKey,
                externalId = externalId,
                organizationNumber = organizationNumber
            };
        }

        /// <summary>
        /// Chains to the four-argument constructor first, so the null checks run and the message
        /// exists before the optional fields are set. Any optional value may be null.
        /// </summary>
        public UsageCompanyData(string name, string activationKey, string externalId, string organizationNumber,
                                string description, string address1, string address2, string city, string email,
                                string postalCode, string telephone, string country, string countryCode)
            : this(name, activationKey, externalId, organizationNumber)
        {
            m_usageCompanyData.description = description;
            m_usageCompanyData.address1 = address1;
            m_usageCompanyData.address2 = address2;
            m_usageCompanyData.city = city;
            m_usageCompanyData.emailAddress = email;
            m_usageCompanyData.postalCode = postalCode;
            m_usageCompanyData.telephone = telephone;
            m_usageCompanyData.country = country;
            m_usageCompanyData.countryCode = countryCode;
        }

        /// <summary>
        /// The message holds a plain array, so each addition copies it into a list, appends, and
        /// stores a new array one element longer. The first addition creates a one-element array. A
        /// null service throws NullReferenceException.
        /// </summary>
        public void AddUsageCompanyService(UsageCompanyService service)
        {
            if (m_usageCompanyData.services != null)
            {
                System.Collections.Generic.List<usageCompanyServices> services = new System.Collections.Generic.List<usageCompanyServices>(m_usageCompanyData.services);
                services.Add(service.ServiceObject);
                m_usageCompanyData.services = services.ToArray();

            }
            else
            {
                m_usageCompanyData.services = new usageCompanyServices[] { service.ServiceObject };
            }

        }
    }
}
