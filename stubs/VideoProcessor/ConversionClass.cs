// Stand-in for the ATL_VideoProcessor COM server, outside these sources, which drives an ffmpeg.exe shipped
// in the install folder to turn a video into a Flash movie. Here it hands the video to the machine's own
// ffmpeg (Debian's package), used when the engine path given does not exist.
using System.Diagnostics;
using System.IO;

namespace ATL_VideoProcessor
{
	public class ConversionClass
	{
		// Paths arrive quoted, ready for a command line.
		public string SourcePath;
		public string TargetPath;
		public string ConverterEnginePath;
		public string VideoSize;
		// 100 asks for the best quality; anything else leaves it to the encoder.
		public int VideoQuality;

		public void ConvertToSWF()
		{
			string engine = File.Exists(ConverterEnginePath) ? ConverterEnginePath : "ffmpeg";
			string quality = VideoQuality == 100 ? " -q:v 1" : "";
			// The converter builds Windows paths; ffmpeg here takes them with slashes.
			var info = new ProcessStartInfo(engine, ("-y -loglevel error -i " + SourcePath + " -s " + VideoSize + quality + " -ar 44100 -f swf " + TargetPath).Replace('\\', '/'))
			{
				UseShellExecute = false
			};
			using (Process ffmpeg = Process.Start(info))
				ffmpeg.WaitForExit();
		}
	}
}
