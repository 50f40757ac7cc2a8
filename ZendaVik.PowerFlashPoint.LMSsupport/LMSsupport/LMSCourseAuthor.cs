/*
 * Packages a lesson into a zipped course for a learning management system, in one of several SCORM
 * editions or AICC. A caller sets the course type, a temporary folder and the main resource, adds
 * any extra resources, fills the public metadata fields, and then calls CreateCourse with the zip
 * path. CreateCourse copies the chosen standard's support files out of embedded resources into the
 * temporary folder. It then writes either an XML manifest or the four AICC text files, hands every
 * file to the shared zipper, zips them and deletes the files it generated. The list of generated
 * target paths is the shared state: it keeps those files out of the manifest's file list and
 * drives the cleanup.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Xml ;
using System.Xml.Schema ;

using ZendaVik.PowerFlashPoint.Zipper ;

namespace ZendaVik.PowerFlashPoint.LMSsupport 					// using the LMSsupport namespace
{
	/// <summary>
	/// Holds the state of one course build. The zipper collects every file to pack.
	/// lstCourseSystemFiles records the target paths of generated support files. mainResTargetPath
	/// is the launch path written into the manifest or AU file. destinationPath is the folder,
	/// ending in a backslash, where generated files are written and later deleted. Files reach the
	/// zipper in call order, and this class does not clear it, so resources added before
	/// CreateCourse are packed together with the support files.
	/// </summary>
	public class LMSCourseAuthor
	{
		// Objects and Variables
		List<string> lstCourseSystemFiles = new List<string>();
		
		/// <summary>
		/// CourseTitle fills the organization title, the lom title, the AICC Course_Title and the
		/// .des Title column; it stays "Organization" unless the caller sets it.
		/// </summary>
		public string	CourseTitle			= "Organization";
		/// <summary>
		/// An empty LessonTitle is filled by SetMainResourse from the main file's name, so set it
		/// before that call to keep a custom title.
		/// </summary>
		public string LessonTitle			= "";
			
		/// <summary>
		/// Description goes into the lom metadata, the body of the .crs [Course_Description]
		/// section and the .des Description column; text is written as given.
		/// </summary>
		public string Description			= "";
		/// <summary>
		/// Keywords appear only in the SCORM manifests, as a single lom:keyword string.
		/// </summary>
		public string Keywords				= "";
		/// <summary>
		/// Optional time limit. Null, empty, or a value that SCORMHelper.IsTimeZero reports as zero
		/// writes no limit in any format; otherwise SCORMHelper converts it to the form each
		/// standard needs.
		/// </summary>
		public string MaxTimeAllowed		= "";
	
		// For AICC
		public string	courseCreator		= "course creator";
		/// <summary>
		/// Used only for AICC: CreateCourse normalizes courseID and writes it as Course_ID, and
		/// courseCreator above goes to Course_Creator.
		/// </summary>
		public string	courseID			= "C001";

		// Course Type Variable
		private string courseType;

		// File Zip helper
		PFPFileZipper fileZipper			= new PFPFileZipper();

		// Mainresource target path
		private string mainResTargetPath;

		// Destination Path
		private string destinationPath;

		/// <summary>
		/// Registers the launch file and records its target path. Call it before CreateCourse,
		/// since CreateManifest and the AU writer call Replace on mainResTargetPath and throw if it
		/// is still null.
		/// </summary>
		public void SetMainResourse(string mainResFullPath, string targetPath)
		{
			if (LessonTitle == "")
			{
				// Example: "C:\\slides\\intro.swf" gives LessonTitle "intro".
				LessonTitle = Path.GetFileNameWithoutExtension(mainResFullPath);
			}
					
			// Add Main Resource
			fileZipper.AddFile(mainResFullPath, targetPath);
			// With no target path the launch path is just the file name, such as "intro.swf";
			// otherwise it is the target path unchanged, backslashes included, and the writers
			// later turn them into forward slashes.
			if (targetPath == null || targetPath == String.Empty)
			{
				mainResTargetPath = Path.GetFileName(mainResFullPath);
			}
			else
			{
				mainResTargetPath = targetPath;
			}
			
					
		}

		/// <summary>
		/// The file is zipped under the given target path and, unless that path equals a recorded
		/// support file, listed as a file of the SCO in the manifest.
		/// </summary>
		public void AddCourseResource(string resFullPath, string targetPath)
		{
			// add a resource
			fileZipper.AddFile(resFullPath, targetPath);
		}

		public void AddResourceFromFolderRecursive(string folderPath)
		{
			// Everything added here is zipped and listed in the manifest under whatever target
			// paths the zipper assigns to it.
			fileZipper.AddFromFolderRecursive(folderPath, false);
		}


		/// <summary>
		/// Set the SCORM Version of the course
		/// </summary>
		/// <param name="courseType">string, SCORM 1.2 or SCORM 2004 [ 2nd Edition ]</param>
		/// <returns>bool, true if the course type is supported otherwise returns false</returns>
		public bool SetCourseType(string courseType)
		{
			// Matching is exact and case sensitive, so "scorm 1.2", or "SCORM 2004" without the
			// edition tag, is refused. These five strings are the ones CreateManifest and
			// CreateCourse branch on, so a new type needs a branch in both.
			if (courseType == "SCORM 1.2" ||
				courseType == "SCORM 2004 [ 2nd Edition ]" ||
				courseType == "SCORM 2004 [ 3rd Edition ]" ||
				courseType == "SCORM 2004 [ 4th Edition ]" ||
				courseType == "AICC [ API Binding]")
			{
				// A refused value leaves any previously accepted type in place, so a later
				// CreateCourse still builds that type.
				this.courseType = courseType;
				return true;
			}
			else
				return false;
		}


		/// <summary>
		/// Set a destination folder where temporary files will be stroed
		/// </summary>
		/// <param name="destinationPath">string, destination path</param>
		public			void	SetDestinationPath(string destinationPath)
		{
			// A null argument throws at EndsWith below. If this method is never called
			// destinationPath stays null, and since concatenating null yields just the file name,
			// generated files land in the process's current directory.
			this.destinationPath = destinationPath;

			// Example: "C:\\temp" becomes "C:\\temp\\", so later concatenations such as
			// destinationPath + "imsmanifest.xml" form a path inside the folder; a path ending in
			// a forward slash still gets a backslash appended.
			if(!this.destinationPath.EndsWith("\\"))
				this.destinationPath += "\\";

		} 
		
		// Create the manifest files
		private void CreateManifest()
		{

			// Writes imsmanifest.xml into destinationPath for the SCORM types and does nothing for
			// AICC. Both branches write one organization with one item pointing to one resource.
			// The identifierref "Res_1" must match the resource identifier, and the default
			// "Org_default" must match the organization identifier. CreateCourse calls it after
			// every file, including APIWrapper.js, is in the zipper, because the file list is read
			// from the zipper at that moment.
			if (courseType == "SCORM 1.2")
			{


				// A null encoding makes XmlTextWriter use UTF-8; an existing manifest at this path
				// is overwritten.
				XmlTextWriter xmlTextWriter = new XmlTextWriter(destinationPath+"imsmanifest.xml", null);


				xmlTextWriter.WriteStartDocument();
				xmlTextWriter.WriteComment("Created by PowerFlashPoint");
				xmlTextWriter.WriteStartElement("manifest");
				xmlTextWriter.WriteAttributeString("version","1.1");
				xmlTextWriter.WriteAttributeString("identifier","manifest_1");
				// Namespace declarations are written as plain attributes, so the prefixes imsmd:,
				// adlcp: and lom: used in element names below depend on these exact declarations.
				xmlTextWriter.WriteAttributeString("xmlns","http://www.imsproject.org/xsd/imscp_rootv1p1p2"); 
				xmlTextWriter.WriteAttributeString("xmlns:imsmd","http://www.imsglobal.org/xsd/imsmd_rootv1p2p1"); 
				xmlTextWriter.WriteAttributeString("xmlns:xsi","http://www.w3.org/2001/XMLSchema-instance"); 
				xmlTextWriter.WriteAttributeString("xmlns:adlcp","http://www.adlnet.org/xsd/adlcp_rootv1p2"); 
				xmlTextWriter.WriteAttributeString("xsi:schemaLocation","http://www.imsproject.org/xsd/imscp_rootv1p1p2 imscp_rootv1p1p2.xsd http://www.imsglobal.org/xsd/imsmd_rootv1p2p1 imsmd_rootv1p2p1.xsd http://www.adlnet.org/xsd/adlcp_rootv1p2 adlcp_rootv1p2.xsd"); 
				// lom: is bound to the same namespace as imsmd:, so the lom: elements below belong
				// to the imsmd metadata schema.
				xmlTextWriter.WriteAttributeString("xmlns:lom","http://www.imsglobal.org/xsd/imsmd_rootv1p2p1");

				xmlTextWriter.WriteStartElement("metadata");
				xmlTextWriter.WriteElementString("schema","ADL SCORM");
				xmlTextWriter.WriteElementString("schemaversion","1.2");


				xmlTextWriter.WriteStartElement("lom:lom");

				// start general 
				xmlTextWriter.WriteStartElement("lom:general");
				// Title
				xmlTextWriter.WriteStartElement("lom:title");
				xmlTextWriter.WriteElementString("lom:langstring", this.CourseTitle);
				xmlTextWriter.WriteEndElement();					// </lom:title>
				//Description
				xmlTextWriter.WriteStartElement("lom:description");
				xmlTextWriter.WriteElementString("lom:langstring", this.Description);
				xmlTextWriter.WriteEndElement();					// </lom:description>
				// Keywords
				xmlTextWriter.WriteStartElement("lom:keyword");
				xmlTextWriter.WriteElementString("lom:langstring", this.Keywords);
				xmlTextWriter.WriteEndElement();					// </lom:keyword>
		
				xmlTextWriter.WriteEndElement();					// </lom:general>
				xmlTextWriter.WriteEndElement();					// </lom:lom>
				xmlTextWriter.WriteEndElement();					// </metadata>

				// Organisation 
				xmlTextWriter.WriteStartElement("organizations");
				xmlTextWriter.WriteAttributeString("default","Org_default");
				xmlTextWriter.WriteStartElement("organization");
				xmlTextWriter.WriteAttributeString("identifier","Org_default");
				xmlTextWriter.WriteAttributeString("structure","hierarchical");

				xmlTextWriter.WriteElementString("title",this.CourseTitle);
				xmlTextWriter.WriteStartElement("item");
				xmlTextWriter.WriteAttributeString("identifier","Item_1");
				xmlTextWriter.WriteAttributeString("identifierref","Res_1");

				xmlTextWriter.WriteElementString("title",this.LessonTitle);
				// Both tests are needed: an empty string is skipped before IsTimeZero sees it, and
				// a zero time writes nothing. So maxtimeallowed and timelimitaction appear
				// together or not at all.
				if (MaxTimeAllowed != null && MaxTimeAllowed != String.Empty)
				{
					if (SCORMHelper.IsTimeZero(MaxTimeAllowed) == false)
					{
						xmlTextWriter.WriteElementString("adlcp:maxtimeallowed",SCORMHelper.ConvertStringToCMITimeSpan(MaxTimeAllowed));
						xmlTextWriter.WriteElementString("adlcp:timelimitaction","continue,no message");
					}
				}
				xmlTextWriter.WriteEndElement();		// for item
				xmlTextWriter.WriteEndElement();		// for organization
				xmlTextWriter.WriteEndElement();		// for organizations

				// Resources
				xmlTextWriter.WriteStartElement("resources");


				xmlTextWriter.WriteStartElement("resource");
				// The launch href is the main resource's whole target path, with forward slashes,
				// so a target inside a folder, such as "pres\\a.swf", gives "pres/a.swf".
				xmlTextWriter.WriteAttributeString("href",this.mainResTargetPath.Replace('\\', '/'));
				xmlTextWriter.WriteAttributeString("identifier","Res_1");
				xmlTextWriter.WriteAttributeString("type","webcontent");
				xmlTextWriter.WriteAttributeString("adlcp:scormtype","sco");

				// Lists each file the zipper holds at this point, the main resource and
				// APIWrapper.js included, except those whose target path exactly equals an entry
				// of lstCourseSystemFiles, such as "ims_xml.xsd". The comparison uses the
				// backslash form, while href uses forward slashes. Example: if the zipper reports
				// "intro.swf", "adlcp_rootv1p2.xsd" and "APIWrapper.js", only "intro.swf" and
				// "APIWrapper.js" become file elements.
				int count = fileZipper.GetFileCount();
				string strTargetPath;
				for (int i=0; i<count; i++)
				{
					strTargetPath = fileZipper.GetTargetPath(i);
					if (lstCourseSystemFiles.Contains(strTargetPath) == false)
					{
						xmlTextWriter.WriteStartElement("file");
						xmlTextWriter.WriteAttributeString("href", strTargetPath.Replace('\\', '/'));
						xmlTextWriter.WriteEndElement();		// for file
					}
				}
		
				xmlTextWriter.WriteEndElement();		// for resource
				xmlTextWriter.WriteEndElement();		// for resources
				xmlTextWriter.WriteEndElement();		// for manifest

				xmlTextWriter.WriteEndDocument();

				// Closing flushes the document and releases the file, so the zipper can read it
				// and cleanup can delete it.
				xmlTextWriter.Close();

			}
			else if ((courseType == "SCORM 2004 [ 2nd Edition ]") ||
						(courseType == "SCORM 2004 [ 3rd Edition ]") ||
						(courseType == "SCORM 2004 [ 4th Edition ]"))
			{
				XmlTextWriter xmlTextWriter = new XmlTextWriter(destinationPath+"imsmanifest.xml", null);
				
				xmlTextWriter.WriteStartDocument();
				xmlTextWriter.WriteComment("Created by PowerFlashPoint");
				xmlTextWriter.WriteStartElement("manifest");
				xmlTextWriter.WriteAttributeString("version", "1.1");
				xmlTextWriter.WriteAttributeString("identifier", "manifest_1");

				// 2004 uses the imscp_v1p1 package namespace and adds sequencing and navigation
				// prefixes. Here lom: binds to the IEEE LOM namespace, which is why titles below
				// use lom:string where the 1.2 branch writes lom:langstring.
				xmlTextWriter.WriteAttributeString("xmlns", "http://www.imsglobal.org/xsd/imscp_v1p1");
				xmlTextWriter.WriteAttributeString("xmlns:adlcp", "http://www.adlnet.org/xsd/adlcp_v1p3");
				xmlTextWriter.WriteAttributeString("xmlns:adlseq", "http://www.adlnet.org/xsd/adlseq_v1p3");
				xmlTextWriter.WriteAttributeString("xmlns:adlnav", "http://www.adlnet.org/xsd/adlnav_v1p3");
				xmlTextWriter.WriteAttributeString("xmlns:imsss", "http://www.imsglobal.org/xsd/imsss");
				xmlTextWriter.WriteAttributeString("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
				xmlTextWriter.WriteAttributeString("xmlns:lom", "http://ltsc.ieee.org/xsd/LOM");
				xmlTextWriter.WriteAttributeString("xsi:schemaLocation", "http://www.imsglobal.org/xsd/imscp_v1p1 imscp_v1p1.xsd http://www.adlnet.org/xsd/adlcp_v1p3 adlcp_v1p3.xsd http://www.adlnet.org/xsd/adlseq_v1p3 adlseq_v1p3.xsd http://www.adlnet.org/xsd/adlnav_v1p3 adlnav_v1p3.xsd http://www.imsglobal.org/xsd/imsss imsss_v1p0.xsd http://ltsc.ieee.org/xsd/LOM lom.xsd");

				xmlTextWriter.WriteStartElement("metadata");
				xmlTextWriter.WriteElementString("schema", "ADL SCORM");
				// Example: 2nd Edition writes "CAM 1.3" and 3rd Edition writes "2004 3rd Edition".
				// Given the outer test, only the 4th Edition string reaches the last case.
				if (courseType == "SCORM 2004 [ 2nd Edition ]")
				{
					xmlTextWriter.WriteElementString("schemaversion", "CAM 1.3");
				}
				else if (courseType == "SCORM 2004 [ 3rd Edition ]")
				{
					xmlTextWriter.WriteElementString("schemaversion", "2004 3rd Edition");
				}
				else
				{
					xmlTextWriter.WriteElementString("schemaversion", "2004 4th Edition");
				}
																				

				xmlTextWriter.WriteStartElement("lom:lom");

				// start general 
				xmlTextWriter.WriteStartElement("lom:general");
				// Title
				xmlTextWriter.WriteStartElement("lom:title");
				xmlTextWriter.WriteElementString("lom:string", this.CourseTitle);
				xmlTextWriter.WriteEndElement();					// </lom:title>
				//Description
				xmlTextWriter.WriteStartElement("lom:description");
				xmlTextWriter.WriteElementString("lom:string", this.Description);
				xmlTextWriter.WriteEndElement();					// </lom:description>
				// Keywords
				xmlTextWriter.WriteStartElement("lom:keyword");
				xmlTextWriter.WriteElementString("lom:string", this.Keywords);
				xmlTextWriter.WriteEndElement();					// </lom:keyword>

				xmlTextWriter.WriteEndElement();					// </lom:general>
				xmlTextWriter.WriteEndElement();					// </lom:lom>
				xmlTextWriter.WriteEndElement();					// </metadata>

				// Organisation 
				xmlTextWriter.WriteStartElement("organizations");
				xmlTextWriter.WriteAttributeString("default", "Org_default");
				xmlTextWriter.WriteStartElement("organization");
				xmlTextWriter.WriteAttributeString("identifier", "Org_default");
				xmlTextWriter.WriteAttributeString("structure", "hierarchical");

				xmlTextWriter.WriteElementString("title", this.CourseTitle);
				xmlTextWriter.WriteStartElement("item");
				xmlTextWriter.WriteAttributeString("identifier", "Item_1");
				xmlTextWriter.WriteAttributeString("identifierref", "Res_1");

				xmlTextWriter.WriteElementString("title", this.LessonTitle);
				// Sequencing specific elements
				// As in SCORM 1.2, a max time that evaluates to zero means no limit.
				if (MaxTimeAllowed != null && MaxTimeAllowed != String.Empty && SCORMHelper.IsTimeZero(MaxTimeAllowed) == false)
				{
					// The limit becomes attemptAbsoluteDurationLimit, converted by
					// ConvertStringTo_timeInterval rather than the 1.2 CMI timespan. The element
					// order inside item is title, then adlcp:timeLimitAction, then
					// imsss:sequencing, and the names here are camel case where the 1.2 branch
					// writes lowercase ones.
					xmlTextWriter.WriteElementString("adlcp:timeLimitAction", "continue,no message");

					xmlTextWriter.WriteStartElement("imsss:sequencing");
					xmlTextWriter.WriteStartElement("imsss:limitConditions");
					xmlTextWriter.WriteAttributeString("attemptAbsoluteDurationLimit", SCORMHelper.ConvertStringTo_timeInterval(this.MaxTimeAllowed));
					xmlTextWriter.WriteEndElement();							// imsss:limitConditions
					xmlTextWriter.WriteEndElement();							// imsss:sequencing
				}

				xmlTextWriter.WriteEndElement();		// for item
				xmlTextWriter.WriteEndElement();		// for organization
				xmlTextWriter.WriteEndElement();		// for organizations

				// Resources
				xmlTextWriter.WriteStartElement("resources");


				xmlTextWriter.WriteStartElement("resource");
				// Same as SCORM 1.2: the launch href is the main resource's whole target path.
				xmlTextWriter.WriteAttributeString("href", this.mainResTargetPath.Replace('\\', '/'));
				xmlTextWriter.WriteAttributeString("identifier", "Res_1");
				xmlTextWriter.WriteAttributeString("type", "webcontent");
				xmlTextWriter.WriteAttributeString("adlcp:scormType", "sco");

				// Same exclusion rule as the 1.2 branch; here the schemas in subfolders are
				// skipped through their backslash target paths such as "common\\dataTypes.xsd".
				int count = fileZipper.GetFileCount();
				string strTargetPath;
				for (int i=0; i<count; i++)
				{
					strTargetPath = fileZipper.GetTargetPath(i);
					if (lstCourseSystemFiles.Contains(strTargetPath) == false)
					{
						xmlTextWriter.WriteStartElement("file");
						xmlTextWriter.WriteAttributeString("href", strTargetPath.Replace('\\', '/'));
						xmlTextWriter.WriteEndElement();		// for file
					}
				}


				xmlTextWriter.WriteEndElement();		// for resource
				xmlTextWriter.WriteEndElement();		// for resources
				xmlTextWriter.WriteEndElement();		// for manifest

				xmlTextWriter.WriteEndDocument();

				xmlTextWriter.Close();
			}

		}

		/// <summary>
		/// After setting main resource and course resources, create the course
		/// </summary>
		/// <param name="courseFullPath">string, Path and name of the course with extension .zip</param>
		/// <returns>bool, true is course created otherwise false</returns>
		public bool CreateCourse(string courseFullPath)
		{
			// Expects SetCourseType, SetDestinationPath and SetMainResourse to have been called.
			// It returns false only when no supported type is set; file, resource or zip failures
			// surface as exceptions instead. Each branch extracts the support files and records
			// their names, writes the manifest or AICC files, adds them to the zipper, zips to
			// courseFullPath and deletes the recorded files from destinationPath.
			if (this.courseType == "SCORM 1.2")
			{
				// Each support file is extracted to destinationPath and its name recorded, so the
				// manifest skips it and cleanup deletes it. It is then added with an empty target
				// path, and the manifest's comparison relies on the zipper reporting the bare file
				// name for it.
				CreateFileFromResource("ZendaVik.PowerFlashPoint.LmsSupport.SCORM1.2", "adlcp_rootv1p2.xsd", destinationPath+"adlcp_rootv1p2.xsd");
				lstCourseSystemFiles.Add("adlcp_rootv1p2.xsd");
				fileZipper.AddFile(destinationPath+"adlcp_rootv1p2.xsd", "");

				// APIWrapper.js is zipped but not recorded, so the manifest lists it as one of the
				// SCO's files.
				CreateFileFromResource("ZendaVik.PowerFlashPoint.LmsSupport.SCORM1.2", "APIWrapper.js", destinationPath+"APIWrapper.js");
				fileZipper.AddFile(destinationPath+"APIWrapper.js", "");

				CreateFileFromResource("ZendaVik.PowerFlashPoint.LmsSupport.SCORM1.2", "ims_xml.xsd", destinationPath+"ims_xml.xsd");
				lstCourseSystemFiles.Add("ims_xml.xsd");
				fileZipper.AddFile(destinationPath+"ims_xml.xsd", "");

				CreateFileFromResource("ZendaVik.PowerFlashPoint.LmsSupport.SCORM1.2", "imscp_rootv1p1p2.xsd", destinationPath+"imscp_rootv1p1p2.xsd");
				lstCourseSystemFiles.Add("imscp_rootv1p1p2.xsd");
				fileZipper.AddFile(destinationPath+"imscp_rootv1p1p2.xsd", "");

				CreateFileFromResource("ZendaVik.PowerFlashPoint.LmsSupport.SCORM1.2", "imsmd_rootv1p2p1.xsd", destinationPath+"imsmd_rootv1p2p1.xsd");
				lstCourseSystemFiles.Add("imsmd_rootv1p2p1.xsd");
				fileZipper.AddFile(destinationPath+"imsmd_rootv1p2p1.xsd", "");

				// Written only now, so its file list covers the five support files, the wrapper
				// and every caller resource.
				this.CreateManifest();
				// The manifest itself is listed only after CreateManifest has run, so it never
				// appears in its own file list. It is still deleted by the cleanup loop.
				lstCourseSystemFiles.Add("imsmanifest.xml");
				fileZipper.AddFile(destinationPath+"imsmanifest.xml", "");

				// zip the required files
				fileZipper.ZipFiles(courseFullPath,"");

				// Clear the temporary files
				for (int i=lstCourseSystemFiles.Count - 1; i >= 0; i--)
				{
					// Generated files, the manifest included, are needed only until ZipFiles has
					// read them; every recorded entry is deleted as destinationPath plus its
					// target path.
					File.Delete(destinationPath+lstCourseSystemFiles[i]);
				}

				// Delete the APIWrapper file as it is not in the system files list.
				File.Delete(destinationPath+"APIWrapper.js");

				return true;
			}
			else if ((courseType == "SCORM 2004 [ 2nd Edition ]") || (courseType == "SCORM 2004 [ 3rd Edition ]") || (courseType == "SCORM 2004 [ 4th Edition ]"))
			{
				// Same pattern as SCORM 1.2, with the SCORM2004 resource set. The top-level names
				// match the schemaLocation list CreateManifest writes: imscp_v1p1.xsd,
				// adlcp_v1p3.xsd, adlseq_v1p3.xsd, adlnav_v1p3.xsd, imsss_v1p0.xsd and lom.xsd.
				CreateFileFromResource("ZendaVik.PowerFlashPoint.LmsSupport.SCORM2004", "adlcp_v1p3.xsd", destinationPath + "adlcp_v1p3.xsd");
				lstCourseSystemFiles.Add("adlcp_v1p3.xsd");
				fileZipper.AddFile(destinationPath + "adlcp_v1p3.xsd", "");

				CreateFileFromResource("ZendaVik.PowerFlashPoint.LmsSupport.SCORM2004", "adlnav_v1p3.xsd", destinationPath + "adlnav_v1p3.xsd");
				lstCourseSystemFiles.Add("adlnav_v1p3.xsd");
				fileZipper.AddFile(destinationPath + "adlnav_v1p3.xsd", "");

				CreateFileFromResource("ZendaVik.PowerFlashPoint.LmsSupport.SCORM2004", "adlseq_v1p3.xsd", destinationPath + "adlseq_v1p3.xsd");
				lstCourseSystemFiles.Add("adlseq_v1p3.xsd");
				fileZipper.AddFile(destinationPath + "adlseq_v1p3.xsd", "");

				CreateFileFromResource("ZendaVik.PowerFlashPoint.LmsSupport.SCORM2004", "datatypes.dtd", destinationPath + "datatypes.dtd");
				lstCourseSystemFiles.Add("datatypes.dtd");
				fileZipper.AddFile(destinationPath + "datatypes.dtd", "");

				CreateFileFromResource("ZendaVik.PowerFlashPoint.LmsSupport.SCORM2004", "ims_xml.xsd", destinationPath + "ims_xml.xsd");
				lstCourseSystemFiles.Add("ims_xml.xsd");
				fileZipper.AddFile(destinationPath + "ims_xml.xsd", "");

				CreateFileFromResource("ZendaVik.PowerFlashPoint.LmsSupport.SCORM2004", "imscp_v1p1.xsd", destinationPath + "imscp_v1p1.xsd");
				lstCourseSystemFiles.Add("imscp_v1p1.xsd");
				fileZipper.AddFile(destinationPath + "imscp_v1p1.xsd", "");

				CreateFileFromResource("ZendaVik.PowerFlashPoint.LmsSupport.SCORM2004", "imsss_v1p0.xsd", destinationPath + "imsss_v1p0.xsd");
				lstCourseSystemFiles.Add("imsss_v1p0.xsd");
				fileZipper.AddFile(destinationPath + "imsss_v1p0.xsd", "");

				CreateFileFromResource("ZendaVik.PowerFlashPoint.LmsSupport.SCORM2004", "imsss_v1p0auxresource.xsd", destinationPath + "imsss_v1p0auxresource.xsd");
				lstCourseSystemFiles.Add("imsss_v1p0auxresource.xsd");
				fileZipper.AddFile(destinationPath + "imsss_v1p0auxresource.xsd", "");

				CreateFileFromResource("ZendaVik.PowerFlashPoint.LmsSupport.SCORM2004", "imsss_v1p0control.xsd", destinationPath + "imsss_v1p0control.xsd");
				lstCourseSystemFiles.Add("imsss_v1p0control.xsd");
				fileZipper.AddFile(destinationPath + "imsss_v1p0control.xsd", "");

				CreateFileFromResource("ZendaVik.PowerFlashPoint.LmsSupport.SCORM2004", "imsss_v1p0delivery.xsd", destinationPath + "imsss_v1p0delivery.xsd");
				lstCourseSystemFiles.Add("imsss_v1p0delivery.xsd");
				fileZipper.AddFile(destinationPath + "imsss_v1p0delivery.xsd", "");

				CreateFileFromResource("ZendaVik.PowerFlashPoint.LmsSupport.SCORM2004", "imsss_v1p0limit.xsd", destinationPath + "imsss_v1p0limit.xsd");
				lstCourseSystemFiles.Add("imsss_v1p0limit.xsd");
				fileZipper.AddFile(destinationPath + "imsss_v1p0limit.xsd", "");

				CreateFileFromResource("ZendaVik.PowerFlashPoint.LmsSupport.SCORM2004", "imsss_v1p0objective.xsd", destinationPath + "imsss_v1p0objective.xsd");
				lstCourseSystemFiles.Add("imsss_v1p0objective.xsd");
				fileZipper.AddFile(destinationPath + "imsss_v1p0objective.xsd", "");

				CreateFileFromResource("ZendaVik.PowerFlashPoint.LmsSupport.SCORM2004", "imsss_v1p0random.xsd", destinationPath + "imsss_v1p0random.xsd");
				lstCourseSystemFiles.Add("imsss_v1p0random.xsd");
				fileZipper.AddFile(destinationPath + "imsss_v1p0random.xsd", "");

				CreateFileFromResource("ZendaVik.PowerFlashPoint.LmsSupport.SCORM2004", "imsss_v1p0rollup.xsd", destinationPath + "imsss_v1p0rollup.xsd");
				lstCourseSystemFiles.Add("imsss_v1p0rollup.xsd");
				fileZipper.AddFile(destinationPath + "imsss_v1p0rollup.xsd", "");

				CreateFileFromResource("ZendaVik.PowerFlashPoint.LmsSupport.SCORM2004", "imsss_v1p0seqrule.xsd", destinationPath + "imsss_v1p0seqrule.xsd");
				lstCourseSystemFiles.Add("imsss_v1p0seqrule.xsd");
				fileZipper.AddFile(destinationPath + "imsss_v1p0seqrule.xsd", "");

				CreateFileFromResource("ZendaVik.PowerFlashPoint.LmsSupport.SCORM2004", "imsss_v1p0util.xsd", destinationPath + "imsss_v1p0util.xsd");
				lstCourseSystemFiles.Add("imsss_v1p0util.xsd");
				fileZipper.AddFile(destinationPath + "imsss_v1p0util.xsd", "");

				CreateFileFromResource("ZendaVik.PowerFlashPoint.LmsSupport.SCORM2004", "imsssp_v1p0.xsd", destinationPath + "imsssp_v1p0.xsd");
				lstCourseSystemFiles.Add("imsssp_v1p0.xsd");
				fileZipper.AddFile(destinationPath + "imsssp_v1p0.xsd", "");

				CreateFileFromResource("ZendaVik.PowerFlashPoint.LmsSupport.SCORM2004", "lom.xsd", destinationPath + "lom.xsd");
				lstCourseSystemFiles.Add("lom.xsd");
				fileZipper.AddFile(destinationPath + "lom.xsd", "");

				CreateFileFromResource("ZendaVik.PowerFlashPoint.LmsSupport.SCORM2004", "xml.xsd", destinationPath + "xml.xsd");
				lstCourseSystemFiles.Add("xml.xsd");
				fileZipper.AddFile(destinationPath + "xml.xsd", "");

				CreateFileFromResource("ZendaVik.PowerFlashPoint.LmsSupport.SCORM2004", "XMLSchema.dtd", destinationPath + "XMLSchema.dtd");
				lstCourseSystemFiles.Add("XMLSchema.dtd");
				fileZipper.AddFile(destinationPath + "XMLSchema.dtd", "");

				CreateFileFromResource("ZendaVik.PowerFlashPoint.LmsSupport.SCORM2004", "APIWrapper.js", destinationPath + "APIWrapper.js");
				fileZipper.AddFile(destinationPath + "APIWrapper.js", "");

				// some folder creation

				Directory.CreateDirectory(destinationPath + "common");
				// Subfolder schemas are stored in the resource set with a one-letter prefix (c_,
				// e_, u_, v_) and extracted under their plain names into the matching folder; for
				// example, "c_dataTypes.xsd" becomes "common\\dataTypes.xsd". The folder must
				// exist before File.Create runs. The explicit target path keeps the folder inside
				// the zip and is the same string recorded for exclusion and cleanup.
				CreateFileFromResource("ZendaVik.PowerFlashPoint.LmsSupport.SCORM2004", "c_anyElement.xsd", destinationPath + "common\\anyElement.xsd");
				lstCourseSystemFiles.Add("common\\anyElement.xsd");
				fileZipper.AddFile(destinationPath + "common\\anyElement.xsd", "common\\anyElement.xsd");

				CreateFileFromResource("ZendaVik.PowerFlashPoint.LmsSupport.SCORM2004", "c_dataTypes.xsd", destinationPath + "common\\dataTypes.xsd");
				lstCourseSystemFiles.Add("common\\dataTypes.xsd");
				fileZipper.AddFile(destinationPath + "common\\dataTypes.xsd", "common\\dataTypes.xsd");

				CreateFileFromResource("ZendaVik.PowerFlashPoint.LmsSupport.SCORM2004", "c_elementNames.xsd", destinationPath + "common\\elementNames.xsd");
				lstCourseSystemFiles.Add("common\\elementNames.xsd");
				fileZipper.AddFile(destinationPath + "common\\elementNames.xsd", "common\\elementNames.xsd");

				CreateFileFromResource("ZendaVik.PowerFlashPoint.LmsSupport.SCORM2004", "c_elementTypes.xsd", destinationPath + "common\\elementTypes.xsd");
				lstCourseSystemFiles.Add("common\\elementTypes.xsd");
				fileZipper.AddFile(destinationPath + "common\\elementTypes.xsd", "common\\elementTypes.xsd");

				CreateFileFromResource("ZendaVik.PowerFlashPoint.LmsSupport.SCORM2004", "c_rootElement.xsd", destinationPath + "common\\rootElement.xsd");
				lstCourseSystemFiles.Add("common\\rootElement.xsd");
				fileZipper.AddFile(destinationPath + "common\\rootElement.xsd", "common\\rootElement.xsd");

				CreateFileFromResource("ZendaVik.PowerFlashPoint.LmsSupport.SCORM2004", "c_vocabTypes.xsd", destinationPath + "common\\vocabTypes.xsd");
				lstCourseSystemFiles.Add("common\\vocabTypes.xsd");
				fileZipper.AddFile(destinationPath + "common\\vocabTypes.xsd", "common\\vocabTypes.xsd");

				CreateFileFromResource("ZendaVik.PowerFlashPoint.LmsSupport.SCORM2004", "c_vocabValues.xsd", destinationPath + "common\\vocabValues.xsd");
				lstCourseSystemFiles.Add("common\\vocabValues.xsd");
				fileZipper.AddFile(destinationPath + "common\\vocabValues.xsd", "common\\vocabValues.xsd");

				Directory.CreateDirectory(destinationPath + "extend");
				CreateFileFromResource("ZendaVik.PowerFlashPoint.LmsSupport.SCORM2004", "e_custom.xsd", destinationPath + "extend\\custom.xsd");
				lstCourseSystemFiles.Add("extend\\custom.xsd");
				fileZipper.AddFile(destinationPath + "extend\\custom.xsd", "extend\\custom.xsd");

				CreateFileFromResource("ZendaVik.PowerFlashPoint.LmsSupport.SCORM2004", "e_strict.xsd", destinationPath + "extend\\strict.xsd");
				lstCourseSystemFiles.Add("extend\\strict.xsd");
				fileZipper.AddFile(destinationPath + "extend\\strict.xsd", "extend\\strict.xsd");

				Directory.CreateDirectory(destinationPath + "unique");
				CreateFileFromResource("ZendaVik.PowerFlashPoint.LmsSupport.SCORM2004", "u_loose.xsd", destinationPath + "unique\\loose.xsd");
				lstCourseSystemFiles.Add("unique\\loose.xsd");
				fileZipper.AddFile(destinationPath + "unique\\loose.xsd", "unique\\loose.xsd");

				CreateFileFromResource("ZendaVik.PowerFlashPoint.LmsSupport.SCORM2004", "u_strict.xsd", destinationPath + "unique\\strict.xsd");
				lstCourseSystemFiles.Add("unique\\strict.xsd");
				fileZipper.AddFile(destinationPath + "unique\\strict.xsd", "unique\\strict.xsd");

				Directory.CreateDirectory(destinationPath + "vocab");
				CreateFileFromResource("ZendaVik.PowerFlashPoint.LmsSupport.SCORM2004", "v_custom.xsd", destinationPath + "vocab\\custom.xsd");
				lstCourseSystemFiles.Add("vocab\\custom.xsd");
				fileZipper.AddFile(destinationPath + "vocab\\custom.xsd", "vocab\\custom.xsd");

				CreateFileFromResource("ZendaVik.PowerFlashPoint.LmsSupport.SCORM2004", "v_loose.xsd", destinationPath + "vocab\\loose.xsd");
				lstCourseSystemFiles.Add("vocab\\loose.xsd");
				fileZipper.AddFile(destinationPath + "vocab\\loose.xsd", "vocab\\loose.xsd");

				CreateFileFromResource("ZendaVik.PowerFlashPoint.LmsSupport.SCORM2004", "v_strict.xsd", destinationPath + "vocab\\strict.xsd");
				lstCourseSystemFiles.Add("vocab\\strict.xsd");
				fileZipper.AddFile(destinationPath + "vocab\\strict.xsd", "vocab\\strict.xsd");

				// Written after all support files and the wrapper are in the zipper, so its file
				// list sees them.
				CreateManifest();
				lstCourseSystemFiles.Add("imsmanifest.xml");
				fileZipper.AddFile(destinationPath + "imsmanifest.xml", "");

				// zip the required files


				fileZipper.ZipFiles(courseFullPath, "");

				// Clear the temporary files
				for (int i = lstCourseSystemFiles.Count - 1; i >= 0; i--)
				{
					// Removes the extracted schemas, subfolder ones included, but leaves the
					// folders for the calls below.
					File.Delete(destinationPath + lstCourseSystemFiles[i]);
				}

				// Delete the APIWrapper file as it is not in the system files list.
				File.Delete(destinationPath + "APIWrapper.js");
				// delete folders if they are empty
				DeleteDirectoryIfEmpty(destinationPath + "common");
				// A folder is removed only when cleanup emptied it; if it still holds other files,
				// the failed delete is ignored and the folder stays.
				DeleteDirectoryIfEmpty(destinationPath + "extend");
				DeleteDirectoryIfEmpty(destinationPath + "unique");
				DeleteDirectoryIfEmpty(destinationPath + "vocab");
				
				return true;
			}
			else if (courseType == "AICC [ API Binding]")
			{
				// make ID suitable
				courseID = courseID.Trim();
				// Example: "  Intro 101 " trims to "Intro 101" and becomes "Intro-101". A blank ID
				// such as "   " becomes empty and falls back to "C001". The result stays in the
				// field and is written to the .crs file.
				courseID = courseID.Replace(' ', '-');
				if ((courseID == null) || (courseID == String.Empty))
				{
					courseID = "C001";
				}

				// lets first create crs file
				string crsFileName = Path.GetFileNameWithoutExtension(courseFullPath);
				// The four AICC files share a base name from the zip name with spaces turned into
				// underscores; for example, "C:\\out\\My Course.zip" gives My_Course.crs, .au,
				// .des and .cst in destinationPath.
				crsFileName = crsFileName.Replace(' ', '_');
				// Each writer creates its file before it is added to the zipper; the writers read
				// only fields and mainResTargetPath, so their order does not change the content.
				CreateAICCDescriptionFile(crsFileName);
				fileZipper.AddFile(destinationPath + crsFileName + ".crs", "");
				lstCourseSystemFiles.Add(crsFileName + ".crs");

				// lets make AU file
				CreateAICCAssignableUnitFile(crsFileName);
				fileZipper.AddFile(destinationPath + crsFileName + ".au", "");
				lstCourseSystemFiles.Add(crsFileName + ".au");

				// lets make .des file
				CreateAICCDescriptorFile(crsFileName);
				fileZipper.AddFile(destinationPath + crsFileName + ".des", "");
				lstCourseSystemFiles.Add(crsFileName + ".des");

				// lets make .cst file
				CreateAICCCourseStructureFile(crsFileName);
				fileZipper.AddFile(destinationPath + crsFileName + ".cst", "");
				lstCourseSystemFiles.Add(crsFileName + ".cst");

				// Add API wrapper for aicc
				CreateFileFromResource("ZendaVik.PowerFlashPoint.LmsSupport.SCORM1.2", "APIWrapper.js", destinationPath+"APIWrapper.js");
				// Unlike the SCORM branches, the wrapper is recorded here, so the cleanup loop
				// deletes it; there is no manifest for the list to affect. It comes from the
				// SCORM1.2 resource set.
				lstCourseSystemFiles.Add("APIWrapper.js");
				fileZipper.AddFile(destinationPath+"APIWrapper.js", "");

				// zip the required files
				fileZipper.ZipFiles(courseFullPath, "");

				// Clear the temporary files
				for (int i = lstCourseSystemFiles.Count - 1; i >= 0; i--)
				{
					File.Delete(destinationPath + lstCourseSystemFiles[i]);
				}

				return true;
			}
			else
			{
				// Reached when no type was set, or only unsupported strings were offered; nothing
				// is written or zipped.
				return false;
			}
		}

		/// <summary>
		/// create CRS file
		/// </summary>
		/// <param name="fileName"></param>
		void CreateAICCDescriptionFile(string fileName)
		{
			// The .crs file uses INI-style sections and is overwritten if it exists. Level=1,
			// Total_Aus=1 and Total_Blocks=0 describe the single AU with no blocks that the .au
			// and .cst files define. Max_Fields_CST=2 matches the two cst columns, Block and
			// Member, so changing the unit count means updating all four files together.
			StreamWriter strmWr = File.CreateText(destinationPath + fileName + ".crs");
			strmWr.WriteLine("[Course]");
			strmWr.WriteLine("Course_Creator=" + courseCreator);
			strmWr.WriteLine("Course_ID=" + courseID);
			strmWr.WriteLine("Course_System=PowerFlashPoint");
			strmWr.WriteLine("Course_Title=" + this.CourseTitle);
			strmWr.WriteLine("Level=1");
			strmWr.WriteLine("Max_Fields_CST=2");
			strmWr.WriteLine("Total_Aus=1");
			strmWr.WriteLine("Total_Blocks=0");
			strmWr.WriteLine("Version=3.0");
			strmWr.WriteLine("[Course_Behavior]");
			strmWr.WriteLine("Max_Normal=99");
			strmWr.WriteLine("[Course_Description]");
			// Written raw as the section body, so a multi-line description spans several lines
			// there.
			strmWr.WriteLine(this.Description);
			strmWr.Close();
		}

		/// <summary>
		/// Create CST file
		/// </summary>
		/// <param name="fileName"></param>
		void CreateAICCCourseStructureFile(string fileName)
		{
			// The single data row puts AU "A001" under block "Root"; A001 is the System_ID used in
			// the .au and .des files too.
			StreamWriter strmWr = File.CreateText(destinationPath + fileName + ".cst");
			strmWr.WriteLine("\"Block\",\"Member\"");
			strmWr.WriteLine("\"Root\",\"A001\"");
			strmWr.Close();
		}

		/// <summary>
		/// create AU file
		/// </summary>
		/// <param name="fileName"></param>
		void CreateAICCAssignableUnitFile(string fileName)
		{
			StreamWriter strmWr = File.CreateText(destinationPath + fileName + ".au");
			string strHeaderText = "\"System_ID\",\"Type\",\"Command_Line\",\"File_Name\"";
			// File_Name holds the launch path with forward slashes, like the SCORM href;
			// Command_Line is left empty.
			string strContentText = "\"A001\",\"Presentation\",\"\",\"" + this.mainResTargetPath.Replace('\\', '/') + "\"";

			// Header and data rows are built in step, so each column name added to strHeaderText
			// needs a value added to strContentText at the same point. Without a limit there are
			// eight columns: System_ID, Type, Command_Line, File_Name, System_Vendor, Core_Vendor,
			// Web_Launch and AU_Password. With a limit, Max_Time_Allowed and Time_Limit_Action
			// follow File_Name, for ten.
			if (MaxTimeAllowed != null && MaxTimeAllowed != String.Empty)
			{
				if (SCORMHelper.IsTimeZero(MaxTimeAllowed) == false)
				{
					strHeaderText += ",\"Max_Time_Allowed\",\"Time_Limit_Action\"";
					strContentText += ",\"" + SCORMHelper.ConvertStringToCMITimeSpan(MaxTimeAllowed) + "\"";
					// The action text contains a comma, but it is quoted, so it stays one CSV
					// field.
					strContentText += ",\"" + "continue,no message" + "\"";
				}
			}

			strHeaderText += ",\"System_Vendor\",\"Core_Vendor\",\"Web_Launch\",\"AU_Password\"";
			strContentText += ",\"PowerFlashPoint\",\"\",\"\",\"\"";

			strmWr.WriteLine(strHeaderText);
			strmWr.WriteLine(strContentText);
			strmWr.Close();
		}

		/// <summary>
		/// create des file
		/// </summary>
		/// <param name="fileName"></param>
		void CreateAICCDescriptorFile(string fileName)
		{
			// The data row is written with Write rather than WriteLine, so the file ends right
			// after the quoted Description; Title and Description are placed inside quotes as
			// given.
			StreamWriter strmWr = File.CreateText(destinationPath + fileName + ".des");
			strmWr.WriteLine("\"System_ID\",\"Developer_ID\",\"Title\",\"Description\"");
			// System_ID matches the AU in the .au and .cst files; Developer_ID is a fixed string.
			strmWr.Write("\"A001\",\"A001_000_PFP_001\"");
			strmWr.Write(",\"" + this.CourseTitle + "\"");
			strmWr.Write(",\"" + this.Description + "\"");
			strmWr.Close();
		}

		/// <summary>
		/// Copies one embedded resource, found by name in the given resource set of the executing
		/// assembly, to outputFilePath, replacing any existing file. The resource must be stored as
		/// a byte array: GetObject returns null for an unknown name and BinaryWriter.Write then
		/// throws, and a value of another type fails the cast.
		/// </summary>
		void CreateFileFromResource(string resourceSetName, string resourceName, string outputFilePath)
		{
			// From Assembly
			Assembly assembly = Assembly.GetExecutingAssembly();
			// resourceSetName is the base name of an embedded .resources set in this assembly, so
			// each standard reads its schema files from its own set.
			ResourceManager rm = new ResourceManager(resourceSetName, assembly);

			//from rsources
			byte[] resourceBytes = (byte[]) rm.GetObject(resourceName);

			// this is stream storing the resource data to file
			Stream outputStream = File.Create(outputFilePath);
			// Closing the BinaryWriter also closes outputStream, which releases the file before
			// the zipper reads it and cleanup deletes it.
			BinaryWriter outputWriter = new BinaryWriter(outputStream);
			outputWriter.Write(resourceBytes);
			outputWriter.Close();
		}

		/// <summary>
		/// Directory.Delete without the recursive flag throws for a folder that still has content
		/// and for one that does not exist. Both cases are swallowed, so this method does not
		/// throw, and a folder is removed only when it is empty.
		/// </summary>
		private void DeleteDirectoryIfEmpty(string sPath)
		{
			try
			{
				Directory.Delete(sPath);                    // An exception is thrown if the directory is not empty
			}
			catch
			{                                           // Just ignore all exceptions
			}	
		}
	}
}
