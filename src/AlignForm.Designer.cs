namespace CssSpriteManager
{
    partial class AlignForm {
        /** 必要なデザイナ変数 */
        private System.ComponentModel.IContainer components = null;

        /**
         * 使用中のリソースをすべてクリーンアップする
         */
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /**
         * デザイナ サポートに必要なメソッド
         */
        private void InitializeComponent() {
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.fillingRateLabel = new System.Windows.Forms.Label();
            this.cancelButton = new System.Windows.Forms.Button();
            this.bgWorker = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 12);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(296, 23);
            this.progressBar.TabIndex = 0;
            // 
            // fillingRateLabel
            // 
            this.fillingRateLabel.AutoSize = true;
            this.fillingRateLabel.Location = new System.Drawing.Point(12, 46);
            this.fillingRateLabel.Name = "fillingRateLabel";
            this.fillingRateLabel.TabIndex = 1;
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(233, 41);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // bgWorker
            // 
            this.bgWorker.WorkerReportsProgress = true;
            this.bgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorker_DoWork);
            this.bgWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgWorker_ProgressChanged);
            this.bgWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorker_RunWorkerCompleted);
            // 
            // AlignForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(320, 76);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.fillingRateLabel);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "AlignForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "整列";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AlignForm_FormClosing);
            this.Shown += new System.EventHandler(this.AlignForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label fillingRateLabel;
        private System.Windows.Forms.Button cancelButton;
        private System.ComponentModel.BackgroundWorker bgWorker;
    }
}
