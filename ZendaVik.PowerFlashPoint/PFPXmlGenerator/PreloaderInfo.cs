namespace ZendaVik.PowerFlashPoint.PFPXmlGenerator
{
	/// <summary>
	/// The preloader movie shown while a movie loads, where it is placed, and the text it shows
	/// (%d stands for the loaded percentage, e.g. " %d loaded").
	/// </summary>
	public struct PreloaderInfo
	{
		public string preloaderSWFFile;
		public string formatString;
		public int left;
		public int top;
	}
}
