/*
 * Formats two status bar labels: one gives the image name after its title, the other gives the cut
 * rectangle as left, top, width and height. Location and size are stored separately, so setting
 * either one redraws the label with the latest value of the other. reset puts both labels back to
 * bare titles but keeps the stored values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CssSpriteManager
{
    /**
     * ステータスバーのコントローラ
     * <p>
     * マウス下または移動中のパーツの画像名と切り取り範囲をステータスバーへ表示する
     * </p>
     */
    class StatusPanel {
        /** 画像名の表示先 */
        private ToolStripStatusLabel imageNameLabel;
        /** 切り取り範囲の表示先 */
        private ToolStripStatusLabel sizeLabel;
        /** 切り取り範囲の位置 */
        private Point location;
        /** 切り取り範囲のサイズ */
        private Size size;

        /**
         * コンストラクタ
         * @param imageNameLabel 画像名の表示先
         * @param sizeLabel 切り取り範囲の表示先
         */
        internal StatusPanel(ToolStripStatusLabel imageNameLabel, ToolStripStatusLabel sizeLabel) {
            this.imageNameLabel = imageNameLabel;
            this.sizeLabel = sizeLabel;
            // Labels start as bare titles; location and size keep their zero defaults until set.
            reset();
        }

        /**
         * 画像名をセット
         */
        internal void setPartsImageName(String imageName) {
            this.imageNameLabel.Text = MessageResources.IMAGENAME_TITLE + ": " + imageName;
        }

        /**
         * 切り取り範囲の位置をセット
         */
        internal void setLocation(Point location) {
            this.location = location;
            updateSizeLabel();
        }

        /**
         * 切り取り範囲のサイズをセット
         */
        internal void setSize(Size size) {
            this.size = size;
            updateSizeLabel();
        }

        /**
         * 表示を初期化（タイトルのみ）
         */
        internal void reset() {
            this.imageNameLabel.Text = MessageResources.IMAGENAME_TITLE + ":";
            this.sizeLabel.Text = MessageResources.SIZE_TITLE + ":";
        }

        /**
         * 切り取り範囲（左、上、幅、高さ）の表示を更新
         */
        private void updateSizeLabel() {
            // For location (10, 5) and size 30×20, the text reads the size title followed by ":
            // 10, 5, 30, 20".
            this.sizeLabel.Text = MessageResources.SIZE_TITLE + ": " + location.X + ", " + location.Y
                + ", " + size.Width + ", " + size.Height;
        }
    }
}
