using DraneTia.CytaDor.XbrlResponseReader;
using Xunit;

namespace Formats.Tests
{
    public class XbrlResponseReaderTests
    {
        [Fact]
        public void EmptyContentIsRefused()
        {
            var reader = new ResponseReader();
            Assert.False(reader.LoadMessageContent("", "Omzetbelasting"));
            Assert.Equal("Message content was null or emtpy.", reader.ResponseReaderErrorMessage);
        }
    }
}
