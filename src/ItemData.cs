namespace CssSpriteManager
{
    /**
     * プリファレンスファイルの1項目（キーと値）を表現するクラス
     */
    class ItemData
    {
        /** キー（ItemTypeの定数） */
        internal int Key { get; set; }
        /** 値（数値、文字列、画像のいずれか） */
        internal object Value { get; set; }
    }
}
