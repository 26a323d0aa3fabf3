/*
 * Checks that SysConfig reads and writes the user config.xml and that Logger filters by level. The
 * tests write to the real SysConst.UserConfigXmlFile and change static Logger settings. Each test
 * restores them in finally by deleting the file and rereading it, or by resetting DefaultLv and
 * DefaultDir.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using KantanEcomapCore.Config;
using Xunit;

namespace KantanEcomapCore.Tests
{
    /// <summary>J5, J18: the settings files and the log.</summary>
    public class ConfigTests
    {
        [Fact]
        public void TheUserFileIsReadAfterTheDefaultAndReplacesAnIconWithTheSameId()
        {
            string dir = Ui.TempDir();
            using (var mine = new Bitmap(48, 48))
            {
                using (Graphics g = Graphics.FromImage(mine)) g.Clear(Color.Lime);
                mine.Save(Path.Combine(dir, "mine.png"), ImageFormat.Png);
            }
            Directory.CreateDirectory(Path.GetDirectoryName(SysConst.UserConfigXmlFile));
            // The user file sets only icon 1, log_lv and update_check. The asserts expect the
            // other five icons to come from the defaults. Icon 1's image should be the lime file
            // found in file_dir.
            new XElement("config",
                new XElement("version", "1.3.1"),
                new XElement("log_lv", "3"),
                new XElement("update_check", "False"),
                new XElement("file_dir", dir),
                new XElement("icons", new XElement("icon", new XElement("id", "1"), new XElement("file", "mine.png")))).Save(SysConst.UserConfigXmlFile);
            try
            {
                Assert.True(SysConfig.ReadConfig());

                Assert.Equal(new[] { "1", "2", "3", "4", "5", "6" }, SysConfig.IconSettings.Select(i => i.Id).OrderBy(i => i));
                // Pixel (24, 24) is the middle of a 48×48 image, so its colour shows which file
                // was loaded.
                Assert.Equal(Color.Lime.ToArgb(), SysConfig.FindIconSetting("1").Img.GetPixel(24, 24).ToArgb());
                Assert.Equal(Color.FromArgb(90, 130, 230).ToArgb(), SysConfig.FindIconSetting("2").Img.GetPixel(24, 24).ToArgb());
                Assert.False(SysConfig.UpdateCheck);
                // A log_lv of 3 in the user file is expected to come out as Lv.Info.
                Assert.Equal(Logger.Lv.Info, Logger.DefaultLv);
            }
            finally
            {
                File.Delete(SysConst.UserConfigXmlFile);
                Logger.DefaultLv = Logger.Lv.None;
            }

            // With the user file gone, a second read must give icon 1's default red image and set
            // UpdateCheck back to true.
            Assert.True(SysConfig.ReadConfig());
            Assert.Equal(Color.FromArgb(230, 90, 90).ToArgb(), SysConfig.FindIconSetting("1").Img.GetPixel(24, 24).ToArgb());
            Assert.True(SysConfig.UpdateCheck);
        }

        [Fact]
        public void SaveConfigWritesTheUpdateCheckToTheUserFileAndReadConfigReadsItBack()
        {
            try
            {
                SysConfig.ReadConfig();
                SysConfig.UpdateCheck = false;
                SysConfig.CheckAt = "2026-12-01 10:00:00";

                Assert.True(SysConfig.SaveConfig());
                XElement user = XElement.Load(SysConst.UserConfigXmlFile);
                Assert.Equal("False", user.Element("update_check").Value);
                Assert.Equal("2026-12-01 10:00:00", user.Element("check_at").Value);
                // SaveConfig writes all six icons to the user file, not only the ones that
                // changed.
                Assert.Equal(6, user.Element("icons").Elements("icon").Count());

                SysConfig.UpdateCheck = true;
                // The values are changed in memory before rereading, so the asserts that follow
                // prove they came from the file.
                SysConfig.CheckAt = null;
                SysConfig.ReadConfig();
                Assert.False(SysConfig.UpdateCheck);
                Assert.Equal("2026-12-01 10:00:00", SysConfig.CheckAt);
            }
            finally
            {
                File.Delete(SysConst.UserConfigXmlFile);
                SysConfig.ReadConfig();
            }
        }

        [Fact]
        public void TheLogKeepsOnlyLinesAtOrAboveTheConfiguredLevel()
        {
            string dir = Ui.TempDir();
            string oldDir = Logger.DefaultDir;
            try
            {
                Logger.DefaultDir = dir;
                Logger.DefaultLv = Logger.Lv.None;
                Logger.Write(Logger.Lv.Fatal, "none-level");
                // At level None even a Fatal line writes nothing, and no log file may be created.
                Assert.False(Directory.Exists(dir) && Directory.GetFiles(dir).Any());

                Logger.DefaultLv = Logger.Lv.Warn;
                Logger.Write(Logger.Lv.Info, "below");
                Logger.Write(Logger.Lv.Warn, "at");
                Logger.Write(Logger.Lv.Error, "above");

                // The log file name is DefaultFile formatted with today's date in
                // DefaultFileDateFormat.
                string[] lines = File.ReadAllLines(Path.Combine(dir, string.Format(Logger.DefaultFile, DateTime.Now.ToString(Logger.DefaultFileDateFormat))));
                Assert.Equal(2, lines.Length);
                Assert.Contains("Warn", lines[0]);
                Assert.EndsWith(": at", lines[0]);
                // Each line is expected to carry the calling method's name, here the name of this
                // test.
                Assert.Contains(nameof(TheLogKeepsOnlyLinesAtOrAboveTheConfiguredLevel), lines[1]);
                Assert.EndsWith(": above", lines[1]);
            }
            finally
            {
                Logger.DefaultDir = oldDir;
                Logger.DefaultLv = Logger.Lv.None;
            }
        }
    }
}
