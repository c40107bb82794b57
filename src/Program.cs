/*
 * Sets the Name attribute of the root VisualStudioProject element to the second argument and saves
 * the file in place, returning 0 on success or 1 on any failure.
 */
using System;
using System.Xml;
using System.IO;

namespace ProjectNameChanger
{
    class Program
    {
        static int Main(string[] args)
        {
            try
            {
                // Fewer than two arguments throw here and end in the catch, which returns 1.
                string projectFile = args[0];
                string name = args[1];

                XmlDocument doc = new XmlDocument();
                // With no resolver, external DTDs and entities are not fetched during load.
                doc.XmlResolver = null;
                doc.Load(projectFile);

                // Only a root element with this exact name matches; otherwise the file is still
                // rewritten, just without the rename.
                XmlElement project = doc.SelectSingleNode("VisualStudioProject") as XmlElement;
                if (project != null)
                {
                    project.SetAttribute("Name", name);
                }

                // Overwrites the source file as UTF-8, so formatting, the original encoding
                // declaration and line breaks may change.
                TextWriter writer = new StreamWriter(projectFile);
                doc.Save(writer);
                writer.Close();

                Console.WriteLine("Project name successfully changed to: " + name);
                return 0;
            }
            catch (Exception e)
            {
                Console.WriteLine("Error during execution!");
                Console.WriteLine(e.ToString());
                return 1;
            }
        }
    }
}
