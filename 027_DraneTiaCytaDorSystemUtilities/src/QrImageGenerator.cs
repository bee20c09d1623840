/*
 * Renders link text as a QR code with QRCoder at error-correction level Q and returns the image as
 * a Base64 string. Empty colour strings fall back to black and white, and an empty bitmap path
 * means no centre icon.
 */
using System;
using System.Drawing;
using QRCoder;

namespace DraneTia.CytaDor.SystemUtilities
{
	public class QrImageGenerator
	{
		public string GenerateImage(
			string linkText,
			int pixelsPerModule,
			string darkHtmlColor,
			string lightHtmlColor,
			string bitmap,
			int iconSizePercent,
			int iconBorderWidth,
			bool drawQuietZone)
		{
			Color darkColor;
			if (!String.IsNullOrEmpty(darkHtmlColor))
			{
				// FromHtml accepts forms such as "#RRGGBB" or colour names; invalid text throws
				// before any QR work.
				darkColor = ColorTranslator.FromHtml(darkHtmlColor);
			}
			else
			{
				darkColor = Color.Black;
			}
			Color lightColor;
			if (!String.IsNullOrEmpty(lightHtmlColor))
			{
				lightColor = ColorTranslator.FromHtml(lightHtmlColor);
			}
			else
			{
				lightColor = Color.White;
			}
			Bitmap icon = null;
			if (!String.IsNullOrEmpty(bitmap))
			{
				// The icon is loaded from a file path and disposed once the graphic is produced.
				icon = new Bitmap(bitmap);
			}
			var urlGenerator = new PayloadGenerator.Url(linkText);
			var payload = urlGenerator.ToString();
			
			string result;
			
			using (var generator = new QRCodeGenerator())
			using (var data = generator.CreateQrCode(payload, QRCodeGenerator.ECCLevel.Q))
			using (var qrCode = new Base64QRCode(data))
			{
				result = qrCode.GetGraphic(
					pixelsPerModule,
					darkColor,
					lightColor,
					icon,
					iconSizePercent,
					iconBorderWidth,
					drawQuietZone);
			}

			icon?.Dispose();

			return result;
		}
	}
}
