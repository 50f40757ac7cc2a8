/*
 * Holds three public static fields that any code can read and overwrite: two strings that start
 * empty and a slide number that starts at zero.
 */
using System.Windows.Forms ;


using ZendaVik.PowerFlashPoint.PFPSoundInfoManip;
using ZendaVik.PowerFlashPoint.PFPSoundInfoManip2007 ;

using ZendaVik.Utils.XML;
using ZendaVik.Utils.SWFScoutSupporter;
using ZendaVik.Utils.FlashConverter ;
using ZendaVik.Utils.ErrorTracker ;

namespace ZendaVik.PowerFlashPoint.PowerPointToXMLConverter
{
	public class PowerPointToXMLConverterGlobalObjects
	{
		public static string publishedFolder="";
		public static string parsedData = "";
		public static int currentSlide = 0;

	}
}
#pragma warning restore 618
