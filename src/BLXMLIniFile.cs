/*
 * Reads and writes boolean settings in one XML file. Every call loads the file afresh through Load
 * and finds the element by an XPath on section name and key. SaveSetting writes the whole document
 * back at once, so nothing is cached between calls.
 */
using System;
using System.IO;
using System.Xml;

/// <summary>
/// Settings kept in a plain XML file, Path\AppName.xml:
/// &lt;Settings&gt;&lt;Section name="General"&gt;&lt;Setting key="EnableGS1128" value="True"/&gt;...
/// A missing file, section or key gives the caller's default; the file is created on first save.
/// </summary>
public class BLXMLIniFile
{
    string Filename;

    public BLXMLIniFile(string Path, string AppName)
    {
        Filename = Path + "\\" + AppName + ".xml";
    }

    /// <summary>
    /// With no file, an in-memory document holding only the Settings root is returned, which
    /// SaveSetting can then fill and save.
    /// </summary>
    XmlDocument Load()
    {
        XmlDocument Doc = new XmlDocument();
        if (File.Exists(Filename))
            Doc.Load(Filename);
        else
            Doc.AppendChild(Doc.CreateElement("Settings"));
        return Doc;
    }

    static string SettingXPath(string Section, string Key)
    {
        return "/Settings/Section[@name='" + Section + "']/Setting[@key='" + Key + "']";
    }

    public bool GetSetting(string Section, string Key, bool Default)
    {
        XmlElement Setting = (XmlElement)Load().SelectSingleNode(SettingXPath(Section, Key));
        bool Value;
        // A missing element, a missing value attribute, or text that is not True or False in any
        // letter case all fall back to Default.
        if (Setting == null || !bool.TryParse(Setting.GetAttribute("value"), out Value))
            return Default;
        return Value;
    }

    public void SaveSetting(string Section, string Key, bool Value)
    {
        XmlDocument Doc = Load();
        // The section is looked up first so that a new Setting goes into the existing section
        // instead of a second one with the same name.
        XmlElement SectionElement = (XmlElement)Doc.SelectSingleNode("/Settings/Section[@name='" + Section + "']");
        if (SectionElement == null)
        {
            SectionElement = Doc.CreateElement("Section");
            SectionElement.SetAttribute("name", Section);
            Doc.DocumentElement.AppendChild(SectionElement);
        }
        XmlElement Setting = (XmlElement)Doc.SelectSingleNode(SettingXPath(Section, Key));
        if (Setting == null)
        {
            Setting = Doc.CreateElement("Setting");
            Setting.SetAttribute("key", Key);
            SectionElement.AppendChild(Setting);
        }
        Setting.SetAttribute("value", Value.ToString());
        Doc.Save(Filename);
    }
}
