using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using Xunit;

public class ProgramTests
{
    const string Name = "算客工具";

    static string Run(string dll, string variable, string value)
    {
        var info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, dll)) { RedirectStandardOutput = true };
        info.Environment[variable] = value;
        using var process = Process.Start(info);
        string output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        Assert.Equal(0, process.ExitCode);
        return output;
    }

    // Runs BriviVo on a fresh publish.xml holding these entries (none with null); returns the list after it, or null if absent.
    static XmlDocument Uninstall(string plugins)
    {
        string config = Directory.CreateTempSubdirectory().FullName;
        Directory.CreateDirectory(Path.Combine(config, "kingsoft\\wps"));
        string path = Directory.CreateDirectory(Path.Combine(config, "kingsoft\\wps\\jsaddons")).FullName + "/publish.xml";
        if (plugins != null) File.WriteAllText(path, "<jsplugins>" + plugins + "</jsplugins>");
        Run("BriviVo.dll", "XDG_CONFIG_HOME", config);
        if (!File.Exists(path)) return null;
        var list = new XmlDocument();
        list.Load(path);
        return list;
    }

    [Fact]
    public void DisablesOnlyTheFirstMatchingEntry()
    {
        var list = Uninstall($"<jspluginonline name='{Name}' enable='true'/><jspluginonline name='{Name}' enable='true'/><jspluginonline name='other' enable='true'/>");
        Assert.Equal(new[] { "false", "true", "true" }, list.SelectNodes("//@enable").Cast<XmlNode>().Select(a => a.Value));
    }

    [Fact]
    public void AppendsADisabledEntryWhenNoneMatches()
    {
        var added = (XmlElement)Uninstall("<jspluginonline name='other' enable='true'/>").DocumentElement.LastChild;
        Assert.Equal((Name, "false"), (added.GetAttribute("name"), added.GetAttribute("enable")));
    }

    [Fact]
    public void CreatesNoListWhenNoneExists() => Assert.Null(Uninstall(null));

    [Fact]
    public void HelpVideoOpensTheHelpPage()
    {
        string stubs = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../stubs"));
        string output = Run("HelpVideo.dll", "PATH", stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
        Assert.Contains("https://space.bilibili.com/1000000001?spm_id_from=333.337.search-card.all.click", output);
    }
}
