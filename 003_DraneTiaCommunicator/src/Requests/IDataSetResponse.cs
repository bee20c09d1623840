using System.Data;

namespace DraneTia.Communicator.Requests
{
    /// <summary>
    /// A response that includes a DataSet.
    /// </summary>
    public interface IDataSetResponse : IResponse
    {
        /// <summary>
        /// Fills the supplied dataset from the response dataset.
        /// </summary>
        /// <param name="dataSet">Dataset to fill</param>
        void Fill(DataSet dataSet);

        /// <summary>
        /// Gets the data set.
        /// </summary>
        /// <value>The data set.</value>
        DataSet Data { get; }

        /// <summary>
        /// Gets a value indicating whether [data set empty].
        /// </summary>
        /// <value><c>true</c> if [data set empty]; otherwise, <c>false</c>.</value>
        bool DataSetEmpty { get; }
    }
}
