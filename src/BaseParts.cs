/*
 * A focusable Panel base whose arrow keys reach its key handlers.
 */
using System.Windows.Forms;

namespace CssSpriteManager
{
    /// <summary>
    /// キャンバスとパーツの基底パネル。フォーカスを受けられ、矢印キーをOnKeyDownへ届けます。
    /// </summary>
    internal class BaseParts : Panel
    {
        internal BaseParts()
        {
            this.SetStyle(ControlStyles.Selectable, true);
        }

        /// <summary>
        /// Returning true keeps WinForms from spending the arrow keys on focus moves; other keys
        /// get the base decision.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                    return true;
            }
            return base.IsInputKey(keyData);
        }
    }
}
