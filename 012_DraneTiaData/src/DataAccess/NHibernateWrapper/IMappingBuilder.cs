/*
 * Declares a builder that produces an NHibernate mapping as an XML document.
 */
using System.Xml;

namespace DraneTia.Data.DataAccess.NHibernateWrapper
{
	public interface IMappingBuilder
	{
		XmlDocument GenerateNHibernateMappingDocument();
	}
}
