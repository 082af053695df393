/*
 * Disables a JavaScript add-in entry in a publish.xml registry under the roaming AppData folder.
 * Main runs ExecUninstall once, which checks that the vendor folder, the jsaddons folder and the
 * file all exist and silently does nothing if any is missing. Otherwise it edits the XML in place
 * and saves it.
 */
using System;
using System.IO;
using System.Xml;

namespace BriviVo
{
    class Program
    {

        [STAThread]
        public static void Main(string[] args)
        {
            ExecUninstall();
        }

        public static void ExecUninstall()
        {
            string appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            if (Directory.Exists(Path.Combine(appDataPath, "kingsoft\\wps")))
            {
                string jsaddonsDir = Path.Combine(appDataPath, "kingsoft\\wps\\jsaddons");
                if (Directory.Exists(jsaddonsDir))
                {
                    string path = jsaddonsDir + "/publish.xml";
                    if (File.Exists(path))
                    {
                        XmlDocument xmlDoc = new XmlDocument();
                        xmlDoc.Load(path);
                        XmlNode jsplugins = xmlDoc.SelectSingleNode("jsplugins");
                        XmlNode pluginNode = jsplugins.SelectSingleNode("jspluginonline[@name='算客工具']");
                        // If no entry has this name, a full entry is appended with enable already
                        // false, so either way an entry with this name ends up disabled.
                        if (pluginNode == null)
                        {
                            XmlElement element = xmlDoc.CreateElement("jspluginonline");
                            element.SetAttribute("url", "https://addons.example/wps/autoQuantities/wps-addon-build/");
                            element.SetAttribute("enable", "false");
                            element.SetAttribute("name", "算客工具");
                            element.SetAttribute("type", "et");
                            element.SetAttribute("install", "https://addons.example");
                            jsplugins.AppendChild(element);
                        }
                        else
                        {
                            ((XmlElement)pluginNode).SetAttribute("enable", "false");
                        }
                        // Saving rewrites the whole file, whichever branch ran.
                        xmlDoc.Save(path);
                    }
                }
            }
        }
    }
}
