using System.Configuration;
using System.IO;
using System.Net.Http;
using System.Text;

namespace DraneTia.CytaDor.SystemUtilities
{
	public class UblValidator
	{
		/// <summary>
		/// A single shared client is used for all requests, so connections are reused.
		/// </summary>
		private static readonly HttpClient _httpClient = new HttpClient();

		/// <summary>
		/// The validator's address: the appSettings key "UblValidatorUrl" when set, else the
		/// public validator. The host may set another address.
		/// </summary>
		public string ServiceUrl { get; set; } =
			ConfigurationManager.AppSettings["UblValidatorUrl"] ?? "https://autovalidator-pilot.maventa.com/validate";

		public string Validate(string fileName)
		{
			using (var multiPartContent = new MultipartFormDataContent())
			{
				var requestContent = new StringContent(File.ReadAllText(fileName), Encoding.UTF8);

				multiPartContent.Add(requestContent, "file", Path.GetFileName(fileName));

				// Blocks until the call completes, and the HTTP status is not checked, so an error
				// response body is returned as if it were a result.
				var result = _httpClient.PostAsync(ServiceUrl, multiPartContent).GetAwaiter().GetResult();
				
				var resultText = result.Content.ReadAsStringAsync().GetAwaiter().GetResult();

				return resultText;
			}
		}
	}
}
