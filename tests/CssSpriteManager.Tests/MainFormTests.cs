/*
 * Drives the main window the way a user would: files dropped on the canvas become parts, arrow
 * keys, menu items and shortcuts edit them, and the canvas exports a bitmap, CSS and HTML. Each
 * test writes solid PNGs to a fresh temporary folder, shows a MainForm, and reaches the canvas and
 * the status labels through TestUtil, which calls the protected drop and key handlers by
 * reflection. Status texts are built from MessageResources, so the checks follow the resource
 * strings rather than fixed wording.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace CssSpriteManager.Tests
{
    /// <summary>
    /// What the main window does, through MainForm and the canvas as MainForm joins them.
    /// </summary>
    public class MainFormTests
    {
        [Fact]
        public void StartShowsAnEmptyCanvasWithNothingToUndo()
        {
            using (MainForm form = TestUtil.ShowMainForm())
            {
                CanvasPanel canvas = TestUtil.Canvas(form);
                // This 400 by 300 start size is the denominator of the filling rate and the size
                // of the exported bitmap in the later tests.
                Assert.Equal(new Size(400, 300), canvas.Size);
                Assert.True(canvas.AllowDrop);
                Assert.False(canvas.HasPartsImage);
                Assert.False(canvas.CanUndo());
                Assert.Equal(MessageResources.INITIAL_STATUS_TEXT, TestUtil.Item(form, "toolStripStatusLabelLeft").Text);
                // With no parts the rate reads 0%.
                Assert.Equal(MessageResources.FILLING_RATE_TEXT + "0%", TestUtil.Item(form, "toolStripStatusLabelRight").Text);
            }
        }

        [Fact]
        public void DroppedFilesBecomeNamedPartsAtTheDropPointInOneUndoStep()
        {
            string folder = TestUtil.NewFolder();
            string red = TestUtil.WritePng(folder, "red.png", 100, 60, Color.Red);
            string blue = TestUtil.WritePng(folder, "blue.png", 60, 50, Color.Blue);
            using (MainForm form = TestUtil.ShowMainForm())
            {
                CanvasPanel canvas = TestUtil.Canvas(form);
                // Both files go to the one drop point; they are not spread apart.
                TestUtil.Drop(canvas, new Point(30, 40), red, blue);

                // Each part takes its file name as ImageName, which Part looks up. The rate below
                // works out to 9000 pixels over 120000, which is 7.5, and shows as 7%, so the
                // fraction is dropped rather than rounded.
                Assert.Equal(new Point(30, 40), TestUtil.Part(canvas, "red.png").Location);
                Assert.Equal(new Point(30, 40), TestUtil.Part(canvas, "blue.png").Location);
                // (6000 + 3000) * 100 / (400 * 300)
                Assert.Equal(MessageResources.FILLING_RATE_TEXT + "7%", TestUtil.Item(form, "toolStripStatusLabelRight").Text);

                // A single drop of two files is one step, so one Undo removes both parts and
                // leaves nothing more to undo.
                canvas.Undo();
                Assert.False(canvas.HasPartsImage);
                Assert.False(canvas.CanUndo());
            }
        }

        [Fact]
        public void ArrowKeysMoveTheFocusedPartAndARunOfPressesIsOneUndoStep()
        {
            string folder = TestUtil.NewFolder();
            string icon = TestUtil.WritePng(folder, "icon.png", 8, 6, Color.Green);
            using (MainForm form = TestUtil.ShowMainForm())
            {
                CanvasPanel canvas = TestUtil.Canvas(form);
                TestUtil.Drop(canvas, new Point(10, 20), icon);
                PartsImagePanel part = TestUtil.Part(canvas, "icon.png");

                TestUtil.Press(part, Keys.Right);
                TestUtil.Press(part, Keys.Right);
                TestUtil.Press(part, Keys.Right);
                TestUtil.Press(part, Keys.Up);
                // Each press moves the part one pixel: three Rights take x from 10 to 13, and one
                // Up takes y from 20 to 19.
                Assert.Equal(new Point(13, 19), part.Location);
                Assert.Equal(MessageResources.IMAGENAME_TITLE + ": icon.png", TestUtil.Item(form, "imageNameStatusLabel").Text);
                // The size label reads left, top, width, height after the moves.
                Assert.Equal(MessageResources.SIZE_TITLE + ": 13, 19, 8, 6", TestUtil.Item(form, "sizeStatusLabel").Text);

                // One Undo reverts all four presses together, back to the drop point. CanUndo
                // stays true because the drop itself can still be undone.
                canvas.Undo();
                Assert.Equal(new Point(10, 20), TestUtil.Part(canvas, "icon.png").Location);
                Assert.True(canvas.CanUndo());
            }
        }

        [Fact]
        public void UndoAndRedoMenuItemsAndShortcutsRestoreTheStates()
        {
            string folder = TestUtil.NewFolder();
            string icon = TestUtil.WritePng(folder, "icon.png", 8, 6, Color.Green);
            using (MainForm form = TestUtil.ShowMainForm())
            {
                CanvasPanel canvas = TestUtil.Canvas(form);
                TestUtil.Drop(canvas, new Point(10, 20), icon);
                // One Down press moves the part from (10,20) to (10,21).
                TestUtil.Press(TestUtil.Part(canvas, "icon.png"), Keys.Down);

                // A shortcut reaches the form as a key message from one of its controls.
                Message key = Message.Create(canvas.Handle, 0x100, IntPtr.Zero, IntPtr.Zero);
                // Before any undo there is nothing to redo, and ProcessCmdKey then returns false
                // for Ctrl+Y.
                Assert.False((bool)TestUtil.Invoke(form, "ProcessCmdKey", key, Keys.Control | Keys.Y));

                // The menu item undoes the Down move.
                TestUtil.Item(form, "undoToolStripMenuItem").PerformClick();
                Assert.Equal(new Point(10, 20), TestUtil.Part(canvas, "icon.png").Location);
                // Ctrl+Z is handled and undoes the drop, which empties the canvas.
                Assert.True((bool)TestUtil.Invoke(form, "ProcessCmdKey", key, Keys.Control | Keys.Z));
                Assert.False(canvas.HasPartsImage);
                // Ctrl+Y redoes the drop, then the menu item redoes the move, so the shortcuts and
                // the menu share one history. After the last redo, CanRedo is false.
                Assert.True((bool)TestUtil.Invoke(form, "ProcessCmdKey", key, Keys.Control | Keys.Y));
                TestUtil.Item(form, "redoToolStripMenuItem").PerformClick();
                Assert.Equal(new Point(10, 21), TestUtil.Part(canvas, "icon.png").Location);
                Assert.False(canvas.CanRedo());
            }
        }

        [Fact]
        public void ExportedImageHoldsEachPartAtItsPlace()
        {
            string folder = TestUtil.NewFolder();
            string red = TestUtil.WritePng(folder, "red.png", 10, 10, Color.Red);
            string blue = TestUtil.WritePng(folder, "blue.png", 10, 10, Color.Blue);
            using (MainForm form = TestUtil.ShowMainForm())
            {
                CanvasPanel canvas = TestUtil.Canvas(form);
                TestUtil.Drop(canvas, new Point(0, 0), red);
                TestUtil.Drop(canvas, new Point(5, 5), blue);
                string exported = Path.Combine(folder, "sprite.png");

                // The export covers the whole canvas rather than only the area the parts fill.
                canvas.ExportImage(exported, ImageFormat.Png);

                using (Bitmap bitmap = new Bitmap(exported))
                {
                    Assert.Equal(new Size(400, 300), bitmap.Size);
                    // (2,2) lies inside the red part only.
                    Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(2, 2).ToArgb());
                    // (7,7) lies inside both parts (red covers 0 to 9, blue 5 to 14), and the
                    // later drop is drawn over the earlier one.
                    Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(7, 7).ToArgb());
                    // Outside every part the exported background is fully transparent.
                    Assert.Equal(0, bitmap.GetPixel(20, 20).A);
                }
            }
        }

        [Fact]
        public void CssAndHtmlNameEachPartByItsImageFromBackToFront()
        {
            string folder = TestUtil.NewFolder();
            string icon = TestUtil.WritePng(folder, "icon.png", 16, 8, Color.Red);
            string logo = TestUtil.WritePng(folder, "site.logo.png", 20, 10, Color.Blue);
            using (MainForm form = TestUtil.ShowMainForm())
            {
                CanvasPanel canvas = TestUtil.Canvas(form);
                TestUtil.Drop(canvas, new Point(40, 16), icon);
                // The logo is dropped second, so it comes after the icon in both the CSS and the
                // HTML.
                TestUtil.Drop(canvas, new Point(0, 0), logo);

                string nl = System.Environment.NewLine;
                // The shared SPRITE rule names the given file. Each part's rule gives its size and
                // its location negated, so (40,16) becomes -40px -16px and (0,0) is written -0px
                // -0px. Its class is the file name with only the last extension removed.
                Assert.Equal(".SPRITE{" + nl + "    background-image: url('sprite.png');" + nl
                    + "    background-repeat: no-repeat;" + nl + "}" + nl + nl
                    + ".icon{" + nl + "    width: 16px;" + nl + "    height: 8px;" + nl
                    + "    background-position: -40px -16px;" + nl + "}" + nl + nl
                    + ".site.logo{" + nl + "    width: 20px;" + nl + "    height: 10px;" + nl
                    + "    background-position: -0px -0px;" + nl + "}" + nl + nl,
                    canvas.GenerateCss("sprite.png"));
                // The HTML has one div per part, in the same order as the CSS, each carrying
                // SPRITE and the part's class.
                Assert.Equal("<div class=\"SPRITE icon\"></div>" + nl + "<div class=\"SPRITE site.logo\"></div>" + nl,
                    canvas.GenerateHtml());
            }
        }
    }
}
