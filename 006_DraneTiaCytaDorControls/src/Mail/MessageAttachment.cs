namespace DraneTia.CytaDor.Controls.Mail
{
    /// <summary>
    /// A file attached to a <see cref="Message"/>.
    /// </summary>
    public class MessageAttachment
    {
        public MessageAttachment()
        {
        }

        public MessageAttachment(string fileName, string mediaType)
        {
            FileName = fileName;
            MediaType = mediaType;
        }

        /// <summary>Path of the file to attach.</summary>
        public string FileName { get; set; }

        /// <summary>MIME type of the file, e.g. "application/pdf".</summary>
        public string MediaType { get; set; } = "application/octet-stream";
    }
}
