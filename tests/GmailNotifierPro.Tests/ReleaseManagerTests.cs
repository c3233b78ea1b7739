using System;
using System.Text;
using BelroRia;
using Xunit;

public class ReleaseManagerTests
{
    [Fact]
    public void ParsesReleaseInfoWithItsFiles()
    {
        string xml = "<?xml version=\"1.0\"?><ReleaseInfo><FileList><FileItem><URL>http://host/a/GmailNotifierPro.exe</URL><Hash>abc</Hash></FileItem></FileList>"
            + "<Version>5.3.6</Version><RequiresVersion>5.0.0</RequiresVersion></ReleaseInfo>";
        ReleaseManager manager = new ReleaseManager();

        ReleaseInfo info = manager.ParseReleaseInfo(Encoding.UTF8.GetBytes(xml));

        Assert.Equal("5.3.6", info.Version);
        Assert.Equal("abc", info.FileList[0].Hash);
        Assert.Equal("GmailNotifierPro.exe", manager.GetFilenameFromUrl(info.FileList[0].URL));
        Assert.Null(manager.ParseReleaseInfo(Encoding.UTF8.GetBytes("not xml")));
    }

    [Fact]
    public void ComparesVersionsPartByPart()
    {
        ReleaseManager manager = new ReleaseManager();

        Assert.Equal(VersionState.Older, manager.CompareVersion(new Version(5, 3, 5, 0), "5.3.6"));
        Assert.Equal(VersionState.Newer, manager.CompareVersion(new Version(5, 10, 0, 0), "5.9.9"));
        Assert.Equal(VersionState.Equal, manager.CompareVersion("4.9", "4.9.0"));
        Assert.Equal(VersionState.GreaterVersion, manager.CompareVersion("1.2.3", "1.3"));
        Assert.Equal(VersionState.Newer, manager.CompareVersion("2", "1.9.9"));
    }
}
