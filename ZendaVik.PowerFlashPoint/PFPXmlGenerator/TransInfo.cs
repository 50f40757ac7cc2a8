/*
 * Holds slide index, speed, sound file and effect name, all as strings.
 */
namespace ZendaVik.PowerFlashPoint.PFPXmlGenerator
{
	public struct TransInfo
	{
		public string SlideIndex;
		public string Speed;
		public string SoundFileName;
		public string EffectName;
	}
}
