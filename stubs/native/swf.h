/* Shared by the native stand-ins: opens the files the converter names, and writes the smallest valid
 * Flash movie, one empty frame. */
#include <stdio.h>

/* Opens a file by the Windows path the converter builds, its backslashes read as slashes. */
static FILE *open_file(const char *windowsPath, const char *mode)
{
	char path[4096];
	int i;
	for (i = 0; windowsPath[i] != 0 && i < 4095; i++)
		path[i] = windowsPath[i] == '\\' ? '/' : windowsPath[i];
	path[i] = 0;
	return fopen(path, mode);
}

static int write_blank_movie(const char *path)
{
	/* "FWS", version 6, file length 17, empty frame RECT, 12 fps, 1 frame, ShowFrame, End. */
	static const unsigned char movie[17] = { 'F', 'W', 'S', 6, 17, 0, 0, 0, 0, 0, 12, 1, 0, 0x40, 0, 0, 0 };
	FILE *file = open_file(path, "wb");
	if (file == NULL)
		return 0;
	fwrite(movie, 1, sizeof movie, file);
	fclose(file);
	return 1;
}
