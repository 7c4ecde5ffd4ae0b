/*
 * Tests IniReader's lookup rules: section and key match regardless of case, values come back
 * trimmed, and a missing section, key or file gives an empty string. A second test reads the
 * shipped skin file and checks that each listed colour key holds a # followed by eight hex digits.
 */
using System;
using System.IO;
using Xunit;

namespace Drabenex.Course.CoursePictureAlbum.Tests
{
    public class IniReaderTests
    {
        [Fact]
        public void ReadsValueIgnoringCaseAndTrimmed()
        {
            string path = Path.GetTempFileName();
            try
            {
                // Spaces around key and value, plus a Path key in another section, test trimming
                // and that a lookup stays within its section.
                File.WriteAllLines(path, new[] { "[CMS]", "  Owner =  True  ", "[Material]", "Path=D:\\Ke" });
                IniReader iniFile = new IniReader(path);

                Assert.Equal("True", iniFile.IniReadValue("cms", "owner"));
                Assert.Equal("D:\\Ke", iniFile.IniReadValue("Material", "Path"));
                Assert.Equal("", iniFile.IniReadValue("cms", "Path"));
                Assert.Equal("", iniFile.IniReadValue("Proxy", "ProxyHost"));
            }
            finally
            {
                File.Delete(path);
            }
            // The file is deleted by now, so this checks that a missing file gives an empty string
            // rather than an exception.
            Assert.Equal("", new IniReader(path).IniReadValue("cms", "owner"));
        }

        [Fact]
        public void SkinFileHoldsEveryColourThatInitSkinReads()
        {
            // AppContext.BaseDirectory is the test output folder, so skin/default.ini must be
            // copied there for this to pass.
            IniReader iniFile = new IniReader(Path.Combine(AppContext.BaseDirectory, "skin", "default.ini"));
            string[,] keys =
            {
                { "Button", "DefaultColor1" }, { "Button", "DefaultColor2" }, { "Button", "SupportColor1" },
                { "MainForm", "FrameColor" }, { "MainForm", "TopBGColor" }, { "TopTab", "FontColor" },
                { "ScrollBar", "BGColor" }, { "ScrollBar", "FrontColor1" }, { "ScrollBar", "FrontColor2" },
                { "ProgressBar", "BGColor" }, { "ProgressBar", "FixColor" }, { "ProgressBar", "ProgressColor" }
            };
            for (int i = 0; i < keys.GetLength(0); i++)
            {
                Assert.Matches("^#[0-9A-Fa-f]{8}$", iniFile.IniReadValue(keys[i, 0], keys[i, 1]));
            }
            // The same key in two sections gives each section's own value.
            Assert.NotEqual(iniFile.IniReadValue("ScrollBar", "BGColor"), iniFile.IniReadValue("ProgressBar", "BGColor"));
        }
    }
}
