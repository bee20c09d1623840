namespace DraneTia.CytaDor.Controls.Mail
{
	/// <summary>
	/// Specifies the priority of an email message.
	/// </summary>
	public enum MessagePriority
	{
		/// <summary>
		/// No priority is specified. (Mail agent default is normal priority.)
		/// </summary>
		None,
		
		/// <summary>
		/// Low importance priority.
		/// </summary>
		Low,
		
		/// <summary>
		/// Normal importance priority. This is default for e-mail.
		/// </summary>
		Normal,
		
		/// <summary>
		/// High importance priority.
		/// </summary>
		High
	}
}
