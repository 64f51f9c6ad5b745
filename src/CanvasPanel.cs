/*
 * Hosts the sprite parts as child panels on a resizable canvas and keeps an undo and redo history
 * of whole-canvas snapshots. Edits from the parts arrive through the events wired in
 * AddPartsImage. AddSnapShot or OverrideSnapShot then records the new state and refreshes the
 * filling-rate label, while Undo and Redo move snapshots between the two stacks and rebuild the
 * children by name from the chosen one. While a part is dragged, a SnapPointController picks the
 * nearest corner and the shared SnapForm shows where the part will land on release. The same child
 * list feeds image export, CSS and HTML generation, and the save and open routines, which read
 * items back in the order they were written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Keyboard = System.Windows.Input.Keyboard;
using Key = System.Windows.Input.Key;

namespace CssSpriteManager
{
    internal class CanvasPanel : BaseParts
    {
        /// <summary>
        /// 右端でのサイズ変更
        /// </summary>
        private const int WMSZ_RIGHT = 2;

        /// <summary>
        /// 下端でのサイズ変更
        /// </summary>
        private const int WMSZ_BOTTOM = 6;

        /// <summary>
        /// ステータスバーのコントローラ
        /// </summary>
        internal StatusPanel StatusPanel
        {
            get;
            set;
        }

        /// <summary>
        /// メインフォームのステータス表示左
        /// </summary>
        internal ToolStripStatusLabel ToolStripStatusLabelLeft
        {
            get;
            set;
        }

        /// <summary>
        /// メインフォームのステータス表示右
        /// </summary>
        internal ToolStripStatusLabel ToolStripStatusLabelRight
        {
            get;
            set;
        }

        /// <summary>
        /// AddSnapShot sets this true once a prior snapshot is pushed, and a save or an open resets
        /// it, so it marks changes since the file was last written or read.
        /// </summary>
        internal bool IsEdited
        {
            get;
            set;
        }

        /// <summary>
        /// True when any child exists; every child of the canvas is treated as a PartsImagePanel,
        /// as the casts throughout this class show.
        /// </summary>
        internal bool HasPartsImage
        {
            get
            {
                return this.Controls.Count > 0;
            }
        }

        /// <summary>
        /// 現在のスナップショット
        /// </summary>
        private SnapshotInfo currentSnapshot;

        /// <summary>
        /// アンドゥ履歴スタック
        /// </summary>
        private SnapshotStack undoList = new SnapshotStack();

        /// <summary>
        /// リドゥ履歴スタック
        /// </summary>
        private SnapshotStack redoList = new SnapshotStack();

        /// <summary>
        /// 吸着スナップ枠
        /// </summary>
        private SnapForm snapForm = new SnapForm();

        /// <summary>
        /// アライン処理を担当するコントローラ
        /// </summary>
        private AlignController alignController;
        
        /// <summary>
        /// スナップ無効キー配列
        /// </summary>
        private static readonly Key[] DISABLE_KEYS = new Key[]{
            Key.Escape,
            Key.LeftCtrl,
            Key.RightCtrl,
            Key.LeftShift,
            Key.RightShift,
            Key.LeftAlt,
            Key.RightAlt
        };

        internal CanvasPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the Win32 sizing edge code for a point in the 10-pixel band along the right or
        /// bottom edge: 2 for right, 6 for bottom, their sum 8 for the corner, otherwise 0. For a
        /// 300x200 canvas, (295, 50) gives 2 and (295, 195) gives 8; the left and top edges never
        /// give a code.
        /// </summary>
        private int CanResize(MouseEventArgs e)
        {
            int param = 0;
            if (this.Width - 10 < e.X)
            {
                param += WMSZ_RIGHT;
            }
            if (this.Height - 10 < e.Y)
            {
                param += WMSZ_BOTTOM;
            }

            return param;
        }

        /// <summary>
        /// Undoします。
        /// </summary>
        internal void Undo()
        {
            // The current snapshot moves onto the redo stack and the top of the undo stack becomes
            // current, so no snapshot is disposed. The children are then rebuilt from it and the
            // filling rate is refreshed. With an empty undo stack nothing happens.
            if (this.undoList.Count > 0)
            {
                this.redoList.Push(currentSnapshot);
                currentSnapshot = this.undoList.Pop();
                this.ReproduceByCurrentSnapshot();
                this.UpdateFillingRate();
            }
        }

        /// <summary>
        /// Redoします。
        /// </summary>
        internal void Redo()
        {
            if (this.redoList.Count > 0)
            {
                // Mirror of Undo: the current snapshot goes back onto the undo stack, keeping both
                // stacks and the current snapshot in one line of history.
                this.undoList.Push(currentSnapshot);
                currentSnapshot = this.redoList.Pop();
                this.ReproduceByCurrentSnapshot();
                this.UpdateFillingRate();
            }
        }

        /// <summary>
        /// Undo可能か確認します。
        /// </summary>
        /// <returns>Undoできる場合true、そうでない場合false</returns>
        internal bool CanUndo()
        {
            bool param = false;
            if (this.undoList.Count > 0)
            {
                param = true;
            }

            return param;
        }

        /// <summary>
        /// Redo可能か確認します。
        /// </summary>
        /// <returns>Redoできる場合true、そうでない場合false</returns>
        internal bool CanRedo()
        {
            bool param = false;
            if(this.redoList.Count > 0)
            {
                param = true;
            }

            return param;
        }

        /// <summary>
        /// アライン可能か確認します。
        /// </summary>
        /// <returns>アラインできる場合true、そうでない場合false</returns>
        internal bool CanAlign()
        {
            bool returnValue = false;
            // Same test as HasPartsImage: alignment needs at least one part.
            if (this.Controls.Count > 0)
            {
                returnValue = true;
            }

            return returnValue;
        }

        internal void AlignParts()
        {
            // A new controller is built over the current children on every call; AlignAnalyze and
            // StopAlignAnalyze use this instance, so they need AlignParts to have run first.
            this.alignController = new AlignController(this.Controls);
            AlignForm alignForm = new AlignForm(this);
            DialogResult dialogResult = alignForm.ShowDialog(this);
            if(dialogResult == DialogResult.OK)
            {
                // Only an OK result applies the layout: the canvas takes the size Align returns
                // and the whole change becomes one undo step. Cancel leaves parts, size and
                // history untouched.
                this.Size = alignController.Align();
                this.AddSnapShot();
            }
        }

        internal void AlignAnalyze(BackgroundWorker bgWorker)
        {
            alignController.Analyze(bgWorker);
        }

        internal void StopAlignAnalyze()
        {
            // Only sets the flag on the shared controller; nothing here waits for the analysis to
            // end.
            this.alignController.IsStopped = true;
        }

        /// <summary>
        /// メンバのsnapShotを元に画面表示を再現します。
        /// </summary>
        private void ReproduceByCurrentSnapshot()
        {
            //キャンバスサイズを反映
            this.Size = currentSnapshot.CanvasPanelSize;

            //パーツを削除/場所変更
            //パーツが消えたらDispose、そうじゃないなら位置をsnapShotのとおりに修正
            List<PartsImagePanel> panelList = currentSnapshot.panelList;
            // Walks backwards because disposing a child removes it from Controls, which would
            // shift the indices still to be visited in a forward loop. Parts are matched by Name,
            // so names must be unique on the canvas.
            for (int index = this.Controls.Count - 1; 0 <= index; index--)
            {
                PartsImagePanel targetPanel = (PartsImagePanel)this.Controls[index];

                // Findメソッドは右記ページを参考に実装　http://msdn.microsoft.com/ja-jp/library/w56d4y5z(v=vs.100).aspx
                PartsImagePanel panelFromSnap = panelList.Find(
                    delegate(PartsImagePanel element)
                    {
                        return element.Name == targetPanel.Name;
                    }
                );
                if (panelFromSnap == null)
                {
                    // A part missing from the snapshot is disposed and so leaves the canvas.
                    targetPanel.Dispose();
                }
                else
                {
                    // For a surviving part only the location is restored here.
                    targetPanel.Location = panelFromSnap.Location;
                }                
            }

            //パーツを増やす
            //パーツがなければ追加
            for (int index = 0; index < panelList.Count; index++)
            {
                PartsImagePanel panel = panelList[index];
                // Non-recursive search by name; an empty result means the part was removed after
                // this snapshot and must be recreated.
                Control[] controlArray = this.Controls.Find(panel.Name,false);
                if(controlArray.Count() == 0)
                {
                    // The overload taking a panel passes the snapshot panel's Name on as the id,
                    // so the recreated part can be matched by name in later restores.
                    AddPartsImage(panel);
                }
            }

            //Zオーダーを戻す
            //パーツの並びがそもそも変わってるケースも考えられるので
            //ここで改めてsnapShotで配置変更
            for (int index = 0; index < panelList.Count; index++)
            {
                PartsImagePanel panel = panelList[index];
                // The two loops above leave exactly the snapshot's parts on the canvas, so each
                // lookup finds its part.
                Control panel2 = this.Controls.Find(panel.Name, false)[0];
                // The snapshot list runs from back to front, because CreateSnapShot reads children
                // from the last index down, so entry i goes to child index Count - i - 1. With
                // three parts, entry 0 goes to index 2 (back) and entry 2 to index 0 (front).
                this.Controls.SetChildIndex(panel2, panelList.Count - index - 1);
            }

            this.Focus();
            // Focus goes to the canvas and then to the front part, which is also repainted; an
            // empty canvas keeps the focus itself.
            if (this.Controls.Count > 0)
            {
                Control top = this.Controls[0];
                top.Focus();
                top.Invalidate();
            }
        }

        /// <summary>
        /// キャンバス内の画像を指定したファイルに出力します
        /// </summary>
        /// <param name="fileName">書き出し先画像ファイル名</param>
        /// <param name="imageFormat">書き出し形式</param>
        internal void ExportImage(string fileName, ImageFormat imageFormat)
        {
            // The bitmap has the canvas size. Parts are drawn from the last child to the first, so
            // the front part at index 0 is drawn last and ends on top, as on screen.
            using (Bitmap bitmap = new Bitmap(this.Width, this.Height))
            {
                using (Graphics canvas = Graphics.FromImage(bitmap))
                {
                    for (int index = this.Controls.Count - 1; 0 <= index; index--)
                    {
                        PartsImagePanel panel = (PartsImagePanel)this.Controls[index];
                        // Drawing into the panel's bounds scales the image to the panel's size and
                        // places it at the panel's canvas position.
                        canvas.DrawImage(panel.BackgroundImage, panel.Bounds);
                    }
                }

                bitmap.Save(fileName, imageFormat);
            }
        }

        /// <summary>
        /// パーツ情報を保存用ファイルに書き込みます。
        /// </summary>
        /// <param name="stream">保存ファイルに結びつけられているストリーム</param>
        internal void SaveCurrentPrefToStream(Stream stream)
        {
            // The canvas size comes first; each part then writes its four items in a fixed order
            // that OpenPrefFromStream reads back positionally.
            PrefFileCtrl.WriteItem(stream, ItemType.CANVAS_WIDTH, this.Width);
            PrefFileCtrl.WriteItem(stream, ItemType.CANVAS_HEIGHT, this.Height);
            // Parts are written from the last child to the first, the same order used by the CSS
            // and HTML output.
            for (int index = this.Controls.Count - 1; 0 <= index; index--)
            {
                PartsImagePanel panel = (PartsImagePanel)this.Controls[index];
                PrefFileCtrl.WriteItem(stream, ItemType.PANEL_LEFT, panel.Left);
                PrefFileCtrl.WriteItem(stream, ItemType.PANEL_TOP, panel.Top);
                PrefFileCtrl.WriteItem(stream, ItemType.PANEL_IMAGENAME, panel.ImageName);
                PrefFileCtrl.WriteItem(stream, ItemType.PANEL_IMAGE, panel.BackgroundImage);
            }

            // Cleared only after every item is written; an exception from a write leaves the flag
            // set.
            this.IsEdited = false;
        }

        /// <summary>
        /// パーツ情報を保存形式から読み込みます。
        /// </summary>
        /// <param name="stream">保存ファイルに結びつけられたストリーム</param>
        internal void OpenPrefFromStream(Stream stream)
        {
            // Relies on the layout written by SaveCurrentPrefToStream: width and height first,
            // then four items per part. The casts throw if an item holds a different type than
            // expected.
            ItemData itemWidth = PrefFileCtrl.ReadNextItemData(stream);
            ItemData itemHeight = PrefFileCtrl.ReadNextItemData(stream);
            this.Size = new Size((int)itemWidth.Value, (int)itemHeight.Value);

            ItemData itemLeft;
            // A null result from the reader ends the loop; each pass then expects three more items
            // for the same part.
            while ((itemLeft = PrefFileCtrl.ReadNextItemData(stream)) != null)
            {
                ItemData itemTop = PrefFileCtrl.ReadNextItemData(stream);
                ItemData itemImageName = PrefFileCtrl.ReadNextItemData(stream);
                ItemData itemImage = PrefFileCtrl.ReadNextItemData(stream);
                int left = (int)itemLeft.Value;
                int top = (int)itemTop.Value;
                string imageName = (string)itemImageName.Value;
                Image image = (Image)itemImage.Value;

                // Parts are added to those already on the canvas, none are removed here, and each
                // gets no explicit id.
                this.AddPartsImage(image, imageName, left, top);
            }

            // AddSnapShot pushes the prior state and sets IsEdited when a snapshot already exists,
            // so the flag is cleared again afterwards for a freshly opened file.
            this.AddSnapShot();
            this.IsEdited = false;
        }

        /// <summary>
        /// Builds one shared .SPRITE rule that names the sprite image, then one rule per part in
        /// back-to-front order. A 32x16 part at Left 40, Top 10 yields width: 32px, height: 16px
        /// and background-position: -40px -10px, which shifts that region of the image into view.
        /// The file name is inserted between single quotes as given.
        /// </summary>
        internal string GenerateCss(String imageFileName)
        {
            StringBuilder param = new StringBuilder();
            param.Append(".SPRITE{");
            param.AppendLine();
            param.Append("    background-image: url('");
            param.Append(imageFileName);
            param.Append("');");
            param.AppendLine();
            param.Append("    background-repeat: no-repeat;");
            param.AppendLine();
            param.Append("}");
            param.AppendLine();
            param.AppendLine();
            for (int index = this.Controls.Count - 1; 0 <= index; index--)
            {
                PartsImagePanel panel = (PartsImagePanel)this.Controls[index];
                param.Append('.');
                param.Append(panel.CssSelectorName);
                param.Append("{");
                param.AppendLine();
                param.Append("    width: ");
                param.Append(panel.Width);
                param.Append("px;");
                param.AppendLine();
                param.Append("    height: ");
                param.Append(panel.Height);
                param.Append("px;");
                param.AppendLine();
                // The offsets are negated by a literal minus sign, so a part at 0 gives -0px,
                // which CSS reads as 0.
                param.Append("    background-position: -");
                param.Append(panel.Left);
                param.Append("px -");
                param.Append(panel.Top);
                param.Append("px;");
                param.AppendLine();
                param.Append("}");
                param.AppendLine();
                param.AppendLine();
            }

            return param.ToString();
        }

        /// <summary>
        /// Emits one div per part carrying the shared SPRITE class and the part's own selector, in
        /// the same order as GenerateCss.
        /// </summary>
        internal string GenerateHtml()
        {
            StringBuilder param = new StringBuilder();
            for (int index = this.Controls.Count - 1; 0 <= index; index--)
            {
                PartsImagePanel panel = (PartsImagePanel)this.Controls[index];
                param.Append("<div class=\"SPRITE ");
                param.Append(panel.CssSelectorName);
                param.Append("\"></div>");
                param.AppendLine();
            }
            return param.ToString();
        }

        /// <summary>
        /// キャンバスにパーツを内部的に追加します。
        /// </summary>
        /// <param name="fileName">追加する画像ファイル名</param>
        /// <param name="left">追加位置X座標</param>
        /// <param name="top">追加位置Y座標</param>
        private void AddPartsImage(string fileName, int left, int top)
        {
            // Keeps only the text after the last directory separator as the image name; with no
            // separator LastIndexOf gives -1 and the whole path is kept.
            int index = fileName.LastIndexOf(Path.DirectorySeparatorChar);
            string imageName = fileName.Substring(index + 1);
            Image image = Image.FromFile(fileName);

            this.AddPartsImage(image, imageName, left, top, null);
        }

        /// <summary>
        /// Recreates a part from a snapshot clone, keeping its image, image name and position and
        /// passing its Name as the id, so ReproduceByCurrentSnapshot can match it again.
        /// </summary>
        private void AddPartsImage(PartsImagePanel panel)
        {
            this.AddPartsImage(panel.BackgroundImage
                , panel.ImageName
                , panel.Left
                , panel.Top
                , panel.Name
                );
        }

        private void AddPartsImage(Image image, string imageName, int left, int top)
        {
            this.AddPartsImage(image, imageName, left, top, null);
        }

        /// <summary>
        /// キャンバスパネルに指定画像をパネルとして追加します。
        /// </summary>
        /// <param name="image">画像イメージ</param>
        /// <param name="left">キャンバスの左端から数えたx座標ピクセル数</param>
        /// <param name="top">キャンバスの上端から数えたy座標ピクセル数</param>
        /// <param name="id">追加パネルに指定するID</param>
        private void AddPartsImage(Image image, string imageName, int left, int top, string id)
        {
            // Every part is created through this overload; the new-part paths pass a null id, and
            // snapshot restores pass a name.
            PartsImagePanel panel = new PartsImagePanel(image, imageName, id);
            panel.Location = new Point(left, top);
            // The part joins Controls at the end of the collection, which in Windows Forms is the
            // back of the z-order.
            this.Controls.Add(panel);

            #region PartsImagePanelのイベントをこことつなげてる
            // Wiring each event here connects the part to the history, snapping and resize logic.
            // SnapShot and OverrideSnapShot record edits, CaptureStart, Move and CaptureEnd drive
            // the snap frame, and the highlight mouse events are forwarded as canvas mouse events.
            panel.StatusPanel = this.StatusPanel;
            panel.SnapShot += new System.EventHandler(this.panel_SnapShot);
            panel.OverrideSnapShot += new System.EventHandler(this.panel_OverrideSnapShot);
            panel.CaptureStart += new System.EventHandler(this.panel_CaptureStart);
            panel.CaptureEnd += new System.EventHandler(this.panel_CaptureEnd);
            panel.Move += new System.EventHandler(this.panel_Move);
            panel.HighlightPanelMouseMove += new System.Windows.Forms.MouseEventHandler(this.panel_HighlightPanelMouseMove);
            panel.HighlightPanelMouseDown += new System.Windows.Forms.MouseEventHandler(this.panel_HighlightPanelMouseDown);
            #endregion
        }

        /// <summary>
        /// 現在の処理単位のチェックポイント？を打ちます。
        /// この関数は、作業の最小単位が完了したときに呼び出します。
        /// </summary>
        internal void AddSnapShot()
        {
            // On the first call there is no snapshot yet, so only the baseline is recorded, with
            // no undo entry and IsEdited unchanged. Later calls push the previous state and mark
            // the canvas edited.
            if(this.currentSnapshot != null)
            {
                this.undoList.Push(this.currentSnapshot);
                this.IsEdited = true;
            }
            // Any new edit clears the redo stack, since the states it holds no longer follow from
            // the current one.
            this.redoList.Clear();

            this.CreateSnapShot();
            this.UpdateFillingRate();
        }

        /// <summary>
        /// スパンショットを上書きします。
        /// プロパティ変更のように、連続する同一ユーザ処理を1処理とする場合に利用します。
        /// </summary>
        internal void OverrideSnapShot()
        {
            // Replaces the current snapshot without pushing it, so a run of calls forms one undo
            // step that returns to the state before the run. The replaced snapshot is disposed
            // because neither stack refers to it; the redo stack and IsEdited are left alone.
            if (this.currentSnapshot != null)
            { 
                this.currentSnapshot.Dispose();
            }
            this.CreateSnapShot();
            this.UpdateFillingRate();
        }

        /// <summary>
        /// 現在の状態を記録したメモリ上のスナップショットを確保
        /// </summary>
        private void CreateSnapShot()
        {
            // Clones are taken from the last child to the first, so entry 0 is the back part;
            // ReproduceByCurrentSnapshot depends on this order when it restores the z-order. The
            // canvas size is stored with them.
            this.currentSnapshot = new SnapshotInfo();

            //現在のパーツがおかれている状態を記録
            List<PartsImagePanel> panelList = new List<PartsImagePanel>();
            for (int index = this.Controls.Count - 1; 0 <= index; index--)
            {
                PartsImagePanel panel = (PartsImagePanel)this.Controls[index];
                PartsImagePanel cloned = (PartsImagePanel)panel.Clone();
                panelList.Add(cloned);
            }
            this.currentSnapshot.panelList = panelList;

            //現在のキャンバスサイズを記録
            this.currentSnapshot.CanvasPanelSize = this.Size;
        }
        /// <summary>
        /// 占有率の表示を更新
        /// </summary>
        private void UpdateFillingRate()
        {
            #region 占有面積計算
            //現在の占有面積を調査
            int areaByPanel = 0;
            // Overlapping parts count their shared area twice, so the rate can pass 100. For a
            // 200x100 canvas with parts of 100x50 and 50x50, 7500 * 100 / 20000 gives 37, because
            // integer division drops the .5.
            foreach (PartsImagePanel panel in this.Controls)
            {
                areaByPanel += (panel.Width * panel.Height);
            }
            #endregion

            #region キャンバスエリア計算
            int areaByCanvas = (this.Width * this.Height);
            #endregion

            #region 占有率を計算して表示
            int fillingRate = areaByPanel * 100 / areaByCanvas;
            ToolStripStatusLabelRight.Text = MessageResources.FILLING_RATE_TEXT + fillingRate + "%";
            #endregion
        }

        /// <summary>
        /// 吸着スナップを表示します。
        /// また、キャンバス外に吸着スナップを表示してしまう場合調整します。
        /// </summary>
        /// <param name="sender">移動中のパーツ</param>
        internal void ShowSnapForm(object sender)
        {
            // While any key in DISABLE_KEYS is held, the frame is hidden and no snap point is
            // computed.
            if (this.isSnapDisabled())
            {
                snapForm.Visible = false;
                return;
            }

            //判定対象の吸着スナップポイント含む
            PartsImagePanel activePanel = (PartsImagePanel)sender;
            // A new controller for each call collects the corners of every other part and of the
            // canvas and keeps the one nearest the moving part.
            SnapPointController controller = new SnapPointController(activePanel);
            foreach (Panel panel in this.Controls)
            {
                if (panel != activePanel)
                {
                    controller.AddPanel(panel);
                }
            }
            controller.AddCanvas(this);

            bool isWithin = controller.IsWithinSnapArea();
            if (isWithin)
            {
                // The point is the top-left position the moving part would take, not the corner
                // itself.
                Point drawTo = controller.GetSnapPoint();
                // The snap frame is shown only when its top-left lies inside the canvas; otherwise
                // it is hidden, so that no earlier snap point is taken on release.
                if (0 <= drawTo.X && 0 <= drawTo.Y && drawTo.X < this.Width && drawTo.Y < this.Height)
                {
                    snapForm.SnapPointForCanvas = drawTo;
                    // The frame takes the moving part's size and is placed over the canvas in
                    // screen coordinates.
                    snapForm.ShowSnap(activePanel.Size, this);
                }
                else
                {
                    snapForm.Visible = false;
                }
            }
            else
            {
                snapForm.Visible = false;
            }
        }


        /// <summary>
        /// 吸着無効キー押下を確認
        /// </summary>
        /// <returns></returns>
        internal bool isSnapDisabled()
        {
            // Returns true as soon as any listed key is down: Escape, and Ctrl, Shift or Alt on
            // either side, each turn snapping off.
            bool param = false;
            foreach(Key key in DISABLE_KEYS)
            {
                param = Keyboard.IsKeyDown(key);
                if (param)
                {
                    break;
                }
            }
            return param;
        }


        #region フォームコントロールイベントハンドラ

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // The size is read before the sizing loop so that a click without resizing adds no
            // undo step.
            Size capturedSize = this.Size;

            // Capture is released before the sizing command so the system sizing loop can track
            // the mouse instead of this control.
            WinAPI.SetCapture(this.Handle);
            WinAPI.ReleaseCapture();

            int param = this.CanResize(e);
            if (param != 0)
            {
                // SC_SIZE combined with the edge code starts the system's modal sizing loop.
                // SendMessage returns when the user lets go, so the size check below sees the
                // final size.
                WinAPI.SendMessage(
                    this.Handle,
                    WinAPI.WM_SYSCOMMAND,
                    WinAPI.SC_SIZE | param,
                    0
                );
            }

            //変更があれば更新する
            if(capturedSize != this.Size)
            {
                this.AddSnapShot();
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            int param = CanResize(e);

            // CanResize yields only 0, 2, 6 or 8, which select the default, east-west, north-south
            // and diagonal cursors.
            switch (param)
            {
                case 0:
                    this.Cursor = Cursors.Default;
                    break;
                case 1:
                case 2:
                    this.Cursor = Cursors.SizeWE;
                    break;
                case 3:
                case 6:
                    this.Cursor = Cursors.SizeNS;
                    break;
                case 4:
                case 8:
                    this.Cursor = Cursors.SizeNWSE;
                    break;
                case 5:
                case 7:
                    this.Cursor = Cursors.SizeNESW;
                    break;
            }
        }

        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            base.OnDragEnter(drgevent);

            // Only file drops are accepted; any other data gets no effect, so no drop follows.
            if(drgevent.Data.GetDataPresent(DataFormats.FileDrop) == true)
            {
                drgevent.Effect = DragDropEffects.Copy;
            }
            else
            {
                drgevent.Effect = DragDropEffects.None;
            }
        }

        protected override void OnDragDrop(DragEventArgs dragevent)
        {
            base.OnDragDrop(dragevent);

            // Drag coordinates are in screen space and must be converted to canvas positions.
            Point clientPoint = this.PointToClient(new Point(dragevent.X, dragevent.Y));

            string[] fileNames = (string[])dragevent.Data.GetData(DataFormats.FileDrop, false);
            // All dropped files land at the same point, stacked, and form one undo step because
            // only one snapshot follows the loop. A file that is not an image is skipped.
            foreach (string fileName in fileNames)
            {
                try
                {
                    this.AddPartsImage(fileName, clientPoint.X, clientPoint.Y);
                }
                catch (OutOfMemoryException)
                {
                    // Image.FromFile throws this for a file whose format it does not know.
                }
            }

            // Runs even when every file was skipped.
            this.AddSnapShot();
        }

        #endregion

        #region パーツコントロールイベントハンドラ

        private void panel_CaptureStart(object sender, System.EventArgs e)
        {
            // The frame may appear as soon as the drag starts, before the first move.
            this.ShowSnapForm(sender);
            this.ToolStripStatusLabelLeft.Text = MessageResources.PANEL_MOVE_STATUS_TEXT;
        }

        private void panel_Move(object sender, System.EventArgs e)
        {
            this.ShowSnapForm(sender);
        }


        /// <summary>
        /// パネル移動が終証されたときに、吸着スナップ判定を行い、必要に応じて位置を補正します。
        /// </summary>
        /// <param name="sender">PartsImagePanel</param>
        /// <param name="e"></param>
        private void panel_CaptureEnd(object sender, System.EventArgs e)
        {
            PartsImagePanel panel = (PartsImagePanel)sender;
            // The snap applies only if the frame is still showing and no disable key is held at
            // release. A frame that was hidden because it lay outside the canvas leaves the part
            // where it was dropped.
            if (this.snapForm.Visible && !this.isSnapDisabled())
            {
                panel.Location = this.snapForm.SnapPointForCanvas;
            }
            panel.unSetHighLight();
            // The frame is hidden after the location change, because setting Location raises Move
            // and panel_Move may show the frame again.
            this.snapForm.Visible = false;
            this.ToolStripStatusLabelLeft.Text = MessageResources.INITIAL_STATUS_TEXT;
        }

        #region 画像パネルのマウスイベントをキャンバスのリサイズイベントに丸める処理
        /// <summary>
        /// The point is converted from part to canvas coordinates through the screen, so a part
        /// covering the canvas edge still lets the user resize the canvas. A part at (280, 0)
        /// clicked at (15, 5) gives (295, 5), inside the right band of a 300-pixel-wide canvas.
        /// </summary>
        private void panel_HighlightPanelMouseDown(object sender, MouseEventArgs e)
        {
            Panel panel = (Panel)sender;
            Point screen = panel.PointToScreen(e.Location);
            Point canvas = this.PointToClient(screen);
            MouseEventArgs canvasMouseEventArgs = new MouseEventArgs(
                e.Button,
                e.Clicks,
                canvas.X,
                canvas.Y,
                e.Delta
            );
            this.OnMouseDown(canvasMouseEventArgs);
        }

        private void panel_HighlightPanelMouseMove(object sender, MouseEventArgs e)
        {
            // Same conversion as for mouse down, so the resize cursor also shows over parts near
            // the edge.
            Panel panel = (Panel)sender;
            Point screen = panel.PointToScreen(e.Location);
            Point canvas = this.PointToClient(screen);
            MouseEventArgs canvasMouseEventArgs = new MouseEventArgs(
                e.Button,
                e.Clicks,
                canvas.X,
                canvas.Y,
                e.Delta
            );
            this.OnMouseMove(canvasMouseEventArgs);
        }
        #endregion

        #region プレビューペインからの編集イベントの処理

        /// <summary>
        /// スナップショット
        /// 編集の単位をユーザ視点の粒度と合わせるため、編集の最小単位毎に
        /// 以下のメソッドを呼び出してください。
        /// </summary>
        private void panel_SnapShot(object sender, System.EventArgs e)
        {
            //現在のスナップショットに積んで、redoキャッシュをクリア
            this.AddSnapShot();
        }

        /// <summary>
        /// スナップショット上書き
        /// プロパティ変更のように、統合したいイベントなどで呼び出してください。
        /// </summary>
        private void panel_OverrideSnapShot(object sender, System.EventArgs e)
        {
            this.OverrideSnapShot();
        }

        #endregion

        #endregion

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
