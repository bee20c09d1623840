namespace DraneTia.Communicator.Communicators
{
    /// <summary>
    /// Marks a configuration section handler that creates a communicator configuration.
    /// ConnectionManager takes the first section whose declared type implements it.
    /// </summary>
    public interface ICommunicatorSectionHandler
    {
    }
}
