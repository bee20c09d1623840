/*
 * Reads the MDMCHNGDCOMPRS element of a response into MdmCompany objects, one per CHANGEDCOMPANY
 * child. Each object holds the company's country code, its organization number and the text of
 * every MASTERDATATYPE entry, and the list is exposed through ChangedCompanies.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using DraneTia.Communicator.Requests;

namespace DraneTia.Net.CommunicationService.SyncEngine.Requests
{
    public sealed class MdmChangedCompaniesResponse : ResponseBase, IMdmChangedCompaniesResponse
    {
        private MdmChangedCompaniesResponse()
        {
        }

        public IEnumerable<MdmCompany> ChangedCompanies { get; private set; }

        protected override void LoadBody(XmlNode response)
        {
            if (response == null) { throw new ArgumentNullException("response"); }

            var bodyNode = response.SelectSingleNode("/AVXML/MDMCHNGDCOMPRS");
            // Without the body element, ChangedCompanies stays null rather than empty, so callers
            // must handle both cases.
            if (bodyNode != null)
            {
                var changedCompanies = new List<MdmCompany>();
                foreach (XmlNode companyNode in bodyNode.SelectNodes("CHANGEDCOMPANY"))
                {
                    var company = new MdmCompany();
                    // Each company needs COUNTRYCODE, ORGANIZATIONNUMBER and MASTERDATATYPES
                    // children; if one is missing, SelectSingleNode returns null and InnerText
                    // throws.
                    company.CountryCode = companyNode.SelectSingleNode("COUNTRYCODE").InnerText;
                    company.OrganizationNumber = companyNode.SelectSingleNode("ORGANIZATIONNUMBER").InnerText;

                    var masterDataTypes = new List<string>();
                    // A MASTERDATATYPES element with no MASTERDATATYPE children gives the company
                    // an empty list.
                    foreach (XmlNode masterDataTypeNode in companyNode.SelectSingleNode("MASTERDATATYPES").SelectNodes("MASTERDATATYPE"))
                    {
                        masterDataTypes.Add(masterDataTypeNode.InnerText);
                    }

                    company.MasterDataTypes = masterDataTypes;
                    changedCompanies.Add(company);
                }

                this.ChangedCompanies = changedCompanies;
            }
        }
    }
}
