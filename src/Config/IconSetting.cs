/*
 * Holds one icon entry: an id, an image path and the bitmap loaded from that path, which starts as
 * the notfound resource. The constructor and ResetImgFile load the image only when the file
 * exists. On a missing file or a load error they log and keep the bitmap they already had.
 * ResetImgFile swaps in the new bitmap before it disposes the old one.
 */
#region

using System;
using System.Drawing;
using System.IO;
using KantanEcomapCore.Properties;

#endregion

namespace KantanEcomapCore.Config
{
    internal class IconSetting
    {
        #region フィールド

        /// <summary>ID</summary>
        private string _id = "";

        /// <summary>画像ファイル</summary>
        private string _imgFile = "";

        /// <summary>アイコン画像</summary>
        private Bitmap _img = Resources.notfound;

        #endregion

        #region プロパティ

        /// <summary>ID</summary>
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>ファイル名</summary>
        public string ImgFile
        {
            get { return _imgFile; }
            set { _imgFile = value; }
        }

        /// <summary>アイコン画像</summary>
        public Bitmap Img
        {
            get { return _img; }
            set { _img = value; }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="imgFile">画像ファイル</param>
        public IconSetting(string id, string imgFile)
        {
            _id = id;
            // The path is stored before any load is tried, so ImgFile can name a file that was
            // never read.
            _imgFile = imgFile;
            try {
                if (File.Exists(_imgFile)) {
                    // Image.FromFile keeps the file locked while the bitmap lives. Any exception
                    // here, including a failed cast to Bitmap, is logged below and leaves the
                    // notfound image in place.
                    _img = (Bitmap)Image.FromFile(_imgFile);
                }
                else {
                    Logger.Write(Logger.Lv.Warn, "画像ファイルの読込に失敗しました。 " + imgFile);
                }
            }
            catch (Exception e) {
                Logger.Write(Logger.Lv.Error, "画像ファイルの読込時にエラーが発生しました。 " + imgFile + " " + e.Message);
            }
        }

        #endregion
        
        #region メソッド

        /// <summary>
        /// 画像ファイルを置き換える
        /// </summary>
        /// <param name="imgFile">画像ファイル</param>
        public void ResetImgFile(string imgFile)
        {
            // The path changes even when the new file turns out to be missing or unreadable.
            _imgFile = imgFile;
            try {
                if (File.Exists(_imgFile)) {
                    // The image it replaces is released, and with it the lock on its file.
                    Bitmap img = _img;
                    // The new bitmap is loaded before the old one is disposed, so if loading
                    // throws, _img still holds the previous image.
                    _img = (Bitmap)Image.FromFile(_imgFile);
                    img.Dispose();
                }
                else {
                    Logger.Write(Logger.Lv.Warn, "画像ファイルの読込に失敗しました。 " + imgFile);
                }
            }
            catch (Exception e) {
                Logger.Write(Logger.Lv.Error, "画像ファイルの読込時にエラーが発生しました。 " + imgFile + " " + e.Message);
            }
        }

        #endregion
    }
}
