using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using System.Xml.Linq;


namespace DraneTia.Net.CommunicationService.Core
{
	/// <summary>
	/// Request for activating a communication client.
	/// </summary>
	public sealed class ActivateClientRequestMessage : IMessage
	{
		#region Public Constructors

		/// <summary>
		/// Constructs a new instance of the <see cref="ActivateClientRequestMessage"/> class.
		/// </summary>
		public ActivateClientRequestMessage()
		{
		}


		/// <summary>
		/// Constructs a new instance of the <see cref="ActivateClientRequestMessage"/> class.
		/// </summary>
		/// <param name="clientId">The client ID</param>
		/// <param name="clientDescription">The client description.</param>
		/// <exception cref="ArgumentException">If <paramref name="clientId"/> is <see cref="Guid.Empty"/>.</exception>
		/// <exception cref="ArgumentException">If <paramref name="clientDescription"/> is <see langword="null"/> or empty.</exception>
		public ActivateClientRequestMessage(Guid clientId, string clientDescription)
		{
			// Both checks run before any property is set, so an invalid call leaves no partly
			// built message.
			if (clientId == Guid.Empty) throw new ArgumentException("clientId is required");
			if (string.IsNullOrEmpty(clientDescription)) throw new ArgumentException("clientDescription is required");

			this.ClientId = clientId;
			this.ClientDescription = clientDescription;
		}


		/// <summary>
		/// Constructs a new instance of the <see cref="ActivateClientRequestMessage"/> class.
		/// </summary>
		/// <param name="data">The serialized data.</param>
		public ActivateClientRequestMessage(byte[] data)
		{
			// With null data, ClientId stays Guid.Empty and ClientDescription stays null. The
			// validating constructor's checks do not apply on this path.
			if (data != null)
			{
				using (var stream = new MemoryStream(data))
				using (var xmlReader = XmlReader.Create(stream))
				{
					var xdoc = XDocument.Load(xmlReader);
					var messageElement = xdoc.Element("ActivateClientRequestMessage");

					// XmlConvert.ToGuid matches how XAttribute writes a Guid in Serialize. A
					// missing attribute or element gives a NullReferenceException.
					this.ClientId = XmlConvert.ToGuid(messageElement.Attribute("ClientId").Value);
					this.ClientDescription = messageElement.Element("ClientDescription").Value;
				}
			}
		}

		#endregion


		#region Public Methods

		/// <inheritdoc/>
		public byte[] Serialize()
		{
			var xdoc = new XDocument(
				new XElement("ActivateClientRequestMessage",
					new XAttribute("ClientId", this.ClientId),
					new XElement("ClientDescription", this.ClientDescription)));

			var xml = xdoc.ToString(SaveOptions.DisableFormatting);

			return Encoding.UTF8.GetBytes(xml);
		}

		#endregion


		#region Public Properties

		/// <summary>
		/// Identifier of the client.
		/// </summary>
		public Guid ClientId { get; set; }


		/// <summary>
		/// Description of the client.
		/// </summary>
		public string ClientDescription { get; set; }

		#endregion
	}



	/// <summary>
	///	Response on an activate client request.
	/// </summary>
	public sealed class ActivateClientResponseMessage : IMessage
	{
		#region Public Constructors

		/// <summary>
		/// Constructs a new instance of the <see cref="ActivateClientResponseMessage"/> class.
		/// </summary>
		/// <param name="isActive">A value indicating whether the client is activate.</param>
		public ActivateClientResponseMessage(bool isActive)
		{
			this.IsActive = isActive;
		}


		/// <summary>
		/// Constructs a new instance of the <see cref="ActivateClientResponseMessage"/> class.
		/// </summary>
		/// <param name="data">The serialized data.</param>
		public ActivateClientResponseMessage(byte[] data)
		{
			// With null data, IsActive stays false.
			if (data != null)
			{
				string data2 = Encoding.UTF8.GetString(data);
				// bool.Parse ignores case and accepts the "True"/"False" text that Serialize
				// writes. Any other text throws FormatException.
				this.IsActive = bool.Parse(data2);
			}
		}

		#endregion


		#region Public Methods

		/// <inheritdoc/>
		public byte[] Serialize()
		{
			// The payload is plain text, not XML. For example, true is sent as the UTF-8 bytes of
			// "True".
			string data = this.IsActive.ToString();

			return Encoding.UTF8.GetBytes(data);
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets a value indicating whether the client is activate.
		/// </summary>
		public bool IsActive { get; private set; }

		#endregion
	}

	/// <summary>
	/// Message for sending an exception to the other party.
	/// </summary>
	public class CommunicationServiceExceptionMessage : ICommunicationServiceReplyMessage
	{
		#region Public Constructors

		/// <summary>
		/// Constructs a new instance of the <see cref="CommunicationServiceExceptionMessage"/> class.
		/// </summary>
		public CommunicationServiceExceptionMessage()
		{
			// Every new message gets a fresh Id. The byte[] constructor chains here and overwrites
			// the Id only when data is given.
			this.Id = Guid.NewGuid();
		}


		/// <summary>
		/// Constructs a new instance of the <see cref="CommunicationServiceExceptionMessage"/> class.
		/// </summary>
		/// <param name="data">The serialized data.</param>
		public CommunicationServiceExceptionMessage(byte[] data)
			: this()
		{
			// With null data the message keeps its new random Id, InReplyTo stays Guid.Empty and
			// Exception stays null.
			if (data != null)
			{
				using (var stream = new MemoryStream(data))
				using (var xmlReader = XmlReader.Create(stream))
				{
					var xdoc = XDocument.Load(xmlReader);
					// This message uses the "RequestMessage" root like the request and response
					// messages. Serialize and this constructor must keep the same root name.
					var messageElement = xdoc.Element("RequestMessage");

					this.Id = XmlConvert.ToGuid(messageElement.Attribute("Id").Value);
					this.InReplyTo = XmlConvert.ToGuid(messageElement.Attribute("InReplyTo").Value);

					var body = messageElement.Element("Body").Value;
					using (var bodyStream = new MemoryStream(Convert.FromBase64String(body)))
					{
						var bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
						// The binder must be set before Deserialize. Every type in the stream,
						// including nested ones, goes through BindToType.
						bf.Binder = new ExceptionSerializationBinder();
						// The result is null if the stream holds an object that is not an
						// Exception.
						this.Exception = bf.Deserialize(bodyStream) as Exception;
					}
				}
			}
		}

		#endregion


		#region ICommunicationServiceMessage-implementatie

		/// <inheritdoc/>
		public byte[] Serialize()
		{
			// The check runs before any output is produced, so no partial message is ever built.
			if (this.Exception == null) throw new InvalidOperationException("Exception must be set");

			byte[] exceptionBytes = null;

			using (var stream = new MemoryStream())
			{
#pragma warning disable CA2300 // Do not use insecure deserializer BinaryFormatter
#pragma warning disable SYSLIB0011 // Do not use insecure deserializer BinaryFormatter
#pragma warning disable CA2301 // Do not use insecure deserializer BinaryFormatter
				var bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
#pragma warning restore CA2301 // Do not use insecure deserializer BinaryFormatter
#pragma warning restore SYSLIB0011 // Do not use insecure deserializer BinaryFormatter
#pragma warning restore CA2300 // Do not use insecure deserializer BinaryFormatter
				// Serialize throws SerializationException if the exception, or anything it
				// references, is not serializable.
				bf.Serialize(stream, this.Exception);
				exceptionBytes = stream.ToArray();
			}

			// Base64 lets the binary payload be stored as plain XML text in the Body element.
			string base64 = Convert.ToBase64String(exceptionBytes);

			var xdoc = new XDocument(
				new XElement("RequestMessage",
					new XAttribute("Id", this.Id),
					new XAttribute("InReplyTo", this.InReplyTo),
					new XElement("Body", base64)));

			string xml = xdoc.ToString(SaveOptions.DisableFormatting);

			return Encoding.UTF8.GetBytes(xml);
		}


		/// <inheritdoc/>
		public Guid Id { get; private set; }

		#endregion

		#region ICommunicationServiceReplyMessage-implementatie

		/// <inheritdoc/>
		public Guid InReplyTo { get; set; }

		#endregion


		#region Public Properties

		/// <summary>
		/// The exception that is being sent.
		/// </summary>
		public Exception Exception { get; set; }

		#endregion


		#region Private Types

		/// <summary>
		/// Restricts deserialization to exception types and the types they need for their state.
		/// </summary>
		private sealed class ExceptionSerializationBinder : SerializationBinder
		{
			/// <summary>
			/// These are the helper types an exception's state refers to, such as the Data
			/// dictionary and its nodes. Entries are compared ordinally against Type.FullName, so
			/// nested types need the '+' separator.
			/// </summary>
			private static readonly HashSet<string> AllowedTypes = new HashSet<string>(StringComparer.Ordinal)
			{
				"System.Collections.ListDictionaryInternal",
				"System.Collections.ListDictionaryInternal+DictionaryNode",
				"System.Runtime.Serialization.SafeSerializationManager",
			};

			/// <inheritdoc/>
			public override Type BindToType(string assemblyName, string typeName)
			{
				// AssemblyName throws on a malformed assembly name before any lookup is made.
				string simpleName = new AssemblyName(assemblyName).Name;
				// The assembly is matched by simple name and ignores case. Types are resolved only
				// from assemblies already loaded in the current AppDomain, so binding never loads
				// a new assembly.
				bool isLoaded = AppDomain.CurrentDomain.GetAssemblies().Any(a => string.Equals(a.GetName().Name, simpleName, StringComparison.OrdinalIgnoreCase));
				var type = isLoaded ? Type.GetType(string.Format(CultureInfo.InvariantCulture, "{0}, {1}", typeName, assemblyName), false) : null;
				// A type passes only if it derives from Exception and is marked serializable, or
				// if its full name is on the AllowedTypes list and it lives in the same assembly
				// as System.Exception. A same-named type from any other assembly is rejected.
				if (type != null && ((typeof(Exception).IsAssignableFrom(type) && type.IsSerializable) || (AllowedTypes.Contains(type.FullName) && type.Assembly == typeof(Exception).Assembly)))
				{
					return type;
				}

				// Every type that fails either check ends deserialization with a
				// SecurityException. This includes types that could not be resolved at all.
				throw new SecurityException(string.Format(CultureInfo.InvariantCulture, "Type '{0}' is not allowed.", typeName));
			}
		}

		#endregion
	}



	/// <summary>
	/// A message that can be send to a communication service.
	/// </summary>
	public class CommunicationServiceRequestMessage : ICommunicationServiceMessage
	{
		#region Public Constructors

		/// <summary>
		/// Constructs a new instance of the <see cref="CommunicationServiceRequestMessage"/> class.
		/// </summary>
		public CommunicationServiceRequestMessage()
		{
			this.Id = Guid.NewGuid();
			// Body starts empty rather than null, so an unset body serializes as an empty Body
			// element.
			this.Body = "";
		}


		/// <summary>
		/// Constructs a new instance of the <see cref="CommunicationServiceRequestMessage"/> class.
		/// </summary>
		/// <param name="data">The serialized data.</param>
		public CommunicationServiceRequestMessage(byte[] data)
			: this()
		{
			// The Id is taken from the XML. With null data the new random Id from the default
			// constructor is kept.
			if (data != null)
			{
				using (var stream = new MemoryStream(data))
				using (var xmlReader = XmlReader.Create(stream))
				{
					var xdoc = XDocument.Load(xmlReader);
					var messageElement = xdoc.Element("RequestMessage");

					// A missing Id attribute or Body element causes a NullReferenceException here.
					this.Id = XmlConvert.ToGuid(messageElement.Attribute("Id").Value);
					// A null Body on the sending side serializes as an empty element and is read
					// back here as "".
					this.Body = messageElement.Element("Body").Value;
				}
			}
		}

		#endregion


		#region ICommunicationServiceMessage-implementatie

		/// <inheritdoc/>
		public byte[] Serialize()
		{
			var xdoc = new XDocument(
				new XElement("RequestMessage",
					new XAttribute("Id", this.Id),
					new XElement("Body", this.Body)));

			// The result is a single line without indentation. ToString adds no XML declaration,
			// and the bytes carry no UTF-8 preamble.
			var xml = xdoc.ToString(SaveOptions.DisableFormatting);

			return Encoding.UTF8.GetBytes(xml);
		}

		#endregion


		#region Public Properties

		/// <summary>
		/// The content of the request message.
		/// </summary>
		public string Body { get; set; }


		/// <summary>
		/// Identifier of this request message.
		/// </summary>
		public Guid Id { get; private set; }

		#endregion
	}



	/// <summary>
	/// A message that is sent as a response to <see cref="CommunicationServiceRequestMessage"/>.
	/// </summary>
	public class CommunicationServiceResponseMessage : ICommunicationServiceReplyMessage
	{
		#region Public Constructors

		/// <summary>
		/// Constructs a new instance of the <see cref="CommunicationServiceResponseMessage"/> class.
		/// </summary>
		public CommunicationServiceResponseMessage()
		{
			this.Id = Guid.NewGuid();
			this.Body = "";
		}


		/// <summary>
		/// Constructs a new instance of the <see cref="CommunicationServiceResponseMessage"/> class.
		/// </summary>
		/// <param name="data">The serialized data.</param>
		public CommunicationServiceResponseMessage(byte[] data)
			: this()
		{
			if (data != null)
			{
				using (var stream = new MemoryStream(data))
				using (var xmlReader = XmlReader.Create(stream))
				{
					var xdoc = XDocument.Load(xmlReader);
					// The root is "RequestMessage" here too, matching Serialize below. Renaming it
					// on one side only breaks round-tripping.
					var messageElement = xdoc.Element("RequestMessage");

					this.Id = XmlConvert.ToGuid(messageElement.Attribute("Id").Value);
					// With null data, InReplyTo stays Guid.Empty and the new random Id is kept.
					this.InReplyTo = XmlConvert.ToGuid(messageElement.Attribute("InReplyTo").Value);
					this.Body = messageElement.Element("Body").Value;
				}
			}
		}

		#endregion


		#region ICommunicationServiceMessage-implementatie

		/// <inheritdoc/>
		public byte[] Serialize()
		{
			var xdoc = new XDocument(
				new XElement("RequestMessage",
					new XAttribute("Id", this.Id),
					new XAttribute("InReplyTo", this.InReplyTo),
					new XElement("Body", this.Body)));

			var xml = xdoc.ToString(SaveOptions.DisableFormatting);

			return Encoding.UTF8.GetBytes(xml);
		}

		#endregion


		#region Public Properties

		/// <summary>
		/// The content of the response message.
		/// </summary>
		public string Body { get; set; }


		/// <summary>
		/// Identifier of the response message.
		/// </summary>
		public Guid Id { get; private set; }

		#endregion

		#region ICommunicationServiceReplyMessage-implementatie

		/// <inheritdoc/>
		public Guid InReplyTo { get; set; }

		#endregion
	}

	/// <summary>
	///	Request on an is active request.
	/// </summary>
	public sealed class IsActiveClientRequestMessage : IMessage
	{
		#region Public Constructors

		/// <summary>
		/// Constructs a new instance of the <see cref="IsActiveClientRequestMessage"/> class.
		/// </summary>
		/// <param name="clientId">The client id.</param>
		/// <exception cref="ArgumentException">If <paramref name="clientId"/> is <see cref="Guid.Empty"/>.</exception>
		public IsActiveClientRequestMessage(Guid clientId)
		{
			if (clientId == Guid.Empty) throw new ArgumentException("clientId is required");

			this.ClientId = clientId;
		}


		/// <summary>
		/// Constructs a new instance of the <see cref="IsActiveClientRequestMessage"/> class.
		/// </summary>
		/// <param name="data">The serialized data.</param>
		public IsActiveClientRequestMessage(byte[] data)
		{
			// With null data, ClientId stays Guid.Empty, which the validating constructor would
			// have rejected.
			if (data != null)
			{
				string data2 = Encoding.UTF8.GetString(data);
				// This accepts the 36-character hyphenated form that Guid.ToString writes in
				// Serialize. Other text throws FormatException.
				this.ClientId = new Guid(data2);
			}
		}

		#endregion


		#region Public Methods

		/// <inheritdoc/>
		public byte[] Serialize()
		{
			string data = this.ClientId.ToString();

			return Encoding.UTF8.GetBytes(data);
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Id of the client.
		/// </summary>
		public Guid ClientId { get; private set; }

		#endregion
	}



	/// <summary>
	///	Response on an is active client request.
	/// </summary>
	public sealed class IsActiveClientResponseMessage : IMessage
	{
		#region Public Constructors

		/// <summary>
		/// Constructs a new instance of the <see cref="IsActiveClientResponseMessage"/> class.
		/// </summary>
		public IsActiveClientResponseMessage()
		{
		}


		/// <summary>
		/// Constructs a new instance of the <see cref="IsActiveClientResponseMessage"/> class.
		/// </summary>
		/// <param name="isActive">A value indicating whether the client is active.</param>
		/// <param name="clientDescription">The client description.</param>
		/// <exception cref="ArgumentException">If <paramref name="clientDescription"/> is <see langword="null"/>.</exception>
		public IsActiveClientResponseMessage(bool isActive, string clientDescription)
		{
			// An empty description is allowed here, unlike in ActivateClientRequestMessage; only
			// null is rejected.
			if (clientDescription == null) throw new ArgumentException("clientDescription is required");
			this.IsActive = isActive;
			this.ClientDescription = clientDescription;
		}


		/// <summary>
		/// Constructs a new instance of the <see cref="IsActiveClientResponseMessage"/> class.
		/// </summary>
		/// <param name="data">The serialized data.</param>
		public IsActiveClientResponseMessage(byte[] data)
		{
			// With null data, IsActive stays false and ClientDescription stays null.
			if (data != null)
			{
				using (var stream = new MemoryStream(data))
				using (var xmlReader = XmlReader.Create(stream))
				{
					var xdoc = XDocument.Load(xmlReader);
					var messageElement = xdoc.Element("IsActiveClientResponseMessage");

					// XAttribute writes a bool as "true"/"false" through XmlConvert, and
					// XmlConvert.ToBoolean reads that form back.
					this.IsActive = XmlConvert.ToBoolean(messageElement.Attribute("IsActive").Value);
					this.ClientDescription = messageElement.Element("ClientDescription").Value;
				}
			}
		}

		#endregion


		#region Public Methods

		/// <inheritdoc/>
		public byte[] Serialize()
		{
			var xdoc = new XDocument(
				new XElement("IsActiveClientResponseMessage",
					new XAttribute("IsActive", this.IsActive),
					new XElement("ClientDescription", this.ClientDescription)));

			var xml = xdoc.ToString(SaveOptions.DisableFormatting);

			return Encoding.UTF8.GetBytes(xml);
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets a value indicating whether the client is active.
		/// </summary>
		public bool IsActive { get; set; }

		/// <summary>
		/// Client description.
		/// </summary>
		public string ClientDescription { get; set; }

		#endregion
	}

	/// <summary>
	/// A static class for methods involved in message deserialization.
	/// </summary>
	public static class MessageDeserializer
	{
		#region Public Methods

		/// <summary>
		/// Deserializes the specified request message.
		/// </summary>
		/// <param name="typeName">The name of the type.</param>
		/// <param name="messageData">The content of the message.</param>
		/// <returns>The deserialized request message.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="typeName"/> is <see langword="null"/>.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="messageData"/> is <see langword="null"/>.</exception>
		/// <exception cref="InvalidOperationException">The service request message could not be deserialized.</exception>
		public static CommunicationServiceRequestMessage DeserializeRequestMessage(string typeName, string messageData)
		{
			if (typeName == null) throw new ArgumentNullException("typeName");
			if (messageData == null) throw new ArgumentNullException("messageData");

			// Passing true makes an unknown type name throw TypeLoadException instead of returning
			// null.
			var messageType = Type.GetType(typeName, true);
			// Message must derive from CommunicationServiceRequestMessage
			if (!typeof(CommunicationServiceRequestMessage).IsAssignableFrom(messageType))
			{
				throw new InvalidOperationException(
					string.Format(CultureInfo.CurrentCulture, "Type '{0}' is geen antwoordberichttype.", messageType));
			}

			// The resolved type must have a public constructor taking a single byte[]. Activator
			// passes it the Base64-decoded message data.
			return (CommunicationServiceRequestMessage)Activator.CreateInstance(messageType, Convert.FromBase64String(messageData));
		}


		/// <summary>
		/// Deserializes the specified response message.
		/// </summary>
		/// <param name="typeName">The name of the type.</param>
		/// <param name="messageData">The content of the message.</param>
		/// <returns>The deserialized reply message.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="typeName"/> is <see langword="null"/>.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="messageData"/> is <see langword="null"/>.</exception>
		/// <exception cref="InvalidOperationException">The service response message could not be deserialized.</exception>
		public static ICommunicationServiceReplyMessage DeserializeResponseMessage(string typeName, string messageData)
		{
			if (typeName == null) throw new ArgumentNullException("typeName");
			if (messageData == null) throw new ArgumentNullException("messageData");

			var messageType = Type.GetType(typeName, true);
			// Message must implement ICommunicationServiceReplyMessage
			if (!typeof(ICommunicationServiceReplyMessage).IsAssignableFrom(messageType))
			{
				throw new InvalidOperationException(
					string.Format(CultureInfo.CurrentCulture, "Type '{0}' is geen antwoordberichttype.", messageType));
			}

			// The resolved type must have a public constructor taking a single byte[], like the
			// message classes in this file.
			return (ICommunicationServiceReplyMessage)Activator.CreateInstance(messageType, Convert.FromBase64String(messageData));
		}
		#endregion
	}

	/// <summary>
	/// A class to serialize the contents of a message.
	/// </summary>
	public class MessageResponse
	{
		#region Public Properties

		/// <summary>
		/// The message type.
		/// </summary>
		public string MessageType { get; set; }

		/// <summary>
		/// The message data.
		/// </summary>
		public string MessageData { get; set; }
		#endregion
	}

	/// <summary>
	/// Static class for methods regarding message signing.
	/// </summary>
	public static class MessageSigner
	{
		#region Public Methods

		/// <summary>
		/// Calculates the signature for the specified message.
		/// </summary>
		/// <param name="messageData">The message.</param>
		/// <param name="certificate">The certificate to sign with.</param>
		/// <returns>The signature of the message.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="messageData"/> is <see langword="null"/>.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="certificate"/> is <see langword="null"/>.</exception>
		/// <exception cref="CryptographicException">The certificate does not have a private key.</exception>
		public static string CalculateSignature(string messageData, X509Certificate2 certificate)
		{
			if (messageData == null) throw new ArgumentNullException("messageData");
			if (certificate == null) throw new ArgumentNullException("certificate");

            using (var sha1 = SHA1.Create())
            {
				// The signature covers the SHA-1 hash of the UTF-8 bytes of messageData.
				// ValidateSignature must hash exactly the same string the same way.
				byte[] data = sha1.ComputeHash(Encoding.UTF8.GetBytes(messageData));
	            // The cast requires the private key to be an RSACryptoServiceProvider. Any other
	            // key type fails with InvalidCastException.
	            var rsacsp = (RSACryptoServiceProvider)certificate.PrivateKey;

	            // The signature travels Base64-encoded, for example in the SignatureHeader.
	            string signature = Convert.ToBase64String(rsacsp.SignHash(data, null));

				return signature;
            }
		}


		/// <summary>
		/// Validates the signature of the specified message.
		/// </summary>
		/// <param name="messageData">The message.</param>
		/// <param name="signature">The signature of the message.</param>
		/// <param name="certificate">The certificate to use for verification.</param>
		/// <exception cref="ArgumentNullException"><paramref name="messageData"/> is <see langword="null"/>.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="signature"/> is <see langword="null"/>.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="certificate"/> is <see langword="null"/>.</exception>
		/// <exception cref="CryptographicException">The certificate does not have a public-key.</exception>
		/// <exception cref="SecurityException">
		/// The message signature for the received message was incorrect when compared with the
		/// signature calculated for the message with the specified certificate.
		/// </exception>
		public static void ValidateSignature(string messageData, string signature, X509Certificate2 certificate)
		{
			if (messageData == null) throw new ArgumentNullException("messageData");
			if (signature == null) throw new ArgumentNullException("signature");
			if (certificate == null) throw new ArgumentNullException("certificate");

            using (var sha1 = SHA1.Create())
            {
	            // The hash must be computed exactly as in CalculateSignature, or valid signatures
	            // will not verify.
	            byte[] data = sha1.ComputeHash(Encoding.UTF8.GetBytes(messageData));
	            // A signature that is not valid Base64 throws FormatException before verification
	            // is attempted.
	            byte[] signature2 = Convert.FromBase64String(signature);
	            var rsacsp = (RSACryptoServiceProvider)certificate.PublicKey.Key;

	            bool valid = rsacsp.VerifyHash(data, null, signature2);
				// A mismatch is reported only by this exception. Callers treat a normal return as
				// a valid signature.
				if (!valid) throw new SecurityException("Berichtondertekening onjuist.");
            }
		}
		#endregion

		#region Public Constants

		/// <summary>
		/// Definition of the message signature http-header.
		/// </summary>
		public const string SignatureHeader = "x-signature";

		#endregion
	}



	/// <summary>
	/// A message that can be send to a communication service.
	/// </summary>
	public interface ICommunicationServiceMessage : IMessage
	{
		#region Public Properties

		/// <summary>
		/// Gets the identifier of this request message.
		/// </summary>
		Guid Id { get; }

		#endregion
	}



	/// <summary>
	/// Interface for messages that can be used as a reply to another message.
	/// </summary>
	public interface ICommunicationServiceReplyMessage : ICommunicationServiceMessage
	{
		#region Public Properties

		/// <summary>
		/// Gets the ID of the message this message is a reply on.
		/// </summary>
		Guid InReplyTo { get; }

		#endregion
	}



	/// <summary>
	/// Interface for messages that can be serialized and sent by the communication client.
	/// </summary>
	public interface IMessage
	{
		#region Public Methods

		/// <summary>
		/// Serializes the message.
		/// </summary>
		byte[] Serialize();

		#endregion
	}
}
