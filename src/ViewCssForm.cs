/*
 * Shows generated CSS and HTML in two read-only rich text boxes on separate tabs, filled through
 * SetCss and SetHtml. Both boxes share one context menu. Its Copy item is enabled only while the
 * box that opened the menu has a selection, and it copies that selection to the clipboard.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CssSpriteManager
{
    /**
	 * Css表示用のフォームのクラス
	 */
    partial class ViewCssForm : Form {

        private const int INDENT_SIZE = 10;
        /**
	     * コンストラクタ
	     * <p>
	     * ViewCssFormのインスタンスを生成する
	     * </p>
	     */
        internal ViewCssForm() {
            InitializeComponent();

            // インデントを設定する
            this.cssTextBox.SelectionIndent = INDENT_SIZE;
            this.htmlTextBox.SelectionIndent = INDENT_SIZE;
        }

        /**
         * Css文字列をセットする。
         */
        internal void SetCss(String cssText) {
            this.cssTextBox.Text = cssText;
        }


        /**
         * Html文字列をセットする。
         */
        internal void SetHtml(String htmlText) {
            this.htmlTextBox.Text = htmlText;
        }

        /**
         * Copyメニューがクリックされた際のイベントハンドラ
         */
        private void CopyToolStripMenuItem_Click(object sender, EventArgs e) {
            ToolStripMenuItem toolStripMenuItem = (ToolStripMenuItem)sender;
            ContextMenuStrip contextMenuStrip = (ContextMenuStrip)toolStripMenuItem.Owner;
            RichTextBox richTextBox = (RichTextBox)contextMenuStrip.SourceControl;
            // SourceControl is the box the menu was opened on, so one handler serves both tabs.
            // The Opening check keeps the selection non-empty, which Clipboard.SetText requires.
            Clipboard.SetText(richTextBox.SelectedText);
        }

        /**
         * コンテキストメニューを開く時のイベントハンドラ
         */
        private void textContextMenuStrip_Opening(object sender, CancelEventArgs e) {
            ContextMenuStrip contextMenuStrip = (ContextMenuStrip)sender;
            // The menu is shared, so the box is found from the menu itself rather than from a
            // fixed field.
            RichTextBox richTextBox = (RichTextBox)contextMenuStrip.SourceControl;
            // もし選択されていない場合
            if (richTextBox.SelectedText == "") {
                // メニューを無効へ移行させる
                this.CopyToolStripMenuItem.Enabled = false;
                return;
            }
            // メニューを有効へ移行させる
            this.CopyToolStripMenuItem.Enabled = true;
        }

    }
}
