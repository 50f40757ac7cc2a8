/* Stand-in for MasterSlideTextClarityFixDll.dll, a native library outside these sources that copies the
 * master slide's text shapes into the slides of the presentation open in PowerPoint and takes them out
 * again. The PowerPoint host stand-in renders no text, so there is nothing to copy: both do nothing. */
void CopyMasterSlideShapesHavingTextIntoSlide(void)
{
}

void UndoCopyMasterSlideShapesHavingTextIntoSlide(void)
{
}
