using System.Diagnostics.CodeAnalysis;

namespace DraneTia.Communicator.Requests
{
    /// <summary> Defines the type of data expected in the result. </summary>
    public enum BusinessQueryResult
    {
        /// <summary> The request should return data. </summary>
        Data,
        /// <summary> The request should return only the schema of the data. </summary>
        SchemaOnly
    }
}
