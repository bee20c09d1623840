namespace DraneTia.Communicator.Requests
{
    using System;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Xml;
    using DraneTia.Communicator.Communicators;

    /// <summary>
    /// A response containing DataSet data.
    /// </summary>
    public abstract class DataSetResponse : ResponseBase, IDataSetResponse
    {
        private XmlNode _dataSetXml;
        private DataSet _data;

        /// <summary>
        /// Gets or sets the data set XML node.
        /// </summary>
        /// <value>The data set XML node..</value>
        [SuppressMessage("Microsoft.Design", "CA1059:MembersShouldNotExposeCertainConcreteTypes", MessageId = "System.Xml.XmlNode")]
        protected XmlNode DataSetXml
        {
            get
            {
                return _dataSetXml;
            }

            set
            {
                _dataSetXml = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [data set empty].
        /// </summary>
        /// <value><c>true</c> if [data set empty]; otherwise, <c>false</c>.</value>
        public bool DataSetEmpty
        {
            get
            {
                return Data == null;
            }
        }

        /// <summary>
        /// Gets the data set if any.
        /// </summary>
        /// <value>The data set.</value>
        public DataSet Data
        {
            get
            {
                // With no data node, Data is null and DataSetEmpty is true. Otherwise the data set
                // is built on first access and cached.
                if (_dataSetXml == null)
                {
                    return null;
                }

                if (_data == null)
                {
                    try
                    {
                        _data = CreateDataSet();
                    }
                    catch
                    {
                        // A failed build leaves the cache empty, so the next read tries again and
                        // throws again.
                        _data = null;
                        throw;
                    }
                }

                return _data;
            }
        }

        /// <summary>
        /// Fills the specified data set.
        /// </summary>
        /// <param name="dataSet">The data set.</param>
        public void Fill(DataSet dataSet)
        {
            if (dataSet == null)
            {
                throw new ArgumentNullException("dataSet");
            }

            // Nothing is merged when there is no data node.
            DataSet data = Data;
            if (data != null)
            {
                dataSet.Merge(data);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataSetResponse"/> class.
        /// </summary>
        protected internal DataSetResponse()
            : base()
        {
        }

        /// <summary>
        /// Creates the data set.
        /// </summary>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        [SuppressMessage("Microsoft.Globalization", "CA1306:SetLocaleForDataTypes")]
        private DataSet CreateDataSet()
        {
            DataSet data = new DataSet();

            if (_dataSetXml != null)
            {
                using (StringReader reader = new StringReader(_dataSetXml.OuterXml))
                {
                    // The schema is read inline from the reply. AcceptChanges marks the loaded
                    // rows Unchanged, so they do not show as added.
                    data.ReadXml(reader, XmlReadMode.ReadSchema);
                }

                data.AcceptChanges();
            }

            return data;
        }
    }
}
