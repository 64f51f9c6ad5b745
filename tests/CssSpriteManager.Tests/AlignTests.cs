/*
 * Exercises Edit > Align on a shown MainForm. Helpers drop generated PNG parts onto the canvas and
 * read the dialog's private bgWorker by reflection. A WinForms Timer polls the open AlignForm
 * while canvas.AlignParts is still running. The tests check that the result fills the smallest
 * area without overlap at the expected fill rate, and that twelve equal parts form a 4×3 grid.
 * They also check that undo, or a cancel during the search, restores the 400×300 canvas and the
 * earlier positions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace CssSpriteManager.Tests
{
    /// <summary>
    /// Edit > Align: the dialog drives AlignController with its BackgroundWorker, and the canvas
    /// applies the layout on OK.
    /// </summary>
    public class AlignTests
    {
        private static CanvasPanel CanvasWithParts(MainForm form, params Size[] sizes)
        {
            string folder = TestUtil.NewFolder();
            CanvasPanel canvas = TestUtil.Canvas(form);
            for (int index = 0; index < sizes.Length; index++)
            {
                string file = TestUtil.WritePng(folder, "p" + index + ".png", sizes[index].Width, sizes[index].Height, Color.Red);
                // Each drop lands 20 px right and 10 px down from the last; index 2 lands at (140,
                // 70).
                TestUtil.Drop(canvas, new Point(100 + 20 * index, 50 + 10 * index), file);
            }
            return canvas;
        }

        private static BackgroundWorker Worker(AlignForm alignForm)
        {
            // The field is private; renaming bgWorker breaks these tests.
            return (BackgroundWorker)typeof(AlignForm).GetField("bgWorker", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(alignForm);
        }

        /// <summary>
        /// Runs Edit > Align and, every 20 ms while its dialog is open, hands the dialog to watch
        /// until watch returns true.
        /// </summary>
        private static void AlignWatching(CanvasPanel canvas, Func<AlignForm, bool> watch)
        {
            // Ticks arrive on the UI thread, so they fire while AlignParts is still inside its
            // dialog. Disposing at the end of the using block stops the timer even if watch never
            // returns true.
            using (Timer timer = new Timer())
            {
                timer.Interval = 20;
                timer.Tick += delegate
                {
                    // Null on ticks before the dialog is shown or after it has closed.
                    AlignForm alignForm = Application.OpenForms.OfType<AlignForm>().FirstOrDefault();
                    if (alignForm != null && watch(alignForm))
                    {
                        timer.Stop();
                    }
                };
                timer.Start();

                canvas.AlignParts();
            }
        }

        [Fact]
        public void AlignArrangesPartsWithoutOverlapIntoTheSmallestAreaAndUndoRestores()
        {
            using (MainForm form = TestUtil.ShowMainForm())
            {
                CanvasPanel canvas = CanvasWithParts(form, new Size(30, 20), new Size(20, 20), new Size(20, 10));
                Point[] before = canvas.Controls.Cast<Control>().Select(part => part.Location).ToArray();

                TestUtil.Item(form, "alignToolStripMenuItem").PerformClick();

                Rectangle[] placed = canvas.Controls.Cast<Control>().Select(part => part.Bounds).ToArray();
                // The parts cover 600 + 400 + 200 = 1200 px, and the expected area of 70×20 holds
                // them in a row of height 20.
                Assert.Equal(new Size(70, 20), canvas.Size);
                Assert.All(placed, bounds => Assert.True(new Rectangle(Point.Empty, canvas.Size).Contains(bounds)));
                for (int i = 0; i < placed.Length; i++)
                {
                    for (int j = i + 1; j < placed.Length; j++)
                    {
                        Assert.False(placed[i].IntersectsWith(placed[j]));
                    }
                }
                // (600 + 400 + 200) * 100 / (70 * 20)
                Assert.Equal(MessageResources.FILLING_RATE_TEXT + "85%", TestUtil.Item(form, "toolStripStatusLabelRight").Text);

                // Undo must restore both the canvas size and every part's location, compared in
                // control order.
                canvas.Undo();
                Assert.Equal(new Size(400, 300), canvas.Size);
                Assert.Equal(before, canvas.Controls.Cast<Control>().Select(part => part.Location).ToArray());
            }
        }

        [Fact]
        public void PartsOfOneSizeFormTheSquarestGrid()
        {
            using (MainForm form = TestUtil.ShowMainForm())
            {
                // Twelve 30×20 parts cover 7200 px, and 120×60 covers exactly that, so the rate
                // shown is 100%.
                CanvasPanel canvas = CanvasWithParts(form, Enumerable.Repeat(new Size(30, 20), 12).ToArray());
                string shownRate = null;
                // Reads the dialog's fill rate as it closes.
                AlignWatching(canvas, alignForm =>
                {
                    // FormClosed reads the label after its last update, and returning true stops
                    // polling after the first tick that finds the dialog.
                    alignForm.FormClosed += delegate { shownRate = alignForm.Controls.Find("fillingRateLabel", false)[0].Text; };
                    return true;
                });

                Assert.Equal(MessageResources.FILLING_RATE_TEXT + "100%", shownRate);
                Assert.Equal(new Size(120, 60), canvas.Size);
                // Sorting by Y and then X makes the check independent of control order.
                Point[] cells = canvas.Controls.Cast<Control>().Select(part => part.Location)
                    .OrderBy(point => point.Y).ThenBy(point => point.X).ToArray();
                // Row-major cells: index 5 gives (30 × 1, 20 × 1) = (30, 20).
                Point[] grid = Enumerable.Range(0, 12).Select(index => new Point(30 * (index % 4), 20 * (index / 4))).ToArray();
                Assert.Equal(grid, cells);
            }
        }

        [Fact]
        public void CancelWhileTheSearchRunsLeavesEverythingAsItWas()
        {
            using (MainForm form = TestUtil.ShowMainForm())
            {
                CanvasPanel canvas = CanvasWithParts(form, new Size(30, 20), new Size(20, 20), new Size(20, 10));
                Point[] before = canvas.Controls.Cast<Control>().Select(part => part.Location).ToArray();
                bool clicked = false;
                // The search ends with a pause of 200 ms, so Cancel is clicked while it runs.
                AlignWatching(canvas, alignForm =>
                {
                    // Clicking only while the worker is busy sends FormClosing down its cancel
                    // path; once clicked is set, polling stops.
                    if (Worker(alignForm).IsBusy)
                    {
                        clicked = true;
                        ((Button)alignForm.Controls.Find("cancelButton", false)[0]).PerformClick();
                    }
                    return clicked;
                });

                Assert.True(clicked);
                Assert.Equal(new Size(400, 300), canvas.Size);
                Assert.Equal(before, canvas.Controls.Cast<Control>().Select(part => part.Location).ToArray());
                // With one part fewer after Undo, the last drop was undone, so the cancelled run
                // added no history entry.
                canvas.Undo();
                Assert.Equal(before.Length - 1, canvas.Controls.Count);
            }
        }
    }
}
