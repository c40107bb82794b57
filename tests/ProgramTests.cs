/*
 * Tests a program loaded by assembly name by writing a temporary .vcproj file, running the
 * program's entry point on it, and reading the XML back. Helpers write the file, invoke the entry
 * point and return the root element. Each test deletes its own file at the end.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using Xunit;

namespace ProjectNameChanger.Tests
{
    public class ProgramTests
    {
        static string Write(string root)
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".vcproj");
            File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"Windows-1252\"?>" + root);
            return file;
        }

        static int Run(params string[] args)
        {
            // The args array is passed as the single argument to the entry point, and the result
            // is cast to int, so the entry point must return an exit code.
            return (int)Assembly.Load("ProjectNameChanger").EntryPoint.Invoke(null, new object[] { args });
        }

        static XmlElement Root(string file)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            return doc.DocumentElement;
        }

        [Fact]
        public void RenamesVisualStudioProject()
        {
            string file = Write("<VisualStudioProject Name=\"Old\" Version=\"9.00\"/>");
            Assert.Equal(0, Run(file, "Nöw"));
            XmlElement root = Root(file);
            Assert.Equal("Nöw", root.GetAttribute("Name"));
            // Checking Version confirms that only Name is rewritten.
            Assert.Equal("9.00", root.GetAttribute("Version"));
            File.Delete(file);
        }

        [Fact]
        public void LeavesOtherRootWithoutName()
        {
            string file = Write("<Project/>");
            Assert.Equal(0, Run(file, "New"));
            // A root other than VisualStudioProject still exits with 0 but gains no Name
            // attribute.
            Assert.False(Root(file).HasAttribute("Name"));
            File.Delete(file);
        }

        [Fact]
        public void FailsWithOneArgument()
        {
            string file = Write("<VisualStudioProject Name=\"Old\"/>");
            string before = File.ReadAllText(file);
            // With the new name missing, the exit code is 1 and the file text stays the same.
            Assert.Equal(1, Run(file));
            Assert.Equal(before, File.ReadAllText(file));
            File.Delete(file);
        }
    }
}
