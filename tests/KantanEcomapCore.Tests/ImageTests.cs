/*
 * Checks the map exported as an image: saved in the format its extension names, returned to the
 * host, refused when the canvas is empty, and put on the clipboard. Each test drives one `Editor`
 * and answers its dialogs through `Modals.Run`. The first test measures the canvas image before
 * saving so that it can check the margin size on each saved file.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace KantanEcomapCore.Tests
{
    /// <summary>J12, J13: the map as an image file, for the host and on the clipboard.</summary>
    public class ImageTests
    {
        [Fact]
        public void TheImageIsSavedInTheFormatOfItsExtensionWithAWhiteMargin()
        {
            string dir = Ui.TempDir();
            using (var editor = new Editor())
            {
                editor.DropIcon(2, new Point(100, 100));
                Size drawn;
                // The canvas image is measured and disposed at once; the saved files are compared
                // against this size.
                using (Bitmap img = editor.Canvas.GetImg()) drawn = img.Size;

                // Each file name is paired with the leading bytes its format must begin with, so a
                // file saved under the wrong format fails even if `Bitmap` could still read it.
                var formats = new[] { ("map.png", new byte[] { 0x89, 0x50, 0x4E, 0x47 }), ("map.jpg", new byte[] { 0xFF, 0xD8 }), ("map.bmp", new byte[] { 0x42, 0x4D }) };
                foreach (var (name, magic) in formats)
                {
                    string file = Path.Combine(dir, name);
                    // The save button opens a file dialog, which `Modals.File` answers with this
                    // path.
                    Modals.Run(() => editor.Press("btnImageSave"), Modals.File(file));
                    Assert.Equal(magic, File.ReadAllBytes(file).Take(magic.Length));
                    using (var saved = new Bitmap(file))
                    {
                        // The saved picture is 20 pixels wider and taller than the canvas image;
                        // the host check below reads the drawing 10 pixels in, which fits 10
                        // pixels on each side.
                        Assert.Equal(new Size(drawn.Width + 20, drawn.Height + 20), saved.Size);
                        Color margin = saved.GetPixel(5, 5);
                        // The bound is just under 255 rather than exactly white, so JPEG
                        // compression noise near the edge does not fail the check.
                        Assert.True(margin.R > 250 && margin.G > 250 && margin.B > 250, margin.ToString());
                    }
                }

                // The host's calls give the same picture.
                string host = Path.Combine(dir, "host.bmp");
                Assert.True(editor.Form.SaveImage(host, ImgType.BMP));
                using (Bitmap image = editor.Form.GetImage())
                using (var saved = new Bitmap(host))
                {
                    Assert.Equal(saved.Size, image.Size);
                    // The pixel at 10 + 24 lies inside the icon dropped at (100, 100), past the
                    // margin.
                    Assert.Equal(Color.FromArgb(90, 190, 110).ToArgb(), image.GetPixel(10 + 24, 10 + 24).ToArgb());
                }
            }
        }

        [Fact]
        public void AnEmptyCanvasWarnsInsteadOfSavingCopyingOrPrinting()
        {
            using (var editor = new Editor())
            {
                // Each press is answered by one OK, and `Shown` records the three warning texts in
                // the order the buttons were pressed.
                Modals modals = Modals.Run(() =>
                {
                    editor.Press("btnImageSave");
                    editor.Press("btnClipboard");
                    editor.Press("btnPrint");
                }, Modals.Ok, Modals.Ok, Modals.Ok);

                Assert.Equal(new[]
                {
                    "キャンバスに何もないため、画像を保存できません。",
                    "キャンバスに何もないため、コピーできません。",
                    "キャンバスに何もないため、印刷できません。",
                }, modals.Shown);
                // The host calls report the empty canvas through their return values: `false` from
                // save and `null` from the image getter.
                Assert.False(editor.Form.SaveImage(Path.Combine(Ui.TempDir(), "none.png"), ImgType.PNG));
                Assert.Null(editor.Form.GetImage());
            }
        }

        [Fact]
        public void TheImageIsCopiedToTheClipboard()
        {
            using (var editor = new Editor())
            {
                editor.MakeText("コピー");
                // The clipboard is cleared first, so `ContainsImage` can only be true because of
                // the copy below.
                Clipboard.Clear();

                Modals modals = Modals.Run(() => editor.Press("btnClipboard"));

                // No dialog appears when there is something to copy.
                Assert.Empty(modals.Shown);
                Assert.True(Clipboard.ContainsImage());
            }
        }
    }
}
