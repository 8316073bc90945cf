/*
 * Resizes an image with a GDI+ Bitmap and returns the result as a MemoryStream in the source
 * image's format. The stream overload decodes a bitmap and delegates to the Bitmap overload; both
 * return null on any exception.
 */
using System.Drawing;
using System.IO;

namespace ZALNETIA.Common
{
    /// <summary>
    /// It just uses GDI to make thumbnails without Antialiasing or so.
    /// </summary>
    public static class ThumbnailGenerator
    {
        public static MemoryStream CreateThumbnail(Stream imageStream, int thumbnailWidth, int thumbnailHeight, bool keepProportional = true)
        {
            try
            {
                using (var image = new Bitmap(imageStream))
                {
                    return CreateThumbnail(image, thumbnailWidth, thumbnailHeight, keepProportional);
                }
            }
            catch
            {
                return null;
            }
        }


		public static MemoryStream CreateThumbnail(Bitmap image, int thumbnailWidth, int thumbnailHeight,
						bool keepProportional = true)
		{
			try
			{
				if (thumbnailWidth == 0 && thumbnailHeight == 0)
				{
					return null;
				}

				if (image.Width == 0 || image.Height == 0)
				{
					return null;
				}

				// With both sizes given and proportions kept, height is recomputed from width: a
				// 400x300 image at width 100 gets 100*300/400 = 75, by integer division.
				if (keepProportional && thumbnailWidth != 0 && thumbnailHeight != 0)
				{
					thumbnailHeight = 0;
				}

				if (thumbnailWidth == 0)
				{
					thumbnailWidth = (thumbnailHeight * image.Width / image.Height);
				}

				if (thumbnailHeight == 0)
				{
					thumbnailHeight = (thumbnailWidth * image.Height / image.Width);
				}

				using (var img = new Bitmap(image, thumbnailWidth, thumbnailHeight))
				{
					var stream = new MemoryStream();
					// The caller owns the stream, whose Position sits at the end after Save and
					// must be rewound before reading.
					img.Save(stream, image.RawFormat);
					return stream;
				}

			}
			catch
			{
				return null;
			}

		}
	}
}
