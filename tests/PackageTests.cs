/*
 * Tests B1SFileManagerEx round trips and its recovery rule. A package written through one manager
 * is read back through a new one. A theory replaces a loaded package's file with unusable text and
 * checks what a second Initialize returns under each RebuildOnInitializeFailed setting. Each test
 * uses its own random file in the temp folder and deletes it at the end.
 */
using System.Collections.Generic;
using System.IO;
using B1Studio.Designer.FileManager;
using Xunit;

namespace SAPbouiCOM.Framework.Tests
{
    public class PackageTests
    {
        private static string NewPackagePath()
        {
            return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".b1s");
        }

        [Fact]
        public void Package_SavesFilesAndANewManagerReadsThemBack()
        {
            string path = NewPackagePath();
            B1SFileManagerEx writer = new B1SFileManagerEx { B1sPackageName = path };
            Assert.True(writer.Initialize());
            Assert.True(writer.CreateNewProject("VSIcreated", "project"));
            // Creating a project whose name already exists gives false.
            Assert.False(writer.CreateNewProject("VSIcreated", "project"));
            Assert.True(writer.CreateNewFile("VSIcreated", "Form1", "form"));
            Assert.True(writer.SetFileContent("VSIcreated", "Form1", "<Application/>"));
            Assert.True(writer.SetFileMetaData("VSIcreated", "Form1", "author", "me"));
            Assert.True(writer.SaveAllFiles());

            B1SFileManagerEx reader = new B1SFileManagerEx { B1sPackageName = path };
            Assert.True(reader.Initialize());
            string content, author;
            // This overload takes the project and file joined by a backslash in one path.
            Assert.True(reader.GetFileContent("VSIcreated\\Form1", out content));
            Assert.Equal("<Application/>", content);
            Assert.True(reader.GetFileMetaData("VSIcreated", "Form1", "author", out author));
            Assert.Equal("me", author);
            // A file that was never created gives false.
            Assert.False(reader.GetFileContent("VSIcreated", "Form2", out content));
            File.Delete(path);
        }

        /// <summary>
        /// Empty or non-XML text fails unless rebuild is on; well-formed XML with another root
        /// loads as an empty package only when rebuild is off.
        /// </summary>
        [Theory]
        [InlineData("", false, false)]
        [InlineData("not xml", false, false)]
        [InlineData("not xml", true, true)]
        [InlineData("<other/>", false, true)]
        [InlineData("<other/>", true, false)]
        public void Initialize_RebuildOnInitializeFailedDecidesWhatAnUnusableFileGives(string fileText, bool rebuild, bool initialized)
        {
            string path = NewPackagePath();
            B1SFileManagerEx manager = new B1SFileManagerEx { B1sPackageName = path, RebuildOnInitializeFailed = rebuild };
            // A package with a project is loaded first; the unusable file then takes its place.
            Assert.True(manager.Initialize());
            Assert.True(manager.CreateNewProject("VSIcreated", "project"));
            // The file is overwritten after the first load, so the second Initialize reads the
            // unusable text.
            File.WriteAllText(path, fileText);

            Assert.Equal(initialized, manager.Initialize());
            if (initialized)
            {
                // The rebuilt package is empty and takes new projects.
                List<string> names, types;
                Assert.True(manager.GetProjectList(out names, out types));
                Assert.Empty(names);
                Assert.True(manager.CreateNewProject("VSIcreated", "project"));
            }
            else
            {
                // Nothing of the earlier package is left, and lookups and changes give false.
                List<string> files, types;
                Assert.False(manager.GetFileList("VSIcreated", out files, out types));
                Assert.False(manager.CreateNewFile("VSIcreated", "Form1", "form"));
                Assert.False(manager.CreateNewProject("VSIcreated", "project"));
                Assert.False(manager.SaveAllFiles());
                // After a failed initialize, SaveAllFiles gives false and the file on disk keeps
                // the unusable text unchanged.
                Assert.Equal(fileText, File.ReadAllText(path));
            }
            File.Delete(path);
        }
    }
}
