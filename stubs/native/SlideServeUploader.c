/* Stand-in for SlideServeUploader.dll, a native library outside these sources that shows an upload
 * dialog for an online slide service. No such service is reached from here: it shows nothing. */
void ShowUploadDlg(char **files, int count)
{
}
