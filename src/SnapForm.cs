/*
 * Shows a borderless, semi-transparent blue window over the canvas where the dragged part will
 * land. It never takes focus or input and stays above other windows. CanvasPanel positions it
 * through ShowSnap and hides it by clearing Visible. ShowSnap reads SnapPointForCanvas, so that
 * point must be set first.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CssSpriteManager
{
    /// <summary>
    /// アクティブパネルの吸着スナップを表現します。
    /// </summary>
    internal class SnapForm : Form
    {
        /// <summary>
        /// アクティブパネルが吸着を示すキャンバス位置
        /// </summary>
        internal Point SnapPointForCanvas
        {
            get;
            set;
        }

        /// <summary>
        /// Showing the window does not activate it, so the main form stays active during a drag.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get
            {
                return true;
            }
        }

        internal SnapForm()
        {
            InitializeComponent();
            // A disabled window can't take the keyboard focus when shown, so the focused part keeps
            // it; the overlay never needs input.
            this.Enabled = false;
            // The window is shown only around the SetWindowPos call that makes it topmost, then
            // hidden until the first snap.
            this.Visible = true;
            this.Size = new Size(200,200);
            WinAPI.SetWindowPos(this.Handle, WinAPI.HWND_TOPMOST, 0, 0, 0, 0, WinAPI.SWP_NOSIZE | WinAPI.SWP_NOMOVE
                | WinAPI.SWP_SHOWWINDOW | WinAPI.SWP_NOACTIVATE | WinAPI.SWP_NOSENDCHANGING);
            this.Visible = false;
        }

        internal void ShowSnap(Size snapFormMaxSize, CanvasPanel canvasPanel)
        {
            #region スナップ表示領域の計算
            // Computes screen rectangles for the canvas's parent client area and for the canvas;
            // the snap frame is clipped to the part of the canvas that the parent shows.
            MainForm mainForm = (MainForm)canvasPanel.FindForm();
            Control canvasParent = canvasPanel.Parent;

            // The parent's Location is mapped through the main form, which gives its screen
            // position when the parent is a direct child of that form.
            Point parentOnScreen = mainForm.PointToScreen(canvasParent.Location);
            int cpLeft = parentOnScreen.X;
            int cpTop = parentOnScreen.Y;
            int cpBottom = cpTop + canvasParent.ClientSize.Height;
            int cpRight = cpLeft + canvasParent.ClientSize.Width;

            Point canvasOnScreen = canvasParent.PointToScreen(canvasPanel.Location);
            int canvasWidth = canvasPanel.Width;
            int canvasHeight = canvasPanel.Height;
            int pnlLeft = canvasOnScreen.X;
            int pnlTop = canvasOnScreen.Y;
            int pnlBottom = pnlTop + canvasHeight;
            int pnlRight = pnlLeft + canvasWidth;

            // The clip edges start at the parent's client area; the right and bottom ones are
            // narrowed to the canvas when it ends inside its parent.
            int clipLeft = cpLeft;
            int clipTop = cpTop;
            int clipRight = cpRight;
            int clipBottom = cpBottom;

            // Right and bottom take the nearer of the two edges; left and top stay at the parent's
            // client edge.
            if (cpRight > pnlRight)
            {
                clipRight = pnlRight;
            }
            if (cpBottom > pnlBottom)
            {
                clipBottom = pnlBottom;
            }

            Point snapOnScreen = canvasPanel.PointToScreen(SnapPointForCanvas);
            int snapWidth = snapFormMaxSize.Width;
            int snapHeight = snapFormMaxSize.Height;
            int snapLeft = snapOnScreen.X;
            int snapTop = snapOnScreen.Y;
            int snapBottom = snapTop + snapHeight;
            int snapRight = snapLeft + snapWidth;

            // Each side past a clip edge is cut off: a frame at screen x 90 and 50 wide, with the
            // clip left at 100, becomes 40 wide at x 100. The right and bottom cuts use the
            // unclipped extents, so both cuts on one axis add up correctly.
            if (snapLeft < clipLeft)
            {
                snapWidth -= (clipLeft - snapLeft);
                snapLeft = clipLeft;
            }
            if (snapTop < clipTop)
            {
                snapHeight -= (clipTop - snapTop);
                snapTop = clipTop;
            }
            if (snapBottom > clipBottom)
            {
                snapHeight -= (snapBottom - clipBottom);
            }
            if (snapRight > clipRight)
            {
                snapWidth -= (snapRight - clipRight);
            }

            // Size is set before Location, and the frame becomes visible only after both.
            this.Size = new Size(snapWidth, snapHeight);
            this.Location = new Point(snapLeft, snapTop);
            #endregion

            this.Visible = true;
        }
        

        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SnapForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Blue;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SnapForm";
            this.Opacity = 0.3;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "SnapForm";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
