using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Xml;
using DraneTia.Communicator.Communicators;

namespace DraneTia.Communicator.Requests
{
	/// <summary>
	/// Wraps an attachment to easily pass between methods.
	/// </summary>
	public class Attachment
	{
		/// <summary>
		/// Gets the ID of the attachment.
		/// </summary>
		public string Id { get; set; }

		/// <summary>
		/// Gets the filepath to the attachment.
		/// </summary>
		public string Path { get; set; }
	}

	/// <summary>
	/// Represents a response message that contains attachments.
	/// </summary>
	public abstract class AttachmentsResponse : ResponseBase, IDisposable
	{
		/// <summary>
		/// Maps an attachment ID to the full local file path; the dictionary is set to null once
		/// Dispose has run.
		/// </summary>
		private Dictionary<string, string> _attachments;

		/// <summary>
		/// Initializes a new instance of the <see cref="AttachmentsResponse" /> class.
		/// </summary>
		protected internal AttachmentsResponse()
		{
			_attachments = new Dictionary<string,string>();
		}

		/// <summary>
		/// Returns the attachment file stream matching the specified attachment id.
		/// </summary>
		/// <param name="attachmentId">The ID of the response attachment.</param>
		/// <returns>The file stream of the attachment.</returns>
		public Stream GetAttachment(string attachmentId)
		{
			if (attachmentId == null)
				throw new ArgumentNullException("attachmentId");
			// Throws KeyNotFoundException for an unknown ID, or NullReferenceException after
			// Dispose because the dictionary has been cleared; the caller owns and must dispose
			// the returned stream.
			return File.Open(_attachments[attachmentId], FileMode.Open);
		}

		#region IDisposable Members
		/// <summary>
		/// Releases the resources used by the instance of the <see cref="AttachmentsResponse" /> class.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly")]
		[SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
		public void Dispose()
		{
			if (_attachments != null)
			{
				// Files are deleted before the reference is dropped, and the null check makes
				// repeated Dispose calls do nothing.
				DeleteAttachments();
				_attachments = null;
			}
		}
		#endregion

		/// <summary>
		/// Loads the whole resultXml into the current response class.
		/// </summary>
		/// <param name="responseDocument">The response document to load.</param>
		/// <param name="communicator">The <see cref="CommunicatorBase"/> that retrieved the response.</param>
		internal override void Load(XmlDocument responseDocument, CommunicatorBase communicator)
		{
			XmlNode response = responseDocument.DocumentElement;

			// Attachments load after the sign-on and error sections but before the body, so
			// LoadBody in a subclass can already reach them.
			LoadSignonMsgsrs(response);
			LoadErrors(response);
			LoadAttachments(response, communicator);
			LoadBody(response);
		}

		/// <summary>
		/// Loads the SIGNONMSGRS/ATTACHMENT section of the document.
		/// </summary>
		/// <param name="response">The response XmlNode.</param>
		private void LoadAttachments(XmlNode response, CommunicatorBase communicator)
		{
			foreach (XmlNode node in response.SelectNodes("/AVXML/SIGNONMSGRS/ATTACHMENTS/ATTACHMENT"))
			{
				XmlNode id = node.SelectSingleNode("ID");
				XmlNode path = node.SelectSingleNode("PATH");

				// A duplicate ID throws ArgumentException, and a missing ID or PATH child throws
				// NullReferenceException.
				_attachments.Add(id.InnerText, communicator.GetFullAttachmentPath(path.InnerText));
			}
		}

		/// <summary>
		/// Deletes the attached attachments.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		private void DeleteAttachments()
		{
			// Each file is deleted independently, so one failure does not stop the rest from being
			// removed.
			foreach (KeyValuePair<string, string> kvp in _attachments)
			{
				try
				{
					// Exceptions are swallowed so Dispose never throws, for example when a file is
					// still locked by an open stream.
					if (File.Exists(kvp.Value))
						File.Delete(kvp.Value);
				}
				catch
				{
				}
			}
		}
	}
}
