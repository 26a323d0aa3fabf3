/*
 * Builds a control shaped like the trashbox resource image. The image is set as the background,
 * and the control's region is cut down to the image's non-white pixels, so only the drawn part
 * shows and receives the mouse.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace KantanEcomapCore.Base
{
    internal class TrashBox : Control
    {
        public TrashBox()
        {
            this.BackgroundImage = KantanEcomapCore.Properties.Resources.trashbox;
            // 画像の塗りつぶされた部分だけでコントロールの範囲を作る
            using (Bitmap bitmap = KantanEcomapCore.Properties.Resources.trashbox)
            {
                using (GraphicsPath path = new GraphicsPath())
                {
                    // Pixels are compared by full ARGB value, so a transparent or near-white pixel
                    // does not match and stays inside the region.
                    int white = Color.White.ToArgb();
                    // 画像のピクセルを走査する
                    for (int i = 0; i < bitmap.Width; i++)
                    {
                        for (int j = 0; j < bitmap.Height; j++)
                        {
                            // 塗られたピクセルの場合はコントロールの範囲として登録する
                            if (bitmap.GetPixel(i, j).ToArgb() != white)
                                path.AddRectangle(new Rectangle(i, j, 1, 1));
                        }
                    }
                    // Each filled pixel added one 1x1 rectangle, so a 10x10 image with no white
                    // pixels gives 100 rectangles that merge into one 10x10 region.
                    this.Region = new Region(path);
                }
            }
        }
    }
}
