/* Stand-in for PPTFontEmbedsResourceCreator.dll, a native library outside these sources that builds a
 * movie embedding the fonts PowerPoint uses in the slides. There is no PowerPoint font access here, so
 * it writes a font resource movie that embeds no font: a valid movie with one empty frame. */
#include "swf.h"

int CreateFontEmbedsSWFforAllSlides(const char *swfFileName)
{
	return write_blank_movie(swfFileName);
}

int CreateFontEmbedsSWFforThisSlide(const char *swfFileName, int slideIndex)
{
	return write_blank_movie(swfFileName);
}
