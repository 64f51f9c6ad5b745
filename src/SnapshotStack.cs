/*
 * Holds snapshots for the undo and redo history. Push and Pop pass straight through, while Clear
 * disposes each discarded snapshot instead of just dropping it.
 */
using System.Collections.Generic;

namespace CssSpriteManager
{
    /// <summary>
    /// アンドゥ・リドゥ履歴のスナップショットを積むスタック
    /// </summary>
    internal class SnapshotStack
    {
        private Stack<SnapshotInfo> stack = new Stack<SnapshotInfo>();

        internal int Count
        {
            get
            {
                return this.stack.Count;
            }
        }

        internal void Push(SnapshotInfo snapshot)
        {
            this.stack.Push(snapshot);
        }

        internal SnapshotInfo Pop()
        {
            // Throws InvalidOperationException when empty, so callers check Count first.
            return this.stack.Pop();
        }

        /// <summary>
        /// 履歴を破棄します。捨てるスナップショットは複製パネルを持つため解放します。
        /// </summary>
        internal void Clear()
        {
            while (this.stack.Count > 0)
            {
                this.stack.Pop().Dispose();
            }
        }
    }
}
