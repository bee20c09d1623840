using System;
using DraneTia.CytaDor.XbrlResponseReader;
using Xunit;

namespace Formats.Tests
{
    public class XbrlResponseReaderTests
    {
        /// <summary>
        /// In a BTW response the root name is "Responsemessage", and the version comes from the
        /// root attribute.
        /// </summary>
        private const string BtwAcknowledged =
            "<Responsemessage version=\"2.1\"><Identification><ResponseType>acknowledgement</ResponseType></Identification></Responsemessage>";

        private const string BtwErrors =
            "<Responsemessage version=\"2.1\"><Identification><ResponseType>error</ResponseType></Identification>" +
            "<ErrorSpecification><Class>A</Class><Code>7</Code><Description>Bedrag onjuist</Description></ErrorSpecification>" +
            "<ErrorSpecification><Description>Tweede fout</Description></ErrorSpecification></Responsemessage>";

        [Fact]
        public void BtwAcknowledgementIsRead()
        {
            var reader = new ResponseReader();
            Assert.True(reader.LoadMessageContent(BtwAcknowledged, "Omzetbelasting"));
            Assert.True(reader.IsAcknowledged);
            Assert.Equal("2.1", reader.Version);
            // Descriptions stays null, not empty, when there is nothing to report.
            Assert.Null(reader.Descriptions);
        }

        [Fact]
        public void BtwErrorsAreCollectedWithHeadings()
        {
            var reader = new ResponseReader();
            Assert.True(reader.LoadMessageContent(BtwErrors, "Omzetbelasting"));
            Assert.False(reader.IsAcknowledged);
            var nl = Environment.NewLine;
            // Class and Code form a heading line above their description. A specification without
            // them adds only its description. Every line ends with Environment.NewLine.
            Assert.Equal("Class: A, Code: 7" + nl + "Bedrag onjuist" + nl + "Tweede fout" + nl, reader.Descriptions);
        }

        [Fact]
        public void IcpWarningIsAcknowledgedAndErrorsCarryNestedMessages()
        {
            var reader = new ResponseReader();
            // For ICP the root may carry a namespace prefix and an upper-case name. A "warning"
            // still counts as acknowledged.
            string warning = "<ns:RESPONSEMESSAGE xmlns:ns=\"urn:x\" version=\"1.0\"><Identification><ResponseType>warning</ResponseType></Identification>" +
                "<Specification><Location>regel 3</Location><Description>Let op</Description></Specification></ns:RESPONSEMESSAGE>";
            Assert.True(reader.LoadMessageContent(warning, "ICP"));
            Assert.True(reader.IsAcknowledged);
            Assert.Equal("1.0", reader.Version);
            Assert.Equal("Location: regel 3" + Environment.NewLine + "Let op" + Environment.NewLine, reader.Descriptions);

            // The description holds an escaped XML document. Its message attributes become the
            // "name: value" heading, and the nested block ends with an extra newline.
            string nested = System.Security.SecurityElement.Escape(
                "<?xml version=\"1.0\"?><messages><message date=\"2024-01-02\" type=\"E\">Fout in opgave</message></messages>");
            string errors = "<Responsemessage version=\"1.0\"><Identification><ResponseType>error</ResponseType></Identification>" +
                "<Specification><Description>" + nested + "</Description></Specification></Responsemessage>";
            Assert.True(reader.LoadMessageContent(errors, "ICL"));
            Assert.False(reader.IsAcknowledged);
            var nl = Environment.NewLine;
            Assert.Equal("date: 2024-01-02 type: E" + nl + "Fout in opgave" + nl + nl, reader.Descriptions);
        }

        [Fact]
        public void MistakesAreReported()
        {
            var reader = new ResponseReader();
            Assert.False(reader.LoadMessageContent("", "Omzetbelasting"));
            Assert.Equal("Message content was null or emtpy.", reader.ResponseReaderErrorMessage);

            // "OB" is not one of the accepted message-type names, so content that would otherwise
            // parse is refused.
            Assert.False(reader.LoadMessageContent(BtwAcknowledged, "OB"));
            Assert.Equal("Unknown message type: OB", reader.ResponseReaderErrorMessage);

            Assert.False(reader.LoadMessageContent("<Other/>", "ICP"));
            Assert.StartsWith("Root element not found", reader.ResponseReaderErrorMessage);

            // Version is read from the root before Identification is looked for, so it is still
            // set after this failure.
            Assert.False(reader.LoadMessageContent("<Responsemessage version=\"3\"/>", "ICP"));
            Assert.StartsWith("Identification element not found", reader.ResponseReaderErrorMessage);
            Assert.Equal("3", reader.Version);
        }
    }
}
