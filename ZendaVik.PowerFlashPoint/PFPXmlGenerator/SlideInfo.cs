namespace ZendaVik.PowerFlashPoint.PFPXmlGenerator
{
	/// <summary>
	/// What the converter keeps about one slide of the converted list. A value type: the list
	/// holds copies, so a changed copy must be put back into the list.
	/// </summary>
	public struct SlideInfo
	{
		/// <summary>Slide number in the presentation (1-based).</summary>
		public int slideIndex;
		public int designIndex;
		public string designName;
		public string masterName;
		public int slideBgColor;
		/// <summary>Not 0 when the slide shows the background of its master.</summary>
		public int followMasterbackground;
		public int omitBgGraphicsFromMaster;
		/// <summary>Custom layout of the slide (PowerPoint 2007 and later); 0 otherwise.</summary>
		public int customLayoutIndex;
		/// <summary>
		/// Key shared by the slides whose master background movie is the same; set by
		/// CreateFileNameForMasterSlide.
		/// </summary>
		public string fileNameForMasterSlide;
		/// <summary>
		/// File name, without folder and extension, of the master background movie shown under
		/// the slide, e.g. "Master2"; null when the slide has none.
		/// </summary>
		public string languageIndependentFileNameForMaster;

		/// <summary>
		/// Builds fileNameForMasterSlide from the design, master, layout and master-graphics
		/// settings, e.g. "Default Design_Title Master_0_0".
		/// </summary>
		public void CreateFileNameForMasterSlide()
		{
			fileNameForMasterSlide = designName + "_" + masterName + "_" + customLayoutIndex + "_" + omitBgGraphicsFromMaster;
		}
	}
}
