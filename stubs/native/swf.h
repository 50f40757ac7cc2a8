/* Shared by the native stand-ins: writes the smallest valid Flash movie, one empty frame. */
#include <stdio.h>

static int write_blank_movie(const char *path)
{
	/* "FWS", version 6, file length 17, empty frame RECT, 12 fps, 1 frame, ShowFrame, End. */
	static const unsigned char movie[17] = { 'F', 'W', 'S', 6, 17, 0, 0, 0, 0, 0, 12, 1, 0, 0x40, 0, 0, 0 };
	FILE *file = fopen(path, "wb");
	if (file == NULL)
		return 0;
	fwrite(movie, 1, sizeof movie, file);
	fclose(file);
	return 1;
}
