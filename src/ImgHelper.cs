/*
 * Bitmap utilities for borders, shrinking, saving and disposal. AddMargin and ResizeImg take the
 * bitmap by ref: they dispose the caller's image and point the reference at a new one, so callers
 * must not keep other references to the old bitmap.
 */
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;

namespace KantanEcomapCore
{
    /// <summary>
    /// 画像関連
    /// </summary>
    internal static class ImgHelper
    {
        /// <summary>
        /// 画像のDispose
        /// </summary>
        /// <param name="img"></param>
        /// <param name="g"></param>
        public static void RunDispose(Image img, Graphics g)
        {
            // Graphics is disposed before the image it may draw on; either argument may be null.
            if (g != null)
                g.Dispose();
            if (img != null)
                img.Dispose();
        }

        /// <summary>
        /// イメージに縁取り（白）を付ける
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        public static void AddMargin(ref Bitmap img)
        {
            // A null input becomes a 1x1 bitmap, so the result is a 21x21 white square.
            if (img == null)
                img = new Bitmap(1, 1);

            int margin = 10;
            // Adds 10 pixels per side; for example, a 100x50 image becomes 120x70 with the
            // original drawn at (10,10).
            Bitmap bitmap = new Bitmap(img.Width + margin * 2, img.Height + margin * 2);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(System.Drawing.Color.White);
                g.DrawImage(img, margin, margin);
            }
            img.Dispose();
            img = bitmap;
        }

        /// <summary>
        /// 画像のサイズ変更
        /// </summary>
        /// <param name="img"></param>
        /// <param name="maxWidth"></param>
        /// <param name="maxHeight"></param>
        public static void ResizeImg(ref Bitmap img, int maxWidth, int maxHeight)
        {
            // Only shrinks; an image already within both limits is returned unchanged.
            if (img.Width <= maxWidth && img.Height <= maxHeight)
                return;

            float resizeWidth = (float)maxWidth / (float)img.Width;
            float resizeHeight = (float)maxHeight / (float)img.Height;
            // Uses the smaller ratio so both limits hold and the aspect ratio is kept. For
            // 2000x1000 into 800x600, the ratios are 0.4 and 0.6, giving 800x400; the int casts
            // truncate fractional sizes.
            float resize = resizeWidth < resizeHeight ? resizeWidth : resizeHeight;
            Bitmap bitmap = new Bitmap((int)(img.Width * resize), (int)(img.Height * resize));
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.DrawImage(img, 0, 0, bitmap.Width, bitmap.Height);
                g.Dispose();
            }
            img.Dispose();
            img = bitmap;
        }

        /// <summary>
        /// 画像の保存
        /// </summary>
        /// <param name="img"></param>
        /// <param name="file"></param>
        /// <param name="type"></param>
        public static void SaveImg(Bitmap img, string file, ImgType type)
        {
            if (type == ImgType.BMP)
            {
                img.Save(file, ImageFormat.Bmp);
            }
            else if (type == ImgType.PNG)
            {
                img.Save(file, ImageFormat.Png);
            }
            else
            {
                //ImageCodecInfoを取得
                ImageCodecInfo ici = null;
                // Any type other than BMP or PNG is saved as JPEG at quality 95, using the encoder
                // found by MIME type.
                foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
                {
                    if (codec.MimeType == "image/jpeg")
                    {
                        ici = codec;
                        break;
                    }
                }
                //EncoderParameters: エンコーダの設定
                EncoderParameters ep = new EncoderParameters(1);
                ep.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 95L);
                //Jpeg画像として保存
                img.Save(file, ici, ep);
            }
        }
    }
}
