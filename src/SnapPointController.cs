/*
 * Finds, for one moving part, the nearest candidate corner among the other parts and the canvas,
 * and turns it into a top-left position for that part. Callers add candidates with AddPanel and
 * AddCanvas, then call IsWithinSnapArea and GetSnapPoint. Each instance serves one check, since
 * the nearest distance it holds can only shrink.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CssSpriteManager
{
    internal class SnapPointController
    {
        /// <summary>
        /// A distance below this counts as a snap; it is the horizontal gap plus the vertical gap.
        /// </summary>
        private const int MAX_SNAPPOINT_DISTANCE = 100;
        private Point nearestPoint;
        private Panel targetPanel;
        /// <summary>
        /// Starts at int.MaxValue so the first point always wins; with no points added,
        /// IsWithinSnapArea is false. On a tie the earlier point is kept.
        /// </summary>
        private int nearestDistance = int.MaxValue;

        internal SnapPointController(Panel targetPanel)
        {
            this.targetPanel = targetPanel;
        }

        internal void AddPanel(Panel panel)
        {
            AddPoint(panel.Left, panel.Top);
            AddPoint(panel.Left, panel.Top + panel.Height);
            AddPoint(panel.Left + panel.Width, panel.Top);
            AddPoint(panel.Left + panel.Width, panel.Top + panel.Height);
        }

        internal void AddCanvas(CanvasPanel canvas)
        {
            AddPoint(0, 0);
            AddPoint(0, canvas.Height);
            AddPoint(canvas.Width, 0);
            AddPoint(canvas.Width, canvas.Height);
        }

        private void AddPoint(int x, int y)
        {
            int currentDistance = CalculateDistance(x, y);
            if (nearestDistance > currentDistance)
            {
                this.nearestPoint = new Point(x, y);
                this.nearestDistance = currentDistance;
            }
        }

        /// <summary>
        /// 対象パネルの吸着位置から指定位置を結ぶ最短距離を算出します。
        /// </summary>
        /// <param name="x">吸着位置X</param>
        /// <param name="y">吸着位置Y</param>
        /// <returns>距離</returns>
        private int CalculateDistance(int x, int y)
        {
            //Xの距離算出
            int left = 0;
            // Each axis measures the gap to the nearer edge of the moving part and compares
            // doubled values against the sum of both edges to find the midpoint. For Left 50 and
            // Right 150, x = 60, x = 140 and x = 160 each give 10.
            if (x < targetPanel.Left)
            {
                left = targetPanel.Left - x;
            }
            else if (x + x < targetPanel.Left + targetPanel.Right)
            {
                left = x - targetPanel.Left;
            }
            else if (x < targetPanel.Right)
            {
                left = targetPanel.Right - x;
            }
            else
            {
                left = x - targetPanel.Right;
            }

            //Yの距離算出
            int top = 0;
            if (y < targetPanel.Top)
            {
                top = targetPanel.Top - y;
            }
            else if (y + y < targetPanel.Top + targetPanel.Bottom)
            {
                top = y - targetPanel.Top;
            }
            else if (y < targetPanel.Bottom)
            {
                top = targetPanel.Bottom - y;
            }
            else
            {
                top = y - targetPanel.Bottom;
            }

            return left + top;
        }

        internal bool IsWithinSnapArea()
        {
            return this.nearestDistance < MAX_SNAPPOINT_DISTANCE;
        }

        internal Point GetSnapPoint()
        {
            int left;
            // A point left of the part's middle lines up the part's left edge with it, and any
            // other point its right edge. With Left 95, width 100 and a point at x 200, 400 is not
            // below 290, so left becomes 100 and the right edge sits at 200.
            if (this.nearestPoint.X + this.nearestPoint.X < targetPanel.Left + targetPanel.Right)
            {
                left = this.nearestPoint.X;
            }
            else
            {
                left = this.nearestPoint.X - targetPanel.Width;
            }

            int top;
            if (this.nearestPoint.Y + this.nearestPoint.Y < targetPanel.Top + targetPanel.Bottom)
            {
                top = this.nearestPoint.Y;
            }
            else
            {
                top = this.nearestPoint.Y - targetPanel.Height;
            }

            return new Point(left, top);
        }
    }
}
