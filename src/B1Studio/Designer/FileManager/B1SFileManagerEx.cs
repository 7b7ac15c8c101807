/*
 * Keeps a package of projects and their files as one XML document in memory, loaded from and saved
 * to the path in B1sPackageName. Initialize must run after the path is set: it parses the file or
 * builds an empty document with a root projects element, and the other methods work through that
 * root. Projects are project elements under the root and files are file elements under a project,
 * each found by its name attribute; a file's text lives in the desc attribute of a child element.
 * Lookups and changes report a missing package or name by returning false or null rather than
 * throwing. Only CreateNewProject writes to disk by itself; other changes stay in memory until
 * SaveAllFiles or Duplicate writes the whole document.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using System.IO;

namespace B1Studio.Designer.FileManager
{
    internal class B1SFileManagerEx
    {
        /// <summary>
        /// Full path of the package file. The constructor sets it to an empty string, so Initialize
        /// and SaveAllFiles return false until a caller assigns a path.
        /// </summary>
        private String m_b1sPackageName;
        /// <summary>
        /// Read and written only through RebuildOnInitializeFailed; Initialize consults it when the
        /// package file's content cannot be used.
        /// </summary>
        private bool m_cleanupOnInitializeFailed;

        // Xml Document represents b1s packages.
        private XmlDocument m_b1sDoc;

        // selectSingleMethod select node by XPath.
        // projects is the root node of the b1s xml.
        private XmlElement m_projectsHP;

        public B1SFileManagerEx()
        {
            B1sPackageName = String.Empty;
        }

        public string B1sPackageName
        {
            get { return m_b1sPackageName; }
            set { m_b1sPackageName = value; }
        }

        /// <summary>
        /// Defaults to false. When true, a package file whose text throws while parsing is replaced
        /// in memory by a new empty package. When false, Initialize returns false with no projects
        /// root, so later lookups fail; the file on disk is untouched until a save.
        /// </summary>
        public bool RebuildOnInitializeFailed
        {
            get
            {
                return m_cleanupOnInitializeFailed;
            }

            set
            {
                m_cleanupOnInitializeFailed = value;
            }
        }

        /// <summary>
        /// This method opens B1s file and loads it to memory
        /// </summary>
        /// <returns>true/false</returns>
        public bool Initialize()
        {
            // A null or empty path fails before anything is reset, so a previously loaded document
            // stays in place.
            if (B1sPackageName == null || B1sPackageName == String.Empty)
            {
                return false;
            }

            // A fresh document and no root on every call, so content from an earlier Initialize
            // is dropped even when this call fails.
            m_b1sDoc = new XmlDocument();
            m_projectsHP = null;
            // A missing file is not an error: control skips to the end and a new empty package is
            // built in memory, without creating the file on disk.
            if (File.Exists(B1sPackageName))
            {
                string b1sContent = File.ReadAllText(B1sPackageName);
                // An empty file returns false without building a package. The document stays
                // empty with no root, and lookups and changes then return false.
                if (b1sContent == String.Empty)
                {
                    return false;
                }

                try
                {
                    m_b1sDoc.LoadXml(b1sContent);
                    // SelectSingleNode on the document matches only a root element named projects;
                    // a document whose root has another name leaves this null.
                    m_projectsHP = m_b1sDoc.SelectSingleNode("projects") as XmlElement;
                    if (m_projectsHP != null)
                    {
                        return true;
                    }
                    if (m_cleanupOnInitializeFailed)
                    {
                        return false;
                    }
                }
                catch (System.Exception)
                {
                    // On a parse exception with RebuildOnInitializeFailed set, control falls
                    // through to the rebuild below and the unreadable content is dropped in
                    // memory.
                    if (!m_cleanupOnInitializeFailed)
                    {
                        return false;
                    }
                }
            }

            // when b1s does not exist or initialize failed, a new empty package is built.
            m_b1sDoc = new XmlDocument();
            // Builds the same shape Initialize accepts: a declaration followed by a single root
            // projects element to which projects are appended.
            XmlDeclaration xmlDecl = m_b1sDoc.CreateXmlDeclaration("1.0", "utf-16", "yes");
            m_b1sDoc.AppendChild(xmlDecl);
            m_projectsHP = m_b1sDoc.CreateElement("projects");
            m_b1sDoc.AppendChild(m_projectsHP);
            return true;
        }


        /// <summary>
        /// Lists every project under the root in document order. A project lacking a name or a type
        /// attribute is skipped, so index i of both lists describes the same project; three
        /// projects where the second has no type yield two entries in each list. Returns true with
        /// empty lists when there are none.
        /// </summary>
        public bool GetProjectList(out List<string> projNameList, out List<string> projTypeList)
        {
            projNameList = new List<string>();
            projTypeList = new List<string>();

            if (m_b1sDoc == null)
            {
                return false;
            }

            string projectsXPath = @"projects/project";
            XmlNodeList projNodeList = m_b1sDoc.SelectNodes(projectsXPath);
            foreach (XmlNode projNode in projNodeList)
            {
                XmlNode projNameAttr = projNode.Attributes.GetNamedItem("name");
                XmlNode projTypeAttr = projNode.Attributes.GetNamedItem("type");
                if (projNameAttr != null && projTypeAttr != null)
                {
                    string projName = projNameAttr.Value;
                    string projType = projTypeAttr.Value;
                    projNameList.Add(projName);
                    projTypeList.Add(projType);
                }
            }

            return true;
        }

        /// <summary>
        /// Returns false for an unloaded package or an empty project name, but true with empty
        /// lists when no project has that name, so the result alone does not tell a missing project
        /// from an empty one. Files missing name or type are skipped to keep both lists aligned by
        /// index.
        /// </summary>
        public bool GetFileList(string projName, out List<string> fileNameList, out List<string> fileTypeList)
        {
            fileNameList = new List<string>();
            fileTypeList = new List<string>();

            if (m_b1sDoc == null || m_projectsHP == null)
            {
                return false;
            }

            if (projName == null || projName == String.Empty)
            {
                return false;
            }

            // The name is placed between single quotes in the XPath, and the relative path matches
            // only project elements that are direct children of the root.
            string projectXPath = @"project[@name='" + projName + "']";
            XmlNode projNode = m_projectsHP.SelectSingleNode(projectXPath);
            if (projNode == null)
            {
                return true;    // Project not found
            }

            XmlNodeList fileNodeList = projNode.SelectNodes("file");
            foreach (XmlNode fileNode in fileNodeList)
            {
                XmlNode fileNameAttr = fileNode.Attributes.GetNamedItem("name");
                XmlNode fileTypeAttr = fileNode.Attributes.GetNamedItem("type");
                if (fileNameAttr != null && fileTypeAttr != null)
                {
                    string fileName = fileNameAttr.Value;
                    string fileType = fileTypeAttr.Value;
                    fileNameList.Add(fileName);
                    fileTypeList.Add(fileType);
                }
            }

            return true;
        }

        /// <summary>
        /// Accepts a combined name of the form project\file and splits it on backslashes:
        /// Proj\Form1.srf gives project Proj and file Form1.srf, while a name with no backslash or
        /// with two of them splits into other than two parts and returns false.
        /// </summary>
        public bool GetFileContent(string fullName, out string fileContent)
        {
            fileContent = null;

            string[] arr = fullName.Split(new char[] { '\\' });
            if (arr.Length != 2)
            {
                return false;
            }

            return GetFileContent(arr[0], arr[1], out fileContent);
        }

        /// <summary>
        /// Returns the desc attribute of the file element's first child, whatever that child is
        /// named; SetFileContent's content element is that child when it is the file's only child.
        /// A missing file, a file with no children, or a first child without desc returns false
        /// with fileContent null.
        /// </summary>
        public bool GetFileContent(string projName, string fileName, out string fileContent)
        {
            fileContent = null;

            XmlNode fileNode = GetFileNode(projName, fileName);
            if (fileNode == null)
            {
                return false;
            }

            XmlNode fileContentNode = fileNode.FirstChild;
            if (fileContentNode == null)
            {
                return false;
            }

            XmlNode descAttr = fileContentNode.Attributes.GetNamedItem("desc");
            if (descAttr == null)
            {
                return false;
            }

            fileContent = descAttr.Value;
            return true;
        }

        private XmlNode GetFileNode(string projName, string fileName)
        {
            if (string.IsNullOrEmpty(projName) || string.IsNullOrEmpty(fileName))
            {
                return null;
            }

            if (m_b1sDoc == null || m_projectsHP == null)
            {
                return null;
            }

            string fileNodeXpath = @"project[@name='" + projName + @"']/file[@name='" + fileName + @"']";
            XmlNode fileNode = m_projectsHP.SelectSingleNode(fileNodeXpath);

            return fileNode;
        }

        /// <summary>
        /// Reads any attribute of the file element, including name and type themselves. attrValue
        /// stays empty when the file or the attribute is missing, and the false return separates
        /// that case from an attribute that is present but empty.
        /// </summary>
        public bool GetFileMetaData(string projName, string fileName, string attrName, out string attrValue)
        {
            attrValue = string.Empty;

            XmlNode fileNode = GetFileNode(projName, fileName);
            if (fileNode == null)
            {
                return false;
            }

            XmlNode metaNode = fileNode.Attributes.GetNamedItem(attrName);
            if (metaNode == null)
            {
                return false;
            }

            attrValue = metaNode.Value;

            return true;
        }

        /// <summary>
        /// Rejects a name already used through ContainsProject, appends the new project at the end
        /// of the root and writes the whole package at once. An IO exception from SaveAllFiles
        /// reaches the caller with the project already appended in memory.
        /// </summary>
        public bool CreateNewProject(string projName, string projType)
        {
            if (m_b1sDoc == null || m_projectsHP == null)
            {
                return false;
            }

            if (ContainsProject(projName))
            {
                return false;
            }

            XmlElement projNode = m_b1sDoc.CreateElement("project");
            projNode.SetAttribute("name", projName);
            projNode.SetAttribute("type", projType);

            m_projectsHP.AppendChild(projNode);
            SaveAllFiles();

            return true;
        }

        /// <summary>
        /// Needs an existing project and a file name not yet used in it; the new file element is
        /// appended with no content child and stays in memory until a save.
        /// </summary>
        public bool CreateNewFile(string projName, string fileName, string fileType)
        {
            if (string.IsNullOrEmpty(projName) || string.IsNullOrEmpty(fileName) || m_projectsHP == null)
            {
                return false;
            }

            string projectXPath = @"project[@name='" + projName + "']";
            XmlNode projNode = m_projectsHP.SelectSingleNode(projectXPath);
            if (projNode == null)
            {
                return false; // no project
            }

            if (ContainsFile(projName, fileName))
            {
                return false;
            }

            XmlElement fileNode = m_b1sDoc.CreateElement("file");
            fileNode.SetAttribute("name", fileName);
            fileNode.SetAttribute("type", fileType);
            projNode.AppendChild(fileNode);

            return true;
        }

        /// <summary>
        /// Equal names return true before any lookup, even when no such project exists. Only the
        /// name attribute changes, so the project's file elements stay under it.
        /// </summary>
        public bool RenameProjectName(string origProjName, string newProjName)
        {
            if (m_b1sDoc == null || m_projectsHP == null)
            {
                return false;
            }

            if (origProjName == newProjName)
            {
                return true;
            }

            string projectXPath = @"project[@name='" + origProjName + "']";
            XmlNode projNode = m_projectsHP.SelectSingleNode(projectXPath);
            if (projNode == null)
            {
                return false; // no project
            }

            XmlElement projElement = projNode as XmlElement;
            projElement.SetAttribute("name", newProjName);

            return true;
        }

        /// <summary>
        /// The file is looked up only inside the named project, so files with the same name in
        /// other projects are untouched. Equal names return true without checking that the file
        /// exists.
        /// </summary>
        public bool RenameFileName(string projName, string origName, string newName)
        {
            if (m_b1sDoc == null || m_projectsHP == null)
            {
                return false;
            }

            if (origName == newName)
            {
                return true;
            }

            string projectXPath = @"project[@name='" + projName + "']";
            XmlNode projNode = m_projectsHP.SelectSingleNode(projectXPath);
            if (projNode == null)
            {
                return false; // no project
            }

            projectXPath = @"file[@name='" + origName + "']";
            XmlNode fileNode = projNode.SelectSingleNode(projectXPath);
            if (fileNode == null)
            {
                return false;
            }

            XmlElement fileElement = fileNode as XmlElement;
            fileElement.SetAttribute("name", newName);

            return true;
        }

        /// <summary>
        /// Stores content in the desc attribute of a content child of the file, reusing that child
        /// when present. Null or empty content returns false, so content cannot be cleared here.
        /// AppendChild on the reused element moves it to the end of the file's children instead of
        /// adding a second one.
        /// </summary>
        public bool SetFileContent(string projName, string fileName, string content)
        {
            if (string.IsNullOrEmpty(content))
            {
                return false;
            }

            XmlNode fileNode = GetFileNode(projName, fileName);
            if (fileNode == null)
            {
                return false;
            }

            XmlNode contentNode = fileNode.SelectSingleNode("content");
            XmlElement contentElement;
            if (contentNode == null)
            {
                contentElement = m_b1sDoc.CreateElement("content");

            }
            else
            {
                contentElement = contentNode as XmlElement;
            }

            contentElement.SetAttribute("desc", content);
            fileNode.AppendChild(contentElement);

            return true;
        }

        /// <summary>
        /// A null value is stored as an empty attribute. Any attribute name is accepted, so
        /// attrName name renames the file and type changes the type GetFileList reports.
        /// </summary>
        public bool SetFileMetaData(string projName, string fileName, string attrName, string attrValue)
        {
            if (string.IsNullOrEmpty(attrName))
            {
                return false;
            }

            if (attrValue == null)
            {
                attrValue = String.Empty;
            }

            XmlNode fileNode = GetFileNode(projName, fileName);
            if (fileNode == null)
            {
                return false;
            }

            XmlElement fileElement = fileNode as XmlElement;

            fileElement.SetAttribute(attrName, attrValue);

            return true;
        }

        /// <summary>
        /// Removes the first file element with that name inside the named project, together with
        /// its content child; nothing is saved.
        /// </summary>
        public bool DeleteFile(string projName, string fileName)
        {
            if (m_projectsHP == null)
            {
                return false;
            }

            string projectXPath = "project[@name='" + projName + "']";
            XmlNode projNode = m_projectsHP.SelectSingleNode(projectXPath);
            if (projNode == null)
            {
                return false; // no project
            }

            projectXPath = "file[@name='" + fileName + "']";
            XmlNode fileNode = projNode.SelectSingleNode(projectXPath);
            if (fileNode == null)
            {
                return false;
            }

            projNode.RemoveChild(fileNode);

            return true;
        }

        /// <summary>
        /// Writes the whole in-memory document to B1sPackageName. The parent folder is created when
        /// the path has a backslash after its first character: C:\Addon\pkg.b1s creates C:\Addon if
        /// needed, while pkg.b1s is written relative to the current directory.
        /// </summary>
        public bool SaveAllFiles()
        {
            if (B1sPackageName == null || B1sPackageName == String.Empty || m_projectsHP == null)
            {
                return false;
            }

            try
            {
                int pos = B1sPackageName.LastIndexOf('\\');
                if (pos > 0)
                {
                    string folder = B1sPackageName.Substring(0, pos);
                    if (!Directory.Exists(folder))
                    {
                        Directory.CreateDirectory(folder);
                    }
                }
                // FileMode.Create truncates an existing package file, so the file holds only the
                // current document afterwards.
                using (FileStream fstream = new FileStream(B1sPackageName, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.Write))
                {
                    m_b1sDoc.Save(fstream);
                }
            }
            catch (System.Exception exp)
            {
                // IO failures reach the caller as exceptions. The method returns false only for a
                // missing package name or when no package is loaded.
                throw exp;
            }

            return true;
        }


        /// <summary>
        /// Removes the first project element with that name from the root, with all of its file
        /// elements; the change stays in memory until a save.
        /// </summary>
        public bool DeleteProject(string projName, string projType)
        {
            if (m_b1sDoc == null || m_projectsHP == null)
            {
                return false;
            }

            string projectXPath = "project[@name='" + projName + "']";
            XmlNode projNode = m_projectsHP.SelectSingleNode(projectXPath);
            if (projNode == null)
            {
                return false; // no project
            }

            m_projectsHP.RemoveChild(projNode);

            return true;
        }

        /// <summary>
        /// Wraps GetFileNode, so an empty project or file name counts as not contained.
        /// </summary>
        public bool ContainsFile(string projName, string fileName)
        {
            XmlNode fileNode = GetFileNode(projName, fileName);
            return fileNode != null;
        }

        public bool ContainsProject(string projName)
        {
            string projectXPath = "project[@name='" + projName + "']";
            return (m_projectsHP != null && m_projectsHP.SelectSingleNode(projectXPath) != null);
        }

        /// <summary>
        /// XmlElement.RemoveAll drops all projects and any attributes on the root, but the root
        /// element itself stays, so the manager remains usable; nothing is saved.
        /// </summary>
        public void RemoveAllProejects()
        {
            if (m_projectsHP != null)
            {
                m_projectsHP.RemoveAll();
            }
        }

        /// <summary>
        /// Save the b1sDoc to destFile param (path)
        /// </summary>
        /// <param name="destFile">file to save to</param>
        /// <param name="bOverwrite">whether an existing file may be overwritten</param>
        /// <returns>true/false</returns>
        public bool Duplicate(string destFile, bool bOverwrite = true)
        {
            // Existing targets are overwritten by default. Pass false to keep them. Without a
            // loaded package nothing is written.
            if (m_projectsHP == null || (System.IO.File.Exists(destFile) && !bOverwrite))
            {
                return false;
            }

            try
            {
                // Unlike SaveAllFiles, no folder is created, and any exception, such as a missing
                // directory, becomes a false result instead of reaching the caller.
                using (FileStream fstream = new FileStream(destFile, System.IO.FileMode.Create))
                {
                    m_b1sDoc.Save(fstream);
                }
            }
            catch (System.Exception)
            {
                return false;
            }

            return true;
        }
    }
}
