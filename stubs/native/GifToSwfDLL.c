/* Stand-in for GifToSwfDLL.dll, a native library outside these sources that turns an animated GIF into a
 * Flash movie. This one reads the GIF's logical screen size and counts its images, and writes a movie of
 * that size at the frame rate given with one empty frame per image (the images themselves are not
 * converted). The shape size and rotation are the caller's to apply; they are not used here. */
#include <string.h>
#include "swf.h"

/* Skips the data sub-blocks that follow a GIF block, up to and including the terminator. */
static void skip_sub_blocks(FILE *gif)
{
	int size;
	while ((size = fgetc(gif)) > 0)
		fseek(gif, size, SEEK_CUR);
}

/* Appends value in bits bits to the bit buffer at *pos. */
static void put_bits(unsigned char *buffer, int *pos, unsigned value, int bits)
{
	while (bits-- > 0) {
		if ((value >> bits) & 1)
			buffer[*pos / 8] |= 0x80 >> (*pos % 8);
		(*pos)++;
	}
}

int GifToSwfConvertion(const char *gifPath, const char *swfPath, float width, float height, float rotateAngle, float frameRate)
{
	unsigned char header[13], movie[64] = { 'F', 'W', 'S', 6 };
	int frames = 0, block, pos = 8 * 8, length, i;
	FILE *gif, *swf;
	unsigned twipsWidth, twipsHeight;

	gif = open_file(gifPath, "rb");
	if (gif == NULL)
		return 0;
	if (fread(header, 1, 13, gif) != 13 || memcmp(header, "GIF", 3) != 0) {
		fclose(gif);
		return 0;
	}
	if (header[10] & 0x80)
		fseek(gif, 3 << ((header[10] & 7) + 1), SEEK_CUR);
	while ((block = fgetc(gif)) != EOF && block != 0x3B) {
		if (block == 0x2C) {
			unsigned char descriptor[9];
			if (fread(descriptor, 1, 9, gif) != 9)
				break;
			frames++;
			if (descriptor[8] & 0x80)
				fseek(gif, 3 << ((descriptor[8] & 7) + 1), SEEK_CUR);
			fgetc(gif);
			skip_sub_blocks(gif);
		} else if (block == 0x21) {
			fgetc(gif);
			skip_sub_blocks(gif);
		} else
			break;
	}
	fclose(gif);

	/* Frame RECT with 16-bit fields, frame rate (8.8), frame count, then a ShowFrame per image and End. */
	twipsWidth = (header[6] | header[7] << 8) * 20;
	twipsHeight = (header[8] | header[9] << 8) * 20;
	put_bits(movie, &pos, 22, 5);
	put_bits(movie, &pos, 0, 22);
	put_bits(movie, &pos, twipsWidth, 22);
	put_bits(movie, &pos, 0, 22);
	put_bits(movie, &pos, twipsHeight, 22);
	length = (pos + 7) / 8;
	movie[length++] = (unsigned char)((int)(frameRate * 256) & 0xFF);
	movie[length++] = (unsigned char)(frameRate);
	movie[length++] = (unsigned char)(frames & 0xFF);
	movie[length++] = (unsigned char)(frames >> 8);
	swf = open_file(swfPath, "wb");
	if (swf == NULL)
		return 0;
	movie[4] = (unsigned char)(length + 2 * frames + 2);
	movie[5] = (unsigned char)((length + 2 * frames + 2) >> 8);
	fwrite(movie, 1, length, swf);
	for (i = 0; i < frames; i++)
		fwrite("\x40\x00", 1, 2, swf);
	fwrite("\x00\x00", 1, 2, swf);
	fclose(swf);
	return 1;
}
