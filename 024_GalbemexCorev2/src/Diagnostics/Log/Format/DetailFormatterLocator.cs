using System;
using System.Collections;

namespace Galbemex.Core.v2.Diagnostics.Log.Format
{
	/// <summary>
	/// Contains a table which provides mapping between certain concrete types and
	/// IDetailFormatter implementations (See: DefaultLogFormatter). This class is provided to 
	/// allow customization to hook in additional or variant concrete type information.
	/// </summary>
    public class DetailFormatterLocator
    {
        /// <summary>
        /// This is a single shared instance. Its formatter table is synchronized, so
        /// TypeFormatterMap can be changed from several threads.
        /// </summary>
        static DetailFormatterLocator m_instance = new DetailFormatterLocator();

        Hashtable m_TypeFormatterTable = Hashtable.Synchronized(new Hashtable());
        public Hashtable TypeFormatterMap
        {
            get { return m_TypeFormatterTable; }
        }
        DetailFormatterLocator()
        {
            // The table is keyed by exact Type. A subclass or a concrete command type does not
            // match an entry registered for its base type or interface.
            m_TypeFormatterTable.Add(typeof(System.Data.SqlClient.SqlException), new SQLExceptionDetailFormatter());
            m_TypeFormatterTable.Add(typeof(System.Data.IDbCommand), new IDbCommandDetailFormatter());
            m_TypeFormatterTable.Add(typeof(Exception), new ExceptionDetailFormatter());
        }
        public static DetailFormatterLocator GetInstance()
        {
            return m_instance;
        }

        /// <summary>
        /// Retrieve IDetailFormatter based on Type parameter.
        /// </summary>
        /// <param name="type">detail's retrieved type</param>
        /// <returns>if retrieved type found in TypeFormatterMap, then the IDetailFormatter
        /// resulting from the map retrieval is returned, otherwise it will return null.</returns>
        public IDetailFormatter GetFormatter(Type type)
        {
            // Returns null for a null type and for any type that has no exact entry in the map.
            if (type != null)
            {
                return (IDetailFormatter)m_TypeFormatterTable[type];
            }

            return null;
        }
    }
}
