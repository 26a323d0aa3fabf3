/*
 * Starts the ecomap editor as a modal form once a caller-supplied key matches a fixed constant.
 * Callers set the options and flags on a Launcher before calling RunEcomap. RunEcomap reads the
 * system configuration, copies those settings onto a new MainForm and shows it. After the user
 * closes the form, it may write a data file and an image file, and may capture the save XML and
 * bitmap into the read-only SaveData and ImageData properties. The overload taking an event
 * handler also subscribes it to the form's NotActivation event and calls Common.ClearPen before
 * the form is disposed.
 */
using KantanEcomapCore.Config;
using System;

namespace KantanEcomapCore
{
    /// <summary>
    /// KantanEcomapCore起動用クラス
    /// </summary>
    public class Launcher
    {
        /// <summary>
        /// 起動を許可するキー
        /// </summary>
        private const string ECOMAP_LAUNCHER_KEY = "YOUR_LAUNCHER_KEY";

        /// <summary>
        /// KantanEcomapCore起動用キー
        /// </summary>
        public string LauncherKey { get; set; }

        /// <summary>
        /// デフォルトのキャンバスサイズ
        /// </summary>
        private CanvasSize _defaultCanvasSize;
        /// <summary>
        /// デフォルトのキャンバスサイズ
        /// </summary>
        public CanvasSize DefaultCanvasSize { get => _defaultCanvasSize; set => _defaultCanvasSize = value; }

        /// <summary>
        /// 新規作成を有効にするか
        /// </summary>
        private bool _enableNew = true;
        /// <summary>
        /// 新規作成を有効にするか
        /// </summary>
        public bool EnableNew { get => _enableNew; set => _enableNew = value; }

        /// <summary>
        /// 上書き保存機能を有効にするか
        /// </summary>
        private bool _enableSave = true;
        /// <summary>
        /// 上書き保存機能を有効にするか
        /// </summary>
        public bool EnableSave { get => _enableSave; set => _enableSave = value; }

        /// <summary>
        /// 画像保存機能を有効にするか
        /// </summary>
        private bool _enableImageSave = true;
        /// <summary>
        /// 画像保存機能を有効にするか
        /// </summary>
        public bool EnableImageSave { get => _enableImageSave; set => _enableImageSave = value; }

        /// <summary>
        /// 開く機能を有効にするか
        /// </summary>
        private bool _enableOpen = true;
        /// <summary>
        /// 開く機能を有効にするか
        /// </summary>
        public bool EnableOpen { get => _enableOpen; set => _enableOpen = value; }

        /// <summary>
        /// 印刷機能を有効にするか
        /// </summary>
        private bool _enablePrint = true;
        /// <summary>
        /// 印刷機能を有効にするか
        /// </summary>
        public bool EnablePrint { get => _enablePrint; set => _enablePrint = value; }

        /// <summary>
        /// クリップボードに出力する機能を有効にするか
        /// </summary>
        private bool _enableClipboard = true;
        /// <summary>
        /// クリップボードに出力する機能を有効にするか
        /// </summary>
        public bool EnableClipboard { get => _enableClipboard; set => _enableClipboard = value; }

        /// <summary>
        /// 設定ボタンを有効にするか
        /// </summary>
        private bool _enableSetting = true;
        /// <summary>
        /// 設定ボタンを有効にするか
        /// </summary>
        public bool EnableSetting { get => _enableSetting; set => _enableSetting = value; }

        /// <summary>
        /// 起動時にスプラッシュを表示するか
        /// </summary>
        private bool _showSplash = true;
        /// <summary>
        /// 起動時にスプラッシュを表示するか
        /// </summary>
        public bool ShowSplash { get => _showSplash; set => _showSplash = value; }

        /// <summary>
        /// 更新確認をするか
        /// </summary>
        private bool _checkUpdate = true;
        /// <summary>
        /// 更新確認をするか
        /// </summary>
        public bool CheckUpdate { get => _checkUpdate; set => _checkUpdate = value; }

        /// <summary>
        /// 起動時に開くファイルのパス
        /// </summary>
        private string _startupSavePath;
        /// <summary>
        /// 起動時に開くファイルのパス
        /// </summary>
        public string StartupSavePath { get => _startupSavePath; set => _startupSavePath = value; }

        /// <summary>
        /// 起動時に開くファイルデータ
        /// </summary>
        private string _startupSaveData;
        /// <summary>
        /// 起動時に開くファイルデータ
        /// </summary>
        public string StartupSaveData { get => _startupSaveData; set => _startupSaveData = value; }

        /// <summary>
        /// 保存時のファイルパス
        /// </summary>
        private string _savePath;
        /// <summary>
        /// 保存時のファイルパス
        /// </summary>
        public string SavePath { get => _savePath; set => _savePath = value; }

        /// <summary>
        /// 保存時のイメージファイルパス
        /// </summary>
        private string _saveImagePath;
        /// <summary>
        /// 保存時のイメージファイルパス
        /// </summary>
        public string SaveImagePath { get => _saveImagePath; set => _saveImagePath = value; }

        /// <summary>
        /// 画像保存の拡張子
        /// </summary>
        private ImgType _saveImageType = ImgType.PNG;
        /// <summary>
        /// 画像保存の拡張子
        /// </summary>
        public ImgType SaveImageType { get => _saveImageType; set => _saveImageType = value; }

        /// <summary>
        /// 保存時の保存データを取得するか
        /// </summary>
        private bool _setSaveData;
        /// <summary>
        /// 保存時の保存データを取得するか
        /// </summary>
        public bool SetSaveData { get => _setSaveData; set => _setSaveData = value; }

        /// <summary>
        /// 保存時の保存イメージを取得するか
        /// </summary>
        private bool _setImageData;
        /// <summary>
        /// 保存時の保存イメージを取得するか
        /// </summary>
        public bool SetImageData { get => _setImageData; set => _setImageData = value; }

        /// <summary>
        /// 保存されたデータ
        /// </summary>
        private string _saveData;
        /// <summary>
        /// 保存されたデータ
        /// </summary>
        public string SaveData => _saveData;

        /// <summary>
        /// 保存された画像データ
        /// </summary>
        private System.Drawing.Bitmap _imageData;
        /// <summary>
        /// 保存された画像データ
        /// </summary>
        public System.Drawing.Bitmap ImageData => _imageData;

        /// <summary>
        /// エコマップを起動する
        /// </summary>
        public void RunEcomap()
        {
            // A null, empty or mismatched key stops the run here, before any configuration is read
            // or form is created; the comparison is an ordinal, case-sensitive string match.
            if (string.IsNullOrEmpty(LauncherKey) || LauncherKey != ECOMAP_LAUNCHER_KEY)
            {
                Msgs.ShowErrorSystem();
                // Returning early leaves SaveData and ImageData unchanged, so they still hold any
                // result from an earlier successful run, or null if there was none.
                return;
            }


            // Configuration is read again on every call, and it happens before the form is
            // constructed.
            SysConfig.ReadConfig();
            // The post-dialog save and capture calls must stay inside this using block, because
            // they work on the closed but not yet disposed form.
            using (MainForm frm = new MainForm())
            {
                //表示の設定をする
                frm.ShowSplash = _showSplash;
                // Every feature flag defaults to true, so a feature is turned off only when the
                // caller sets its property to false before the run.
                frm.EnableNew = _enableNew;
                frm.EnableSave = _enableSave;
                frm.EnableImageSave = _enableImageSave;
                frm.EnableOpen = _enableOpen;
                frm.EnablePrint = _enablePrint;
                frm.EnableClipboard = _enableClipboard;
                frm.EnableSetting = _enableSetting;
                frm.CheckUpdate = _checkUpdate;
                // If DefaultCanvasSize was never assigned, the field's default value is passed on
                // unchanged.
                frm.DefaultCanvasSize = _defaultCanvasSize;

                //起動パスがある場合は設定
                if (!string.IsNullOrEmpty(_startupSavePath))
                {
                    // An empty string is treated like null, and the form's start-up path is then
                    // left at whatever it already holds.
                    frm.StartupSavePath = _startupSavePath;
                }
                //起動データがある場合は設定
                if (!string.IsNullOrEmpty(_startupSaveData))
                {
                    // When both a start-up path and start-up data are given, both are passed on;
                    // the launcher itself does not pick one.
                    frm.StartupSaveXml = _startupSaveData;
                }

                // The result of ShowDialog is ignored, so the save and capture steps below run
                // however the form was closed.
                frm.ShowDialog();

                //保存パスが指定可能ならば保存する
                if (!string.IsNullOrEmpty(_savePath))
                {
                    // With SavePath set, the file is written after every run, even if the user
                    // saved nothing or closed without changes.
                    frm.SaveFile(_savePath);
                }

                //画像保存パスが指定可能ならばファイルを保存する
                if (!string.IsNullOrEmpty(_saveImagePath))
                {
                    // SaveImageType is PNG unless the caller changed it.
                    frm.SaveImage(_saveImagePath, _saveImageType);
                }

                //保存文字列保存
                if (_setSaveData)
                {
                    // SaveData is refreshed only when SetSaveData is true; otherwise it keeps its
                    // earlier value.
                    _saveData = frm.GetSaveXml();
                }

                //画像保存
                if (_setImageData)
                {
                    // The as cast yields null, not an exception, when GetImage returns an image
                    // that is not a Bitmap, so ImageData can be null even with SetImageData true.
                    _imageData = frm.GetImage() as System.Drawing.Bitmap;
                }
            }
        }

        /// <summary>
        /// エコマップを起動する
        /// </summary>
        /// <param name="NotActivate">アクティベーション済みでないときのイベントハンドラ</param>
        public void RunEcomap(EventHandler NotActivate)
        {
            // This is the same key check as the parameterless overload; on failure the handler is
            // never subscribed.
            if (string.IsNullOrEmpty(LauncherKey) || LauncherKey != ECOMAP_LAUNCHER_KEY)
            {
                Msgs.ShowErrorSystem();
                // Like the other overload, an early return leaves earlier results in SaveData and
                // ImageData.
                return;
            }


            SysConfig.ReadConfig();
            // The NotActivation handler is attached first, before any setting is copied and before
            // the form is shown, so it is in place for the whole dialog.
            using (MainForm frm = new MainForm())
            {
                //アクティベーション済みでないときのイベントハンドラ
                frm.NotActivation += NotActivate;

                //表示の設定をする
                frm.ShowSplash = _showSplash;
                // Settings are copied exactly as in the parameterless overload; a change to one
                // copy needs the same change here.
                frm.EnableNew = _enableNew;
                frm.EnableSave = _enableSave;
                frm.EnableImageSave = _enableImageSave;
                frm.EnableOpen = _enableOpen;
                frm.EnablePrint = _enablePrint;
                frm.EnableClipboard = _enableClipboard;
                frm.EnableSetting = _enableSetting;
                frm.CheckUpdate = _checkUpdate;
                frm.DefaultCanvasSize = _defaultCanvasSize;

                //起動パスがある場合は設定
                if (!string.IsNullOrEmpty(_startupSavePath))
                {
                    // An empty path is skipped, the same as null.
                    frm.StartupSavePath = _startupSavePath;
                }
                //起動データがある場合は設定
                if (!string.IsNullOrEmpty(_startupSaveData))
                {
                    frm.StartupSaveXml = _startupSaveData;
                }

                // Execution blocks here until the user closes the form.
                frm.ShowDialog();

                //保存パスが指定可能ならば保存する
                if (!string.IsNullOrEmpty(_savePath))
                {
                    // The data file is written regardless of how the dialog ended.
                    frm.SaveFile(_savePath);
                }

                //画像保存パスが指定可能ならばファイルを保存する
                if (!string.IsNullOrEmpty(_saveImagePath))
                {
                    // The image file is written in SaveImageType's format to SaveImagePath.
                    frm.SaveImage(_saveImagePath, _saveImageType);
                }

                //保存文字列保存
                if (_setSaveData)
                {
                    // SaveData is updated only when SetSaveData is true.
                    _saveData = frm.GetSaveXml();
                }

                //画像保存
                if (_setImageData)
                {
                    // As above, a non-Bitmap image leaves ImageData null.
                    _imageData = frm.GetImage() as System.Drawing.Bitmap;
                }

                // Only this overload calls Common.ClearPen; it runs last, while the form still
                // exists, just before the using block disposes it.
                Common.ClearPen();
            }
        }
    }
}
