/*
 * Wraps a part's control for layout work and holds a position that can differ from the control's
 * own until Align writes it back. Right and Bottom combine the held position with the control's
 * live size, isOverlapped tests two such rectangles, and CompareTo orders them tallest first, then
 * widest.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CssSpriteManager
{
    internal class PartsRectangle : IComparable<PartsRectangle>
    {
        internal int Left
        {
            get;
            set;
        }

        internal int Top
        {
            get;
            set;
        }

        internal int Right
        {
            get
            {
                // Uses the held Left, not the control's, so overlap tests follow a position set
                // during layout before the control moves.
                return this.Left + this.InternalPanel.Width;
            }
        }

        internal int Bottom
        {
            get
            {
                return this.Top + this.InternalPanel.Height;
            }
        }

        internal int Width
        {
            get
            {
                return this.InternalPanel.Width;
            }
        }

        internal int Height
        {
            get
            {
                return this.InternalPanel.Height;
            }
        }

        internal Point Location
        {
            get
            {
                return new Point(this.Left, this.Top);
            }
        }

        /// <summary>
        /// Only Align reads this and there is no outside getter; if it is never set, Align moves
        /// the part to (0, 0).
        /// </summary>
        internal Point MinAreaSizeLocation
        {
            private get;
            set;
        }

        internal Control InternalPanel
        {
            get;
            private set;
        }

        internal PartsRectangle(Control internalPanel)
        {
            this.InternalPanel = internalPanel;
            // The held position starts at the control's current location.
            this.Left = internalPanel.Left;
            this.Top = internalPanel.Top;
        }

        internal void Align()
        {
            // Moves the control and updates the held position together, keeping both in step.
            this.InternalPanel.Location = this.MinAreaSizeLocation;
            this.Left = this.MinAreaSizeLocation.X;
            this.Top = this.MinAreaSizeLocation.Y;
        }

        /// <summary>
        /// 他のパーツとの重なりを判定します。
        /// </summary>
        /// <param name="param">他のパーツ</param>
        /// <returns>重なっていたらtrue、それ以外false</returns>
        internal bool isOverlapped(PartsRectangle param)
        {
            //▽横方向にかぶってるか
            bool isXOverlapped =
                param.Left <= this.Left && this.Left < param.Right  ||
                param.Left < this.Right && this.Right <= param.Right ||
                this.Left <= param.Left && param.Left < this.Right  ||
                this.Left < param.Right && param.Right <= this.Right;
            //▽縦方向にかぶってるか
            bool isYOverlapped =
                param.Top <= this.Top && this.Top < param.Bottom ||
                param.Top < this.Bottom && this.Bottom <= param.Bottom ||
                this.Top <= param.Top && param.Top < this.Bottom ||
                this.Top < param.Bottom && param.Bottom <= this.Bottom;

            // The intervals are half-open, so rectangles that only touch do not overlap: with this
            // one at Left 0, width 10, and the other at Left 10, none of the four X tests holds.
            if (isXOverlapped && isYOverlapped)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// IComparable.CompareTo()の実装
        /// ここで定義された大小関係をリストのSortメソッドが利用できます。
        /// </summary>
        /// <param name="param">相手</param>
        /// <returns>相手が大きければ-1、自分が大きければ1、それ以外0</returns>
        public int CompareTo(PartsRectangle param)
        {
            // Returns -1 when this part is taller, so List.Sort puts the tallest first. Equal
            // heights fall back to width, wider first, and equal sizes compare as 0.
            if (param.Height < this.Height)
            {
                return -1;
            }
            else if (param.Height > this.Height)
            {
                return 1;
            }

            if (param.Width < this.Width)
            {
                return -1;
            }
            else if (param.Width > this.Width)
            {
                return 1;
            }

            return 0;
        }
    }
}
