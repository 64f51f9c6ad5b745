/*
 * Runs the layout search as soon as the dialog appears. Shown starts bgWorker, DoWork hands the
 * worker to the canvas's AlignAnalyze, ProgressChanged copies each report into the bar and the
 * label, and RunWorkerCompleted sets DialogResult from isCanceled. A close request while the
 * worker is busy is refused; instead it sets isCanceled and asks the canvas to stop, so the dialog
 * ends with Cancel only after the search returns.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CssSpriteManager
{
    /**
     * アラインの進捗を表示するフォームのクラス
     * <p>
     * 表示と同時に配置の探索を始め、終わればOK、中断されればCancelで閉じる
     * </p>
     */
    partial class AlignForm : Form {

        /** 配置を探索するキャンバス */
        private CanvasPanel canvas;
        /** 探索の中断が求められたか */
        private bool isCanceled = false;

        /**
         * コンストラクタ
         * @param canvas 配置を探索するキャンバス
         */
        internal AlignForm(CanvasPanel canvas) {
            InitializeComponent();
            this.canvas = canvas;
            // Shows 0% until the first progress report arrives.
            this.fillingRateLabel.Text = MessageResources.FILLING_RATE_TEXT + 0 + "%";
        }

        private void AlignForm_Shown(object sender, EventArgs e) {
            this.bgWorker.RunWorkerAsync();
        }

        private void bgWorker_DoWork(object sender, DoWorkEventArgs e) {
            this.canvas.AlignAnalyze((BackgroundWorker)sender);
        }

        private void bgWorker_ProgressChanged(object sender, ProgressChangedEventArgs e) {
            // The bar keeps its default 0–100 range, so the reported percentage must stay inside
            // it; UserState carries the fill rate shown in the label.
            this.progressBar.Value = e.ProgressPercentage;
            this.fillingRateLabel.Text = MessageResources.FILLING_RATE_TEXT + e.UserState + "%";
        }

        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            this.DialogResult = this.isCanceled ? DialogResult.Cancel : DialogResult.OK;
        }

        private void cancelButton_Click(object sender, EventArgs e) {
            this.Close();
        }

        /**
         * 探索中に閉じられた場合は中断を求め、探索が終わるまで閉じない
         */
        private void AlignForm_FormClosing(object sender, FormClosingEventArgs e) {
            if (this.bgWorker.IsBusy) {
                e.Cancel = true;
                this.isCanceled = true;
                this.canvas.StopAlignAnalyze();
            }
        }
    }
}
