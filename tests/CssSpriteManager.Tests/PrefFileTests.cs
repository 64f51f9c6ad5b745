/*
 * Checks the .pref layout format at two levels. At the top, a canvas is saved to a stream and
 * opened into a fresh canvas built by MainForm. Beneath that, PrefFileCtrl writes and reads single
 * items on raw bytes. Each item's key and value are enclosed in control codes. The reader returns
 * one item per call and null at the end of the stream, and throws with a MessageResources text
 * naming the missing control code or the item when the framing is broken.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Xunit;

namespace CssSpriteManager.Tests
{
    /// <summary>
    /// Saving and opening a layout, and the rules of the .pref format beneath them.
    /// </summary>
    public class PrefFileTests
    {
        [Fact]
        public void SavedLayoutOpensWithItsCanvasSizeAndParts()
        {
            string folder = TestUtil.NewFolder();
            string red = TestUtil.WritePng(folder, "red.png", 12, 8, Color.Red);
            string blue = TestUtil.WritePng(folder, "青.png", 6, 4, Color.Blue);
            using (MainForm form = TestUtil.ShowMainForm())
            {
                CanvasPanel canvas = TestUtil.Canvas(form);
                // The canvas is resized before saving, so the test proves the size is stored and
                // does not just match the 400 by 300 default.
                canvas.Size = new Size(90, 70);
                TestUtil.Drop(canvas, new Point(3, 5), red);
                TestUtil.Drop(canvas, new Point(7, 1), blue);
                MemoryStream stream = new MemoryStream();
                canvas.SaveCurrentPrefToStream(stream);
                // Saving clears the edited flag.
                Assert.False(canvas.IsEdited);

                // Invokes the form's non-public CreateCanvas by reflection to get a fresh canvas
                // to open into.
                CanvasPanel opened = (CanvasPanel)TestUtil.Invoke(form, "CreateCanvas");
                // Saving leaves the stream at its end, so it must be rewound before reading.
                stream.Position = 0;
                opened.OpenPrefFromStream(stream);

                Assert.Equal(new Size(90, 70), opened.Size);
                // The opened canvas lists the later drop first, and the non-ASCII name comes back
                // intact.
                Assert.Equal(new[] { "青.png", "red.png" }, opened.Controls.Cast<PartsImagePanel>().Select(part => part.ImageName));
                Assert.Equal(new Point(3, 5), TestUtil.Part(opened, "red.png").Location);
                Assert.Equal(new Point(7, 1), TestUtil.Part(opened, "青.png").Location);
                // (11,7) is the far corner of the 12 by 8 image, so the bitmap came back at full
                // size.
                Assert.Equal(Color.Red.ToArgb(), ((Bitmap)TestUtil.Part(opened, "red.png").BackgroundImage).GetPixel(11, 7).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), ((Bitmap)TestUtil.Part(opened, "青.png").BackgroundImage).GetPixel(0, 0).ToArgb());
                // Opening a layout leaves it unedited and with no undo history.
                Assert.False(opened.IsEdited);
                Assert.False(opened.CanUndo());
            }
        }

        [Fact]
        public void NegativeNumbersNonAsciiAndEmptyNamesAndControlBytesComeBackAsWritten()
        {
            // A fixed seed makes the noise image, and so its PNG bytes, the same on every run.
            Random random = new Random(1);
            Bitmap noise = new Bitmap(16, 16);
            for (int x = 0; x < 16; x++)
            {
                for (int y = 0; y < 16; y++)
                {
                    noise.SetPixel(x, y, Color.FromArgb(random.Next(256), random.Next(256), random.Next(256)));
                }
            }
            MemoryStream png = new MemoryStream();
            noise.Save(png, ImageFormat.Png);
            // These byte values appear inside the encoded image, so image data containing them
            // must survive the round trip unchanged.
            Assert.Contains((byte)0xFD, png.ToArray());
            Assert.Contains((byte)0xFE, png.ToArray());
            Assert.Contains((byte)0xFF, png.ToArray());

            MemoryStream stream = new MemoryStream();
            // A negative number checks that signed values are stored as written.
            PrefFileCtrl.WriteItem(stream, ItemType.PANEL_LEFT, -305);
            PrefFileCtrl.WriteItem(stream, ItemType.PANEL_IMAGENAME, "アイコン.png");
            PrefFileCtrl.WriteItem(stream, ItemType.PANEL_IMAGE, noise);
            PrefFileCtrl.WriteItem(stream, ItemType.PANEL_IMAGENAME, "");
            // Only the first 14 bytes are pinned down: the whole first item and the start of the
            // second.
            Assert.Equal(new byte[] { 0xFE, 0xFE, 1, 1, 0xFE, 0xFE, 0xFD, 0xFD, 0xFA, 3, 0, 5, 0xFD, 0xFD },
                stream.ToArray().Take(14));
            // The stream is rewound so the items are read back from the start.
            stream.Position = 0;

            ItemData left = PrefFileCtrl.ReadNextItemData(stream);
            Assert.Equal(ItemType.PANEL_LEFT, left.Key);
            Assert.Equal(-305, left.Value);
            Assert.Equal("アイコン.png", PrefFileCtrl.ReadNextItemData(stream).Value);
            Bitmap image = (Bitmap)PrefFileCtrl.ReadNextItemData(stream).Value;
            for (int x = 0; x < 16; x++)
            {
                for (int y = 0; y < 16; y++)
                {
                    // The image comes back as a Bitmap rather than as PNG bytes, so it is compared
                    // pixel by pixel.
                    Assert.Equal(noise.GetPixel(x, y), image.GetPixel(x, y));
                }
            }
            // An empty name comes back as an empty string, not null.
            Assert.Equal("", PrefFileCtrl.ReadNextItemData(stream).Value);
            // Past the last item the reader returns null instead of throwing.
            Assert.Null(PrefFileCtrl.ReadNextItemData(stream));
        }

        [Fact]
        public void ForeignOrCutShortDataIsRejected()
        {
            // A stream that starts with the PNG signature instead of a key control code is
            // rejected, and the message names the key control code.
            Exception foreign = Assert.ThrowsAny<Exception>(
                () => PrefFileCtrl.ReadNextItemData(new MemoryStream(new byte[] { 0x89, 0x50, 0x4E, 0x47 })));
            Assert.Equal(MessageResources.NO_CONTROL_CODE + PrefFileCtrl.CTRLBYTE_KEY, foreign.Message);
            // An item whose value enclosure holds no bytes fails with a length error naming
            // PANEL_LEFT.
            Exception noNumber = Assert.ThrowsAny<Exception>(() => PrefFileCtrl.ReadNextItemData(
                new MemoryStream(new byte[] { 0xFE, 0xFE, 1, 1, 0xFE, 0xFE, 0xFD, 0xFD, 0xFD, 0xFD })));
            Assert.Equal(MessageResources.INVALID_DATA_LENGTH + ItemType.PANEL_LEFT, noNumber.Message);

            MemoryStream stream = new MemoryStream();
            PrefFileCtrl.WriteItem(stream, ItemType.PANEL_IMAGENAME, "icon.png");
            byte[] whole = stream.ToArray();
            // Cutting two bytes off the end reports the value control code as missing.
            Exception noEnd = Assert.ThrowsAny<Exception>(
                () => PrefFileCtrl.ReadNextItemData(new MemoryStream(whole.Take(whole.Length - 2).ToArray())));
            Assert.Equal(MessageResources.NO_DATA + PrefFileCtrl.CTRLBYTE_VALUE, noEnd.Message);
            // Cutting only one byte reports the value as not enclosed, so the reader tells a
            // missing end from a partial one.
            Exception halfEnd = Assert.ThrowsAny<Exception>(
                () => PrefFileCtrl.ReadNextItemData(new MemoryStream(whole.Take(whole.Length - 1).ToArray())));
            Assert.Equal(MessageResources.NOT_ENCLOSED_IN_CONTROL_CODE + PrefFileCtrl.CTRLBYTE_VALUE, halfEnd.Message);
        }
    }
}
