using System;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using DraneTia.Net.CommunicationService.Core;
using Xunit;

namespace Formats.Tests
{
    public class ActivationMessageTests
    {
        [Fact]
        public void EachMessageRoundTripsThroughItsBytes()
        {
            // Each message is rebuilt from its own Serialize() bytes, so writer and reader must
            // keep the same field order and encoding.
            var activate = new ActivateClientRequestMessage(new ActivateClientRequestMessage(Guid.NewGuid(), "kassa 1").Serialize());
            Assert.Equal("kassa 1", activate.ClientDescription);
            Assert.NotEqual(Guid.Empty, activate.ClientId);

            Assert.True(new ActivateClientResponseMessage(new ActivateClientResponseMessage(true).Serialize()).IsActive);

            var id = Guid.NewGuid();
            Assert.Equal(id, new IsActiveClientRequestMessage(new IsActiveClientRequestMessage(id).Serialize()).ClientId);

            var isActive = new IsActiveClientResponseMessage(new IsActiveClientResponseMessage(true, "kassa 2").Serialize());
            Assert.True(isActive.IsActive);
            Assert.Equal("kassa 2", isActive.ClientDescription);

            var request = new CommunicationServiceRequestMessage { Body = "<a>1</a>" };
            var requestCopy = new CommunicationServiceRequestMessage(request.Serialize());
            Assert.Equal(request.Id, requestCopy.Id);
            Assert.Equal("<a>1</a>", requestCopy.Body);

            var response = new CommunicationServiceResponseMessage { Body = "ok", InReplyTo = request.Id };
            var responseCopy = new CommunicationServiceResponseMessage(response.Serialize());
            Assert.Equal(response.Id, responseCopy.Id);
            Assert.Equal(request.Id, responseCopy.InReplyTo);
            Assert.Equal("ok", responseCopy.Body);

            var fault = new CommunicationServiceExceptionMessage { InReplyTo = request.Id, Exception = new InvalidOperationException("kapot") };
            var faultCopy = new CommunicationServiceExceptionMessage(fault.Serialize());
            Assert.Equal(request.Id, faultCopy.InReplyTo);
            Assert.IsType<InvalidOperationException>(faultCopy.Exception);
            Assert.Equal("kapot", faultCopy.Exception.Message);

            // An empty client id is refused when the message is built, not later when it is
            // serialized.
            Assert.Throws<ArgumentException>(() => new ActivateClientRequestMessage(Guid.Empty, "x"));
            // An exception message with no Exception set cannot be serialized.
            Assert.Throws<InvalidOperationException>(() => new CommunicationServiceExceptionMessage().Serialize());
        }

        [Fact]
        public void DeserializerCreatesMessagesByTypeName()
        {
            var request = new CommunicationServiceRequestMessage { Body = "vraag" };
            // The deserializer is given an assembly-qualified type name and the body as base64,
            // not raw bytes.
            var read = MessageDeserializer.DeserializeRequestMessage(
                typeof(CommunicationServiceRequestMessage).AssemblyQualifiedName, Convert.ToBase64String(request.Serialize()));
            Assert.Equal("vraag", read.Body);

            var response = new CommunicationServiceResponseMessage { Body = "antwoord", InReplyTo = request.Id };
            var reply = MessageDeserializer.DeserializeResponseMessage(
                typeof(CommunicationServiceResponseMessage).AssemblyQualifiedName, Convert.ToBase64String(response.Serialize()));
            Assert.Equal(request.Id, reply.InReplyTo);

            // A valid type name of the wrong kind throws InvalidOperationException. An unknown
            // name throws TypeLoadException, and a null name throws ArgumentNullException.
            Assert.Throws<InvalidOperationException>(() => MessageDeserializer.DeserializeRequestMessage(
                typeof(CommunicationServiceResponseMessage).AssemblyQualifiedName, Convert.ToBase64String(response.Serialize())));
            Assert.Throws<TypeLoadException>(() => MessageDeserializer.DeserializeResponseMessage("No.Such.Message, Nowhere", "AA=="));
            Assert.Throws<ArgumentNullException>(() => MessageDeserializer.DeserializeRequestMessage(null, ""));
        }

        [Fact]
        public void SignerSignsAndAChangedMessageFailsVerification()
        {
            // signer.pfx: a self-signed test certificate made with openssl for this test (password "secret").
            using (var certificate = new X509Certificate2("signer.pfx", "secret", X509KeyStorageFlags.Exportable))
            {
                string data = Convert.ToBase64String(new ActivateClientRequestMessage(Guid.NewGuid(), "kassa").Serialize());
                string signature = MessageSigner.CalculateSignature(data, certificate);
                // ValidateSignature returns nothing, so this line passes just by not throwing.
                MessageSigner.ValidateSignature(data, signature, certificate);
                // One character added to the signed text must make verification throw
                // SecurityException.
                Assert.Throws<SecurityException>(() => MessageSigner.ValidateSignature(data + "A", signature, certificate));
            }
        }
    }
}
