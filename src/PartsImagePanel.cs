/*
 * Shows one sprite part as a movable panel whose background is a private copy of the part image,
 * covered by a child overlay panel that receives the mouse input. Pressing on the overlay starts a
 * native window drag. While the drag runs, onCapturing makes OnMove update the status panel and
 * keeps the highlight on; afterwards SnapShot is raised only if position or stacking changed.
 * Arrow keys move the panel one pixel per press: the first press of a run raises SnapShot and
 * later ones raise OverrideSnapShot, until a move from elsewhere or loss of focus ends the run.
 * Delete asks for confirmation, then disposes the panel.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace CssSpriteManager
{
    /**
     * 部品画像のパネルを表現するクラス
     */
    class PartsImagePanel : BaseParts, ICloneable {
        /** 部品画像のID(Static) */
        static int idCounter = 0;
        /** Capture判定 */
        private bool onCapturing = false;
        /** キー移動中判定 */
        private bool onKeyMoving = false;
        /** 矢印キー連続判定 */
        private bool onKeySeries = false;
        /** Cssセレクタの画像名 */
        private String imageName;

        /** Snapshotイベント */
        internal event EventHandler SnapShot;
        /** 置換Snapshotイベント */
        internal event EventHandler OverrideSnapShot;

        /** キャプチャ開始イベント */
        internal event EventHandler CaptureStart;
        /** キャプチャ終了イベント */
        internal event EventHandler CaptureEnd;

        /** ハイライトパネルMouseMoveイベント */
        internal event MouseEventHandler HighlightPanelMouseMove;
        /** ハイライトパネルMouseDownイベント */
        internal event MouseEventHandler HighlightPanelMouseDown;

        /** ハイライトパネル */
        private Panel highLightPanel = new Panel();
        /** ハイライト色 */
        private Color HIGHLIGHT_COLOR = Color.FromArgb(64, Color.Cyan);
        /** ハイライト解除色 */
        private Color UNHIGHLIGHT_COLOR = Color.FromArgb(0, Color.Cyan);

        /**
         * imageNameプロパティ
         */
        internal String ImageName { get { return this.imageName; } }

        /**
         * StatusPanelプロパティ
         */
        internal StatusPanel StatusPanel { get; set; }

        /**
         * cssSelectorNameプロパティ
         */
        internal String CssSelectorName {
            get {
                // Only the part from the last dot on is dropped: "icon.png" gives "icon", and
                // "a.b.png" gives "a.b". A name without a dot is kept whole.
                int lastPos = ImageName.LastIndexOf('.');
                return lastPos < 0 ? this.imageName : this.imageName.Substring(0, lastPos);
            }
        }

        /**
         * コンストラクタ
         * <p>
         * 部品パネルのコンストラクタ
         * </p>
         * @param image 部品Image
         * @param imageName 部品画像名
         * @param id 部品画像ID、null指定時は初期化ルールに従って割り振る
         */
        internal PartsImagePanel(Image image, String imageName, String id) {
            // Imageオブジェクトの参照共通化によるバグ回避の、ディープコピー作成
            Image copyImage = new Bitmap(image);
            initialize(copyImage, imageName, id);
        }

        /**
         * 初期化
         */
        private void initialize(Image image, String imageName, String id) {
            // A null id takes the next value of a counter shared by every instance, giving "1",
            // "2" and so on. A supplied id, such as the one Clone passes, is used as is and leaves
            // the counter unchanged.
            if(id == null) {
                this.Name = (++idCounter).ToString();
            } else {
                this.Name = id;
            }
            this.imageName = imageName;

            // 背景画像
            this.BackgroundImage = image;
            // サイズ
            this.Size = image.Size;

            // ハイライト用パネル
            highLightPanel.Size = image.Size;
            // The overlay has the image's size and sits at the default location, so it covers the
            // whole panel and these handlers, not the panel's own, see the mouse.
            highLightPanel.MouseEnter += new EventHandler(highLightPanel_MouseEnter);
            highLightPanel.MouseDown += new MouseEventHandler(highLightPanel_MouseDown);
            highLightPanel.MouseLeave += new EventHandler(highLightPanel_MouseLeave);
            highLightPanel.MouseMove += new MouseEventHandler(highLightPanel_MouseMove);
            this.Controls.Add(highLightPanel);

            // ハイライトはずす
            unSetHighLight();
        }


        /**
         * ハイライトをセット
         * <p>
         * パネルにハイライト色を設定する
         * </p>
         */
        private void setHighLight() {
            // Both colours are cyan and differ only in alpha, 64 against 0, so the overlay tints
            // the image when highlighted and is fully see-through otherwise.
            highLightPanel.BackColor = HIGHLIGHT_COLOR;
        }

        /**
         * ハイライトをはずす
         * <p>
         * パネルからハイライト色をはずす
         * </p>
         */
        internal void unSetHighLight(){
            this.highLightPanel.BackColor = UNHIGHLIGHT_COLOR;
        }

        /**
         * ステータスパネル更新
         */
        private void updateStatusPanel() {
            // StatusPanel must be assigned before any mouse, drag or arrow-key event reaches the
            // panel, since it is read here without a null check.
            this.StatusPanel.setPartsImageName(ImageName);
            this.StatusPanel.setLocation(this.Location);
            this.StatusPanel.setSize(this.Size);
        }

        /** 
         * キー入力による移動
         * <p>
         * キー入力()に合わせて、移動する。
         * 引数は移動向きを表しているKeys定数。
         * 移動幅はデフォルト値として「１」を使用する。
         * </p>
         * @param keyCode key押下コード		移動量
         */
        private void keyMove(Keys keyCode) {
            // Keys other than the four arrows leave the position alone. Each change of Top or Left
            // moves the panel at once and runs OnMove while OnKeyDown holds onKeyMoving set.
            switch (keyCode) {
                case Keys.Up: {
                        this.Top -= 1;
                        break;
                    }
                case Keys.Down: {
                        this.Top += 1;
                        break;
                    }
                case Keys.Left: {
                        this.Left -= 1;
                        break;
                    }
                case Keys.Right: {
                        this.Left += 1;
                        break;
                    }
            }
        }

        /**
         * Clone処理
         */
        public object Clone() {
            // The constructor copies BackgroundImage again, so the clone owns its own bitmap and
            // keeps the same Name and Location; it is not added to any parent.
            Panel ipanel = new PartsImagePanel(this.BackgroundImage, imageName, this.Name);
            ipanel.Location = this.Location;
            return ipanel;
        }

        /**
         * Dispose
         * <p>
         * 解放処理
         * </p>
         */
        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
            this.BackgroundImage.Dispose();
        }

        /**
         * OnSnapShotの呼び出し
         */
        protected virtual void OnSnapShot(EventArgs e) {
            // Each On helper raises its event with this panel as sender and does nothing when no
            // handler is attached.
            if(SnapShot != null) {
                SnapShot(this, e);
            }
        }

        /**
         * OnOverrideSnapShotの呼び出し
         */
        protected virtual void OnOverrideSnapShot(EventArgs e) {
            if (OverrideSnapShot != null) {
                OverrideSnapShot(this, e);
            }
        }

        /**
         * OnCaptureStartの呼び出し
         */
        protected virtual void OnCaptureStart(EventArgs e) {
            if (CaptureStart != null) {
                CaptureStart(this, e);
            }
        }

        /**
         * OnCaptureEndの呼び出し
         */
        protected virtual void OnCaptureEnd(EventArgs e) {
            if (CaptureEnd != null) {
                CaptureEnd(this, e);
            }
        }

        /**
         * OnHighlightPanelMouseMoveの呼び出し
         */
        protected virtual void OnHighlightPanelMouseMove(MouseEventArgs e) {
            if (HighlightPanelMouseMove != null) {
                HighlightPanelMouseMove(this, e);
            }
        }

        /**
         * OnHighlightPanelMouseDownの呼び出し
         */
        protected virtual void OnHighlightPanelMouseDown(MouseEventArgs e) {
            if (HighlightPanelMouseDown != null) {
                HighlightPanelMouseDown(this, e);
            }
        }


        /**
         * 移動時処理
         * <p>
         * 移動時イベントの際に呼ばれることを想定したメソッド<br />
         * キャプチャー中の移動時 と キー入力による移動時（ StatusPanelも正しく更新するため）の処理を行う
         * </p>
         */
        protected override void OnMove(EventArgs e) {
            // The base Move event and a status refresh happen on each step only during a drag.
            // Moves at other times, including those made by keyMove, skip both here, and OnKeyDown
            // refreshes the status itself.
            if (onCapturing) {
                base.OnMove(e);
                updateStatusPanel();
            }
            // Any move not made by keyMove, such as a drag or a Location set from elsewhere, ends
            // the arrow-key run, so the next arrow press raises a new SnapShot instead of an
            // override.
            if (!onKeyMoving) {
                this.onKeySeries = false;
            }
        }

        /**
         * キー入力時イベント
         * <p>
         * キー入力が入った時に呼ばれるイベントハンドラー<br />
         * 矢印キー入力による移動処理が主目的
         * </p>
         * @param e			KeyEventArgs、基底メソッドでも使用している
         */
        protected override void OnKeyDown(KeyEventArgs e) {
            base.OnKeyDown(e);
            bool isUpdateStatus = true;
            bool isSnapShot = true;	// 一度でも矢印で位置を変えたか
            bool onSeriesState = false;	// 押下前の、矢印キー連続判定

            switch (e.KeyCode) {	// 入力されたキーが方向系であれば
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right: {
                        // onKeyMoving is set only around keyMove so that the OnMove it triggers
                        // does not clear onKeySeries.
                        onKeyMoving = true;
                        keyMove(e.KeyCode);	// 移動で、押されたボタン毎の処理へ
                        onKeyMoving = false;
                        // 矢印キー押下連続判定
                        onSeriesState = this.onKeySeries;
                        this.onKeySeries = true;

                        break;
                    }
                case Keys.Delete: {
                        // 確認ダイヤログ
                        DialogResult result = MessageBox.Show(MessageResources.CONFIRM_DELETE_IMAGE,
                            MessageResources.DELETECONFIRM_TITLE, MessageBoxButtons.OKCancel);
                        if (result == DialogResult.OK) {
                            // After OK the panel is disposed and SnapShot is still raised below,
                            // because isSnapShot stays true. Cancelling raises nothing, and the
                            // status is not refreshed in either case.
                            this.Dispose();
                        } else {
                            isSnapShot = false;
                        }
                        isUpdateStatus = false;
                        break;
                    }
                default: {
                        // Any other key changes nothing and raises no event.
                        isUpdateStatus = false;
                        isSnapShot = false;
                        break;
                    }
            }
            if (isUpdateStatus) {
                updateStatusPanel();
            }

            // Snapshot
            if (onSeriesState) {
                // 矢印キー押下連続判定
                OnOverrideSnapShot(new EventArgs());
            } else if(isSnapShot) {
                OnSnapShot(new EventArgs());
            }
        }

        /**
         * Paint時処理
         * <p>
         * パーツに対して、フォーカス枠を描画する処理
         * </p>
         * @param e			PaintEventArgs
         */
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);

            // Draws a cyan frame one pixel inside the edge while the panel is focused and not
            // dragging. For a 32×32 part it is drawn at (1,1) with a width and height of 30.
            if (!onCapturing && this.Focused) {
                e.Graphics.DrawRectangle(Pens.Cyan, 1, 1, this.Width - 2, this.Height - 2);
            }
        }

        /**
         * LostFocus時処理
         * <p>
         * フォーカスを失った時に呼ばれる処理
         * キー移動連続フラグをfalseへ
         * </p>
         * @param e		EventArgs
         */
        protected override void OnLostFocus(EventArgs e) {
            base.OnLostFocus(e);
            this.onKeySeries = false;
            // Repainting here removes the focus frame that OnPaint drew while the panel had focus.
            this.Invalidate();
        }

        /**
         * ParentChanged時処理
         * <p>
         * ChildPanelに子Controlを追加したとき、ChildPanelが見えなくなるバグの対応
         * 親Controlに子Controlを追加したとき（主として、キャプチャーした直後）、
         * 最前面へ持ってくるようにした
         * </p>
         * @param e		EventArgs
         */
        protected override void OnParentChanged(EventArgs e) {
            base.OnParentChanged(e);
            // Bringing the panel forward each time it gets a parent keeps a newly added part above
            // its siblings.
            this.BringToFront();
        }

        /**
         * ハイライトパネルイベント（E_ハイライトパネル用）
         */
        /** ハイライトパネルMouseEnter */
        void highLightPanel_MouseEnter(object sender, EventArgs e) {
            // Entering the overlay tints the part and shows its name, location and size in the
            // status panel.
            this.setHighLight();			// ハイライトをセット
            this.updateStatusPanel();	// ステータス更新
        }

        /** ハイライトパネルMouseLeave */
        void highLightPanel_MouseLeave(object sender, EventArgs e) {
            if (!onCapturing) {		// キャプチャ中はハイライトを消さない（はみ出て、スライドされた時用）
                this.unSetHighLight();	// ハイライトをはずす
                this.StatusPanel.reset();	// ステータス初期化
            }
        }

        /** ハイライトパネルMouseDown */
        void highLightPanel_MouseDown(object sender, MouseEventArgs e) {
            // Subscribers hear of the press before the drag starts. The panel is then brought
            // forward, focused and flagged as capturing. SendMessage is synchronous, so the lines
            // after it, which clear onCapturing and raise CaptureEnd, run only once the move loop
            // has ended.
            OnHighlightPanelMouseDown(e);

            // キャプチャ前の位置
            Point oldLocation = this.Location;
            // This is the z-order before the drag. BringToFront then moves the panel to index 0,
            // so clicking a part that was behind others counts as a change and raises SnapShot
            // even when the part is not moved.
            int oldChildIndex = this.Parent.Controls.GetChildIndex(this);

            // 前面へ
            this.BringToFront();
            // 再描画へ
            this.Invalidate();
            // フォーカスを当てる
            this.Focus();
            // キャプチャー開始
            this.onCapturing = true;
            // OnCaptureStart イベント
            OnCaptureStart(new EventArgs());
            // マウスキャプチャー
            WinAPI.SetCapture(this.Handle);
            // マウス以外のキャプチャ強制解除
            WinAPI.ReleaseCapture();
            // マウスのドラッグ操作をエミュレート（フォーカスオブジェクトに対して）
            // WM_SYSCOMMAND (0x0112)  -  SC_MOVE | HTCAPTION (0xF012) <<< この時点でDraggingに入る
            WinAPI.SendMessage(this.Handle, WinAPI.WM_SYSCOMMAND, WinAPI.SC_MOVE, 0);
            // ドラッグ完了とともにonCapturingを解除
            this.onCapturing = false;
            // OnCaptureEnd イベント
            OnCaptureEnd(new EventArgs());

            // キャプチャ後の重なり順
            int newChildIndex = this.Parent.Controls.GetChildIndex(this);

            // 位置が変わっていた場合のみ
            if (oldLocation != this.Location || oldChildIndex != newChildIndex) {
                // SnapShot
                OnSnapShot(new EventArgs());
                // ステータス更新
                this.updateStatusPanel();
            }
        }

        /** ハイライトパネルMouseMove */
        void highLightPanel_MouseMove(object sender, MouseEventArgs e) {
            // Mouse moves over the overlay are only forwarded; the panel does nothing else with
            // them.
            OnHighlightPanelMouseMove(e);
        }

    }
}
