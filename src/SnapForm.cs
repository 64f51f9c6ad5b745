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
        /// 最前面に配置するウィンドウハンドル指定
        /// </summary>
        private const int HWND_TOPMOST = -1;

        private const uint SWP_NOSIZE = 0x0001;
        private const uint SWP_NOMOVE = 0x0002;
        private const uint SWP_NOACTIVATE = 0x0010;
        private const uint SWP_SHOWWINDOW = 0x0040;
        private const uint SWP_NOSENDCHANGING = 0x0400;

        /// <summary>
        /// アクティブパネルが吸着を示すキャンバス位置
        /// </summary>
        internal Point SnapPointForCanvas
        {
            get;
            set;
        }

        /// <summary>
        /// Prevents the overlay from stealing focus from the main form while showing during a drag.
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
            this.Visible = true;
            this.Size = new Size(200,200);
            // Sets the overlay topmost once; showing it briefly first ensures the window handle
            // exists.
            WinAPI.SetWindowPos(this.Handle, HWND_TOPMOST, 0, 0, 0, 0, SWP_NOSIZE | SWP_NOMOVE | SWP_SHOWWINDOW | SWP_NOACTIVATE | SWP_NOSENDCHANGING);
            this.Visible = false;
        }

        internal void ShowSnap(Size snapFormMaxSize, CanvasPanel canvasPanel)
        {
            #region スナップ表示領域の計算
            MainForm mainForm = (MainForm)canvasPanel.FindForm();
            Control canvasParent = canvasPanel.Parent;

            Point form = mainForm.PointToScreen(canvasParent.Location);
            int cpLeft = form.X;
            int cpTop = form.Y;
            int cpBottom = cpTop + canvasParent.ClientSize.Height;
            int cpRight = cpLeft + canvasParent.ClientSize.Width;

            Point panel = canvasParent.PointToScreen(canvasPanel.Location);
            int canvasWidth = canvasPanel.Width;
            int canvasHeight = canvasPanel.Height;
            // Here pnlTop holds the screen X and pnlLeft the screen Y, and pnlRight and pnlBottom
            // follow from those names.
            int pnlTop = panel.X;
            int pnlLeft = panel.Y;
            int pnlBottom = pnlLeft + canvasHeight;
            int pnlRight = pnlTop + canvasWidth;

            // The names are deliberately inverted: right and bottom hold the min clip edges, left
            // and top the max ones, and left/top are narrowed to the canvas when it ends inside
            // its parent.
            int right = cpLeft;
            int bottom = cpTop;
            int left = cpRight;
            int top = cpBottom;

            if (cpRight > pnlRight)
            {
                left = pnlRight;
            }
            if (cpBottom > pnlBottom)
            {
                top = pnlBottom;
            }

            Point form2 = canvasPanel.PointToScreen(SnapPointForCanvas);
            int snapWidth = snapFormMaxSize.Width;
            int snapHeight = snapFormMaxSize.Height;
            int snapLeft = form2.X;
            int snapTop = form2.Y;
            int snapBottom = snapTop + snapHeight;
            int snapRight = snapLeft + snapWidth;

            // Clips the overlay to the visible area: each part cut off past a boundary is
            // subtracted from the width or height, e.g. 30 px past the lower edge shortens a 100
            // px frame to 70.
            if (snapLeft < right)
            {
                snapWidth -= (right - snapLeft);
                snapLeft = right;
            }
            if (snapTop < bottom)
            {
                snapHeight -= (bottom - snapTop);
                snapTop = bottom;
            }
            if (snapBottom > top)
            {
                snapHeight -= (snapBottom - top);
            }
            if (snapRight > left)
            {
                snapWidth -= (snapRight - left);
            }

            // The size must be set before the location so the final rectangle matches the clipped
            // bounds.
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
