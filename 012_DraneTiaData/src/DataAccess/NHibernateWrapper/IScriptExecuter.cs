/*
 * Declares running an array of script statements against an NHibernate session factory.
 */
namespace DraneTia.Data.DataAccess.NHibernateWrapper
{
	public interface IScriptExecuter
	{
		void ExecuteScript(NHibernate.ISessionFactory factory, string[] script);
	}
}
