using System;

using NHibernate;

namespace DraneTia.Data.DataAccess.NHibernateWrapper;

/// <summary>
/// Executes script on a stateless session.
/// </summary>
public class StatelessSessionScriptExecuter : IScriptExecuter
{
    /// <summary>
    /// Executes a script collection represented as <see cref="string"/>[].
    /// </summary>
    /// <param name="factory">The <see cref="ISessionFactory"/>.</param>
    /// <param name="script">An array containing one script for each statement.</param>
    public void ExecuteScript(ISessionFactory factory, string[] script)
    {
        // Each statement runs as its own command on one stateless session, without a transaction
        // opened here, so a failure partway leaves the earlier statements applied.
        if (factory == null)
            throw new ArgumentNullException(nameof(factory));

        if (script == null)
            throw new ArgumentNullException(nameof(script));

        using (var session = factory.OpenStatelessSession())
        {
            foreach (string command in script)
            {
                using (var nhibernateCommand = session.Connection.CreateCommand())
                {
                    nhibernateCommand.CommandText = command;
                    nhibernateCommand.ExecuteNonQuery();
                }
            }
        }
    }
}
