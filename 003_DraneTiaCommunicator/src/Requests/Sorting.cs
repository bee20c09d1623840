/*
 * Pairs a string of sort field names with the direction to sort them in.
 */
namespace DraneTia.Communicator.Requests
{
    public class Sorting
    {
        public string Fields { get; set; }

        public SortOrder SortOrder { get; set; }
    }
}
