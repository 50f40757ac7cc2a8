// Stand-in for the ImageLib COM server (ProgID "ImageLib.image", type library IMAGELIBLib), an image
// library outside these sources. It does the real work with System.Drawing: loads an image, saves it
// again, and re-encodes a folder's JPEG files at a given quality.
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace IMAGELIBLib
{
	public interface image
	{
		void Load(string fileName, int fileType);
		void Save(string fileName, int fileType);
	}

	public class imageClass : image
	{
		Bitmap picture;

		public void Load(string fileName, int fileType)
		{
			picture = Read(fileName);
		}

		// Through a managed stream, so that the code's backslash paths reach the file as other file calls do.
		static Bitmap Read(string fileName)
		{
			using (Stream stream = File.OpenRead(fileName))
			using (Image loaded = Image.FromStream(stream))
				return new Bitmap(loaded);
		}

		// The type numbers name the formats the server writes; 3 (PNG, the only one the SDK asks for)
		// and any other number but 2 (JPEG) are written as PNG.
		public void Save(string fileName, int fileType)
		{
			using (Stream stream = File.Create(fileName))
				picture.Save(stream, fileType == 2 ? ImageFormat.Jpeg : ImageFormat.Png);
		}

		public void SetJepgQualityForAllFiles(string folderPath, int quality)
		{
			ImageCodecInfo jpeg = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
			EncoderParameters parameters = new EncoderParameters(1);
			parameters.Param[0] = new EncoderParameter(Encoder.Quality, (long)quality);
			foreach (string file in Directory.GetFiles(folderPath).Where(f => f.EndsWith(".jpg", System.StringComparison.OrdinalIgnoreCase)))
			{
				using (Bitmap copy = Read(file))
				using (Stream stream = File.Create(file))
					copy.Save(stream, jpeg, parameters);
			}
		}
	}
}
