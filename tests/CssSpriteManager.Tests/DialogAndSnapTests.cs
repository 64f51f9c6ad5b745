/*
 * Checks two small parts of the program. The version dialog must take its title, label and button
 * texts from its resources and dispose itself when OK is clicked. SnapPointController must pick a
 * snap target for a moving panel from the neighbouring panels and the canvas registered on it,
 * then answer whether a target is in reach before giving the snapped location.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace CssSpriteManager.Tests
{
    public class DialogAndSnapTests
    {
        [Fact]
        public void VersionDialogTakesItsTextsFromItsResourcesAndClosesOnOk()
        {
            VersionForm form = new VersionForm();
            form.Show();

            Assert.Equal("バージョン情報", form.Text);
            Assert.StartsWith("CssSpriteManager", form.Controls.Find("label1", false)[0].Text);
            Button ok = (Button)form.Controls.Find("OkButton", false)[0];
            Assert.Equal("OK", ok.Text);
            // Clicking OK must close a dialog shown with Show, which disposes it, so IsDisposed
            // proves the dialog closed.
            ok.PerformClick();
            Assert.True(form.IsDisposed);
        }

        /// <summary>
        /// Gives each panel only a location and a size, which is all these tests hand to the snap
        /// logic.
        /// </summary>
        private static Panel PanelAt(int left, int top, int width, int height)
        {
            return new Panel { Location = new Point(left, top), Size = new Size(width, height) };
        }

        [Fact]
        public void SnapTakesTheNearestCornerAndAlignsTheNearEdgeToIt()
        {
            SnapPointController controller = new SnapPointController(PanelAt(50, 50, 50, 50));
            // Corners (103,20) 33, (103,45) 8, (133,20) 63 and (133,45) 38 away; the canvas's
            // nearest, (0,0), is 100 away.
            controller.AddPanel(PanelAt(103, 20, 30, 25));
            controller.AddCanvas(new CanvasPanel { Size = new Size(400, 300) });

            Assert.True(controller.IsWithinSnapArea());
            // 103 lies right of the panel's middle, so its right edge goes there; 45 lies above
            // the middle, so its top does.
            Assert.Equal(new Point(53, 45), controller.GetSnapPoint());
        }

        [Fact]
        public void SnapReachesLessThan100Pixels()
        {
            SnapPointController far = new SnapPointController(PanelAt(150, 100, 50, 50));
            far.AddPanel(PanelAt(300, 100, 10, 10));
            far.AddCanvas(new CanvasPanel { Size = new Size(400, 300) });
            // The neighbour's corner (300,100) is 100 away from the moving panel's corner
            // (200,100), and the canvas's (0,0) is farther still, so a distance of exactly 100 is
            // out of reach.
            Assert.False(far.IsWithinSnapArea());

            SnapPointController near = new SnapPointController(PanelAt(150, 100, 50, 50));
            near.AddPanel(PanelAt(299, 100, 10, 10));
            // One pixel closer, 99 away, is within reach, even with no canvas added.
            Assert.True(near.IsWithinSnapArea());
            // 299 lies right of the moving panel's middle, so its right edge goes there: 299 - 50
            // = 249; 100 lies above the middle, so the top stays at 100.
            Assert.Equal(new Point(249, 100), near.GetSnapPoint());
        }
    }
}
