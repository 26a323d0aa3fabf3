/*
 * Keeps application-wide settings in static state: the config version string, the icon list, the
 * update-check flag and the check timestamp text. ReadConfig loads config.xml and then, if
 * present, SysConst.UserConfigXmlFile over it. Icons already known by id are repointed and the
 * other values are overwritten by the later file. SaveConfig reopens whichever of the two files
 * exists, updates only the update-check values and writes the result to the user file path. Both
 * read and write only documents whose version element matches one of the three listed strings.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

#endregion

namespace KantanEcomapCore.Config
{
    internal static class SysConfig
    {
        #region フィールド

        /// <summary>バージョン</summary>
        private static string _version = "";

        /// <summary>アイコン</summary>
        private static List<IconSetting> _iconSettings = new List<IconSetting>();

        /// <summary>アップデートチェック有無</summary>
        private static bool _updateCheck = true;

        /// <summary>チェック日付</summary>
        private static string _checkAt;

        #endregion

        #region プロパティ

        public static string Version => _version;

        public static List<IconSetting> IconSettings
        {
            get { return _iconSettings; }
        }

        public static bool UpdateCheck
        {
            get { return _updateCheck; }
            set { _updateCheck = value; }
        }

        public static string CheckAt
        {
            get { return _checkAt; }
            set { _checkAt = value; }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 初期化ファイル読込
        /// </summary>
        public static bool ReadConfig()
        {
            // The user file's result replaces that of config.xml, so the return value reports only
            // the last file tried. A broken user file returns false even if config.xml loaded.
            bool result = ReadConfig("config.xml");
            if (File.Exists(SysConst.UserConfigXmlFile)) {
                result = ReadConfig(SysConst.UserConfigXmlFile);
            }
            return result;
        }

        /// <summary>
        /// 初期化ファイル読込
        /// </summary>
        /// <param name="xmlFile">xmlファイル名</param>
        private static bool ReadConfig(string xmlFile)
        {
            try {
                XmlDocument xml = new XmlDocument();
                xml.Load(xmlFile);

                // Version is reset for every file read, so afterwards it reflects the last file. A
                // missing version element leaves it empty and skips all parsing below.
                _version = "";
                if (xml.SelectSingleNode("/config/version") != null) {
                    _version = xml["config"]["version"].InnerText;
                }

                // Any version other than the three listed is loaded without error but changes no
                // settings, and the method still returns true.
                if (_version == "1.0.0" || _version == "1.0.1" || _version == "1.3.1") {
                    ReadConfig_1_0_0(xml);
                }
            }
            catch (Exception e) {
                Logger.Write(Logger.Lv.Warn, "設定ファイルの読込に失敗しました。 " + e.Message);
                return false;
            }
            return true;
        }

        private static void ReadConfig_1_0_0(XmlDocument xml)

        {
            // ログレベル
            if (xml.SelectSingleNode("/config/log_lv") != null) {
                int logLv;
                // Non-numeric text falls back to -1. The value replaces Logger.DefaultLv only when
                // Logger.Lv defines it, so "2" applies only if some member has the value 2.
                logLv = int.TryParse(xml["config"]["log_lv"].InnerText, out logLv) ? logLv : -1;
                if (Enum.IsDefined(typeof(Logger.Lv), logLv)) {
                    Logger.DefaultLv = (Logger.Lv)logLv;
                }
            }

            // アップデートチェック機能
            if (xml.SelectSingleNode("/config/update_check") != null) {
                // bool.Parse accepts only True or False text in any case. Any other text throws,
                // ReadConfig reports a failed read, and the log level set above stays applied.
                _updateCheck = bool.Parse(xml.SelectSingleNode("/config/update_check").InnerText);
            }

            // チェック日付
            if (xml.SelectSingleNode("/config/check_at") != null) {
                _checkAt = xml.SelectSingleNode("/config/check_at").InnerText;
            }

            string fileDir = "";
            if (xml.SelectSingleNode("/config/file_dir") != null) {
                // Without file_dir, fileDir stays empty and Path.Combine returns each icon file
                // name unchanged, so names resolve against the working directory.
                fileDir = Path.Combine(Application.StartupPath, xml["config"]["file_dir"].InnerText);
            }

            // アイコン
            foreach (XmlNode icon in xml.SelectNodes("/config/icons/icon")) {
                // Icon entries lacking either an id or a file child are skipped.
                if (icon["id"] != null && icon["file"] != null) {
                    // An id already loaded from config.xml is reloaded in place rather than added
                    // twice, so IconSetting objects held elsewhere see the new image.
                    IconSetting iconSetting = _iconSettings.Find(delegate(IconSetting i)
                    {
                        return i.Id == icon["id"].InnerText;
                    });
                    if (iconSetting == null) {
                        iconSetting = new IconSetting(icon["id"].InnerText, Path.Combine(fileDir, icon["file"].InnerText));
                        _iconSettings.Add(iconSetting);
                    }
                    else {
                        iconSetting.ResetImgFile(Path.Combine(fileDir, icon["file"].InnerText));
                    }
                }
            }
        }

        /// <summary>
        /// IDから指定のアイコン設定を取得
        /// </summary>
        /// <param name="id">ID</param>
        public static IconSetting FindIconSetting(string id)
        {
            // Returns null when no icon has the given id.
            return _iconSettings.Find(delegate(IconSetting i)
            {
                return i.Id == id;
            });
        }

        /// <summary>
        /// 初期化ファイルへ書込
        /// </summary>
        public static bool SaveConfig()
        {
            // The user file is preferred as the source, but both branches end up writing to the
            // user file path.
            if (File.Exists(SysConst.UserConfigXmlFile)) {
                return SaveConfig(SysConst.UserConfigXmlFile);
            }
            return SaveConfig("config.xml");
        }

        /// <summary>
        /// 初期化ファイルへ書込
        /// </summary>
        private static bool SaveConfig(string xmlFile)
        {
            try {
                XmlDocument xml = new XmlDocument();
                xml.Load(xmlFile);

                // The user file's directory is created first, because xml.Save needs it to exist.
                string dir = Path.GetDirectoryName(SysConst.UserConfigXmlFile);
                if (!Directory.Exists(dir)) {
                    Directory.CreateDirectory(dir);
                }

                // The version is read again from the document being saved. A document with an
                // unlisted version is neither changed nor written, yet the method returns true.
                _version = "";
                if (xml.SelectSingleNode("/config/version") != null) {
                    _version = xml["config"]["version"].InnerText;
                }

                if (_version == "1.0.0" || _version == "1.0.1" || _version == "1.3.1") {
                    SaveConfig_1_0_0(xml);
                }
            }
            catch (Exception e) {
                Logger.Write(Logger.Lv.Warn, "設定ファイルの書込に失敗しました。 " + e.Message);
                return false;
            }
            return true;
        }

        private static void SaveConfig_1_0_0(XmlDocument xml)
        {
            if (xml.SelectSingleNode("/config") == null) {
                xml.AppendChild(xml.CreateElement("config"));
            }

            // Missing update_check and check_at elements are appended, so the assignments below
            // always have a target.
            if (xml.SelectSingleNode("/config/update_check") == null) {
                xml["config"].AppendChild(xml.CreateElement("update_check"));
            }

            if (xml.SelectSingleNode("/config/check_at") == null) {
                xml["config"].AppendChild(xml.CreateElement("check_at"));
            }

            // bool.ToString writes True or False, which bool.Parse in ReadConfig_1_0_0 reads back.
            xml["config"]["update_check"].InnerText = _updateCheck.ToString();
            xml["config"]["check_at"].InnerText = _checkAt;

            // Whichever file was loaded, the output always goes to the user file path.
            xml.Save(SysConst.UserConfigXmlFile);
        }
        #endregion
    }
}
