using System.Drawing;
using System.Drawing.Imaging;

namespace DraneTia.CytaDor.Controls.Utility
{
	internal class ImageUtility
	{
		/// <summary>
		/// A saturation of 1 keeps the colours, and 0 gives greyscale from the weights 0.299, 0.587
		/// and 0.114.
		/// </summary>
		public static Image Desaturate(Image original, float saturation)
		{
			// Create a bitmap to contain the desaturated image
			Bitmap bitmap = new Bitmap(original.Width, original.Height);

			try
			{
				using (ImageAttributes attributes = new ImageAttributes())
				{
					// At saturation 0.5, invsaturation is 0.5, so output red is 0.6495 of red plus
					// 0.2935 of green plus 0.057 of blue.
					float invsaturation = 1.0f - saturation;

					ColorMatrix cm = new ColorMatrix(new float[][] { 
                            new float[] {	1.0f - (0.701f * invsaturation),	// Red
										    (0.299f * invsaturation),		// Green
										    (0.299f * invsaturation),		// Blue
										    0,								// Alpha
										    0}, 
							new float[] {	(0.587f * invsaturation),		// Red
										    1.0f - (0.413f * invsaturation),// Green
										    (0.587f * invsaturation),		// Blue
										    0,								// Alpha
										    0}, 
							new float[] {	(0.114f * invsaturation),		// Red
										    (0.114f * invsaturation),		// Green
										    1.0f - (0.886f * invsaturation),// Blue
										    0,								// Alpha
										    0}, 
							new float[] {	0,								// Red
										    0,								// Green
										    0,								// Blue
										    1,								// Alpha
										    0}, 
							new float[] {	0,								// Red
										    0,								// Green
										    0,								// Blue
										    0,								// Alpha
										    1						  }
						});

					// Apply our color matrix
					attributes.SetColorMatrix(cm);

					// Draw the image
					using (Graphics graphics = Graphics.FromImage(bitmap))
					{
						// The source is drawn at its full pixel size into a bitmap of the same
						// size, so no scaling occurs.
						graphics.DrawImage(original, // Original
							new Rectangle(0, 0,					// Rectangle destination
								bitmap.Width, bitmap.Height),
							0, 0, original.Width, original.Height,
							GraphicsUnit.Pixel,					// Units measurement
							attributes);						// Color matrix attributes
					}
				}
			}
			catch
			{
				// The bitmap is released only on failure; on success the caller owns it.
				if (bitmap != null)
				{
					bitmap.Dispose();
				}

				throw;
			}

			return bitmap;
		}

		public static Image Copy(Image original)
		{
			// Premultiplied 32-bit ARGB keeps the source's transparency in the copy.
			Bitmap bitmap = new Bitmap(original.Width, original.Height, PixelFormat.Format32bppPArgb);

			try
			{
				// Get a GDI+ object form the bitmap
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					// Copy the original image into the destination image
					graphics.DrawImage(original,
						new Rectangle(0, 0, bitmap.Width, bitmap.Height)
						);
				}
			}
			catch
			{
				// Dispose; we don't want to leak handles
				if (bitmap != null)
				{
					bitmap.Dispose();
				}
				throw;
			}
			return bitmap;
		}
	}
}
