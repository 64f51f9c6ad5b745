namespace CssSpriteManager
{
    partial class ViewCssForm {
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
            this.components = new System.ComponentModel.Container();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.cssTextBox = new System.Windows.Forms.RichTextBox();
            this.textContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.htmlTextBox = new System.Windows.Forms.RichTextBox();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.textContextMenuStrip.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(958, 441);
            this.tabControl.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.cssTextBox);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(950, 415);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "CSS";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // cssTextBox
            // 
            this.cssTextBox.ContextMenuStrip = this.textContextMenuStrip;
            this.cssTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cssTextBox.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cssTextBox.Location = new System.Drawing.Point(3, 3);
            this.cssTextBox.Name = "cssTextBox";
            this.cssTextBox.ReadOnly = true;
            this.cssTextBox.Size = new System.Drawing.Size(944, 409);
            this.cssTextBox.TabIndex = 0;
            this.cssTextBox.Text = "";
            // 
            // textContextMenuStrip
            // 
            this.textContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CopyToolStripMenuItem});
            this.textContextMenuStrip.Name = "textContextMenuStrip";
            this.textContextMenuStrip.Size = new System.Drawing.Size(100, 26);
            this.textContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.textContextMenuStrip_Opening);
            // 
            // CopyToolStripMenuItem
            // 
            this.CopyToolStripMenuItem.Name = "CopyToolStripMenuItem";
            this.CopyToolStripMenuItem.Size = new System.Drawing.Size(99, 22);
            this.CopyToolStripMenuItem.Text = "コピー";
            this.CopyToolStripMenuItem.Click += new System.EventHandler(this.CopyToolStripMenuItem_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.htmlTextBox);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(950, 413);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "HTML";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // htmlTextBox
            // 
            this.htmlTextBox.ContextMenuStrip = this.textContextMenuStrip;
            this.htmlTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.htmlTextBox.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.htmlTextBox.Location = new System.Drawing.Point(3, 3);
            this.htmlTextBox.Name = "htmlTextBox";
            this.htmlTextBox.ReadOnly = true;
            this.htmlTextBox.Size = new System.Drawing.Size(944, 407);
            this.htmlTextBox.TabIndex = 0;
            this.htmlTextBox.Text = "";
            // 
            // ViewCssForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(958, 441);
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MinimizeBox = false;
            this.Name = "ViewCssForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.textContextMenuStrip.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.RichTextBox cssTextBox;
        private System.Windows.Forms.RichTextBox htmlTextBox;
        private System.Windows.Forms.ContextMenuStrip textContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem CopyToolStripMenuItem;
    }
}
