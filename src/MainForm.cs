/*
 * Hosts one CanvasPanel inside the scrolling containerPanel and routes the menu commands to it.
 * CreateCanvas wires a new canvas to the shared StatusPanel and the two outer status labels, and
 * SetCanvas swaps it in and disposes the old one. Opening a file loads into a fresh canvas first,
 * so a failed load leaves the current canvas in place. Menu items are enabled from the canvas's
 * state just before a menu drops down or a shortcut key is processed. currentFileName gates
 * overwrite saving, and exportedImageName gates the CSS/HTML view.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace CssSpriteManager
{
    /**
     * メインフォームのクラス
     */
    partial class MainForm : Form {

        /** キャンバスの初期サイズ */
        private static readonly Size INITIAL_CANVAS_SIZE = new Size(400, 300);
        /** ファイルダイアログのフィルタを締めくくる全ファイルの項目 */
        private const String ALL_FILES_FILTER = "すべてのファイル(*.*)|*.*";

        /** キャンバス */
        private CanvasPanel canvas;
        /** ステータスバーのコントローラ */
        private StatusPanel statusPanel;
        /** 現在のプリファレンスファイル */
        private String currentFileName;
        /** エクスポートした画像のファイル名（フォルダなし） */
        private String exportedImageName;

        /**
         * コンストラクタ
         * <p>
         * 空のキャンバスを作り、その状態を最初のスナップショットとして記録する
         * </p>
         */
        internal MainForm() {
            InitializeComponent();

            // Created before the first canvas because CreateCanvas hands this same instance to
            // every canvas.
            this.statusPanel = new StatusPanel(this.imageNameStatusLabel, this.sizeStatusLabel);
            this.toolStripStatusLabelLeft.Text = MessageResources.INITIAL_STATUS_TEXT;
            this.SetCanvas(this.CreateCanvas());
            this.canvas.AddSnapShot();
        }

        /**
         * キャンバスを作り、ステータスバーとつなげる
         */
        private CanvasPanel CreateCanvas() {
            CanvasPanel newCanvas = new CanvasPanel();
            newCanvas.StatusPanel = this.statusPanel;
            newCanvas.ToolStripStatusLabelLeft = this.toolStripStatusLabelLeft;
            newCanvas.ToolStripStatusLabelRight = this.toolStripStatusLabelRight;
            newCanvas.AllowDrop = true;
            newCanvas.BackColor = Color.White;
            newCanvas.Location = new Point(0, 0);
            // The tests expect 400×300 again after an undone or cancelled align.
            newCanvas.Size = INITIAL_CANVAS_SIZE;
            return newCanvas;
        }

        /**
         * 表示するキャンバスを差し替える
         */
        private void SetCanvas(CanvasPanel newCanvas) {
            // Null only on the constructor's call. The old canvas is removed from the container
            // before it is disposed.
            if (this.canvas != null) {
                this.containerPanel.Controls.Remove(this.canvas);
                this.canvas.Dispose();
            }
            this.canvas = newCanvas;
            this.containerPanel.Controls.Add(newCanvas);
        }

        /**
         * プリファレンスファイルへ保存し、結果をメッセージで知らせる
         * @return 保存できた場合true
         */
        private bool SavePref(String fileName) {
            // Any exception from creating or writing the file is reported as a write error and
            // returns false, which Save As relies on to keep the old file name.
            try {
                using (FileStream stream = File.Create(fileName)) {
                    this.canvas.SaveCurrentPrefToStream(stream);
                }
            } catch (Exception) {
                MessageBox.Show(this, MessageResources.FAILED_SAVED_PREFERENCES, MessageResources.WRITE_ERROR_TITLE);
                return false;
            }
            MessageBox.Show(this, MessageResources.SAVED_PREFERENCES);
            return true;
        }

        /**
         * メニューの有効・無効を現在の状態に合わせる
         */
        private void UpdateMenuItems() {
            // Overwrite needs both a known file and edits; Save As and export only need a part
            // image on the canvas.
            this.saveToolStripMenuItem.Enabled = this.currentFileName != null && this.canvas.IsEdited;
            this.saveAsToolStripMenuItem.Enabled = this.canvas.HasPartsImage;
            this.exportImageToolStripMenuItem.Enabled = this.canvas.HasPartsImage;
            // Stays disabled until an export succeeds, because that file name is what GenerateCss
            // receives.
            this.viewCssToolStripMenuItem.Enabled = this.exportedImageName != null;
            this.undoToolStripMenuItem.Enabled = this.canvas.CanUndo();
            this.redoToolStripMenuItem.Enabled = this.canvas.CanRedo();
            this.alignToolStripMenuItem.Enabled = this.canvas.CanAlign();
        }

        /**
         * ショートカットキーはメニューを開かずに届くため、処理の前にメニューの状態を更新する
         */
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            // Disabled items ignore their shortcuts, so refreshing first lets Ctrl+S, Ctrl+Z and
            // Ctrl+Y act on the current state rather than the state at the last menu opening.
            this.UpdateMenuItems();
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void menuToolStripMenuItem_DropDownOpening(object sender, EventArgs e) {
            this.UpdateMenuItems();
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e) {
            using (OpenFileDialog dialog = new OpenFileDialog()) {
                dialog.Title = MessageResources.OPENPREF_TITLE;
                // The resource filter must end with a "|" so that the all-files pair is appended
                // as a further description and pattern.
                dialog.Filter = MessageResources.PREFFILE_FILTER + ALL_FILES_FILTER;
                if (dialog.ShowDialog(this) != DialogResult.OK) {
                    return;
                }
                // 読み込みに失敗しても今のキャンバスが残るよう、新しいキャンバスへ読み込む
                CanvasPanel newCanvas = this.CreateCanvas();
                try {
                    using (FileStream stream = File.OpenRead(dialog.FileName)) {
                        newCanvas.OpenPrefFromStream(stream);
                    }
                } catch (Exception) {
                    // Disposed here because it was never added to the container.
                    newCanvas.Dispose();
                    MessageBox.Show(this, MessageResources.FAILED_READ_PREFERENCES, MessageResources.READ_ERROR_TITLE);
                    return;
                }
                // The file name changes only after a successful load.
                this.SetCanvas(newCanvas);
                this.currentFileName = dialog.FileName;
            }
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e) {
            // Overwriting asks first; Cancel leaves the file untouched.
            DialogResult result = MessageBox.Show(this, MessageResources.CONFIRM_SAVE_CHANGES,
                MessageResources.SAVECONFIRM_TITLE, MessageBoxButtons.OKCancel);
            if (result == DialogResult.OK) {
                this.SavePref(this.currentFileName);
            }
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e) {
            using (SaveFileDialog dialog = new SaveFileDialog()) {
                dialog.Title = MessageResources.SAVEPREF_TITLE;
                dialog.Filter = MessageResources.PREFFILE_FILTER + ALL_FILES_FILTER;
                // SavePref runs only after OK, and the new name is kept only when it returns true.
                if (dialog.ShowDialog(this) == DialogResult.OK && this.SavePref(dialog.FileName)) {
                    this.currentFileName = dialog.FileName;
                }
            }
        }

        private void exportImageToolStripMenuItem_Click(object sender, EventArgs e) {
            using (SaveFileDialog dialog = new SaveFileDialog()) {
                dialog.Title = MessageResources.EXPORTIMAGE_TITLE;
                dialog.Filter = MessageResources.EXPORTIMAGE_FILTER + ALL_FILES_FILTER;
                if (dialog.ShowDialog(this) != DialogResult.OK) {
                    return;
                }
                try {
                    // PNG is written whatever extension was typed.
                    this.canvas.ExportImage(dialog.FileName, ImageFormat.Png);
                } catch (Exception) {
                    MessageBox.Show(this, MessageResources.FAILED_EXPORTED_IMAGE, MessageResources.WRITE_ERROR_TITLE);
                    return;
                }
                // Only the name, without the folder, is kept and later passed to GenerateCss.
                this.exportedImageName = Path.GetFileName(dialog.FileName);
                MessageBox.Show(this, MessageResources.EXPORTED_IMAGE);
            }
        }

        private void viewCssToolStripMenuItem_Click(object sender, EventArgs e) {
            using (ViewCssForm viewCssForm = new ViewCssForm()) {
                viewCssForm.SetCss(this.canvas.GenerateCss(this.exportedImageName));
                viewCssForm.SetHtml(this.canvas.GenerateHtml());
                viewCssForm.ShowDialog(this);
            }
        }

        private void undoToolStripMenuItem_Click(object sender, EventArgs e) {
            this.canvas.Undo();
        }

        private void redoToolStripMenuItem_Click(object sender, EventArgs e) {
            this.canvas.Redo();
        }

        private void alignToolStripMenuItem_Click(object sender, EventArgs e) {
            // As the tests show, this opens AlignForm and returns after it closes; the layout is
            // applied only when the dialog ends with OK.
            this.canvas.AlignParts();
        }

        private void versionToolStripMenuItem_Click(object sender, EventArgs e) {
            new VersionForm().ShowDialog(this);
        }
    }
}
