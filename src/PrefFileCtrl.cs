/*
 * Serializes typed items to a stream and reads them back as a flat byte sequence. Each item is a
 * key framed by two 0xFE bytes on each side, followed by a value framed by two 0xFD bytes on each
 * side. Inside the frames, any 0xFF, 0xFE or 0xFD byte of string or image data is preceded by
 * 0xFF. Keys and numbers are written as one byte per decimal digit with an optional leading 0xFA
 * sign byte, strings as UTF-8 and images as PNG. On reading, the key decides whether the value
 * becomes a string, an image or a number.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Linq;


namespace CssSpriteManager
{
    /**
     * プリファレンスファイルを制御するクラス
     */
    class PrefFileCtrl
    {
        /** エスケープバイト */
        internal const byte CTRLBYTE_ESCAPE = 0xFF;
        /** キーバイト */
        internal const byte CTRLBYTE_KEY = 0xFE;
        /** バリューバイト */
        internal const byte CTRLBYTE_VALUE = 0xFD;
        /** マイナス */
        internal const byte CTRLBYTE_MINUS = 0xFA;
        /** キーバイト 区切り記号 */
        internal static readonly byte[] CTRLSEPARATOR_KEY = { CTRLBYTE_KEY, CTRLBYTE_KEY };
        /** バリューバイト 区切り記号 */
        internal static readonly byte[] CTRLSEPARATOR_VALUE = { CTRLBYTE_VALUE, CTRLBYTE_VALUE };
        /** エスケープバイト検索用の配列 */
        internal static readonly byte[] ESCAPE_BYTE = { CTRLBYTE_ESCAPE, CTRLBYTE_KEY, CTRLBYTE_VALUE };

        /**
         * プリファレンスファイルに対象の情報を書き込む
         * <p>
         * キーと値をエスケープして、区切り記号で囲んで書き込む
         * </p>
         * @param stream		ストリーム
         * @param key			キー
         * @param value			格納する値
         */
        internal static void WriteItem(Stream stream, int key, object value) {

            // 開始キー記号
            stream.Write(CTRLSEPARATOR_KEY, 0, CTRLSEPARATOR_KEY.Length);
            // キーバイト配列
            byte[] keyData = Escape(key);
            // キーバイト配列書き込み
            stream.Write(keyData, 0, keyData.Length);
            // 終了キー記号
            stream.Write(CTRLSEPARATOR_KEY, 0, CTRLSEPARATOR_KEY.Length);

            // 開始バリュー記号
            stream.Write(CTRLSEPARATOR_VALUE, 0, CTRLSEPARATOR_VALUE.Length);
            // バリューバイト配列
            byte[] valueData = Escape(value);
            // バリューバイト配列書き込み
            stream.Write(valueData, 0, valueData.Length);
            // 終了バリュー記号
            stream.Write(CTRLSEPARATOR_VALUE, 0, CTRLSEPARATOR_VALUE.Length);
        }

        /**
         * プリファレンスファイルから対象の情報を読み込む
         * <p>
         * キーを読み込み、キーの種類に応じて値を文字列、画像、数値に復元する
         * </p>
         * @param stream		ストリーム
         */
        internal static ItemData ReadNextItemData(Stream stream) {
            // Stays null when the key comes back empty, as it does at the end of the stream, so a
            // caller can keep reading until it gets null.
            ItemData item = null;

            // キー読み込み
            byte[] keyBytes = ReadNextByteArray(stream, CTRLBYTE_KEY);
            if (keyBytes.Length != 0) { 
                // Key bytes go straight to UnEscapeInt without unescaping, because digit bytes 0
                // to 9 and the sign byte are never escaped.
                int key = UnEscapeInt(keyBytes);
                item = new ItemData();
                item.Key = key;
                
                // 値読み込み
                byte[] valueBytes = ReadNextByteArray(stream, CTRLBYTE_VALUE);
                // An empty string is written as an empty value, so only numbers and images need data.
                if (valueBytes.Length == 0 && !ItemType.StringKeyArray.Contains(key)) {
                    // バリューデータがおかしい場合
                    throw new Exception(MessageResources.INVALID_DATA_LENGTH + key);
                }
                object value = null;
                // 結合画像のStringデータ(配列)であるかどうか
                if (ItemType.StringKeyArray.Contains(key)) {
                    value = UnEscapeString(valueBytes);
                // Imageデータ(配列)であるかどうか
                } else if (ItemType.ImageKeyArray.Contains(key)) {
                    value = UnEscapeImage(valueBytes);
                } else {
                    value = UnEscapeInt(valueBytes);
                }
                item.Value = value;
            }
            return item;
        }

        /**
         * プリファレンスファイルから対象の情報を読む
         * <p>
         * Keyチェック完了済みの場合。<br />
         * 特に制御記号の２文字が同じ値になっているかのチェックは防ぎようがない
         * </p>
         * @param stream		ストリーム
         * @param expectedCtrlByte		期待される制御記号の値
         */
        internal static byte[] ReadNextByteArray(Stream stream, byte expectedCtrlByte) {
            // 一バイト再利用メソッドができないため、２バイト読んで、制御記号か判定するという手段を取る
            List<byte> result = new List<byte>();
            // At the end of the stream the first read gives -1 and an empty array is returned.
            // Otherwise both bytes must equal the expected control byte, or reading stops with an
            // exception.
            int firstByte = stream.ReadByte();
            int secondByte = stream.ReadByte();
            if (firstByte != -1) {
                if (firstByte != expectedCtrlByte || secondByte != expectedCtrlByte) {
                    throw new Exception(MessageResources.NO_CONTROL_CODE + expectedCtrlByte);
                }
                while (true) {
                    firstByte = stream.ReadByte();
                    if (firstByte == -1) {
                        // データのないままストリームの最後に達した場合
                        throw new Exception(MessageResources.NO_DATA + expectedCtrlByte);
                    }
                    // A single expected byte followed by any other byte is kept as data together
                    // with that byte; only two expected bytes in a row end the value. With 0xFD
                    // framing, the bytes 41 FD 42 FD FD yield 41 FD 42.
                    if (firstByte == expectedCtrlByte) {
                        secondByte = stream.ReadByte();	// 制御記号判定のため２バイト読み込み
                        if (secondByte == -1) {
                            // 同上
                            throw new Exception(MessageResources.NOT_ENCLOSED_IN_CONTROL_CODE + expectedCtrlByte);
                        }
                        if (secondByte == expectedCtrlByte) {
                            // ２バイトとも想定値だったら、終了記号
                            break;
                        }
                        result.Add((byte)firstByte);	// この制御記号は画像データ
                        result.Add((byte)secondByte);
                        continue;
                    }
                    result.Add((byte)firstByte);
                }
            }
            return result.ToArray();
        }

        /**
         * オブジェクトの型を判定し、画像と文字と数値のエスケープを振り分けるメソッド
         * @param data		データ
         */
        private static byte[] Escape(Object data) {
            byte[] escapedArray = null;
            if (data is int) {
                escapedArray = Escape((int)data);
            } else if (data is Image) {
                escapedArray = Escape((Image)data);
            } else if (data is String) {
                escapedArray = Escape((string)data);
            } else {
                // Anything that is not an int, Image or string is cast to a byte array, and any
                // other type fails that cast with an InvalidCastException.
                escapedArray = Escape((byte[])data);
            }
            return escapedArray;
        }

        /**
         * 数値のエスケープ
         * @param intData		エスケープ対象の数値
         */
        private static byte[] Escape(int intData) {
            List<byte> escapedData = new List<byte>();
            // 負数の処理
            bool minus = false;
            int data = intData;
            if (data < 0) {
                minus = true;
                data = -data;
            }
            // 字面の配列化
            do {
                // For -12 the loop emits 2 and then 1, the sign byte is appended, and the reverse
                // below gives FA 01 02. Zero still yields one digit because the loop is a
                // do-while.
                int number = data % 10;
                data /= 10;
                escapedData.Add((byte)number);
            } while (data > 0);
            if (minus) {
                // 数値マイナスの印
                escapedData.Add(PrefFileCtrl.CTRLBYTE_MINUS);
            }
            // Digits come out least significant first, so reversing puts the sign first and then
            // the most significant digit, which is the order UnEscapeInt reads.
            escapedData.Reverse();

            return escapedData.ToArray();
        }

        /**
         * 画像オブジェクトのエスケープ
         * @param imageData		画像データ
         */
        private static byte[] Escape(Image imageData) {
            byte[] escapedData = null;
            // 画像からストリーム作る
            using (MemoryStream ms = new MemoryStream()) {
                // The image is stored as PNG whatever format it was loaded from.
                imageData.Save(ms, ImageFormat.Png);
                // イメージデータ
                byte[] imageBytes = ms.GetBuffer();
                escapedData = Escape(imageBytes);
            }
            return escapedData;
        }

        /**
         * StringオブジェクトのUTF-8化＋byte[]エスケープ
         * @param strData		Stringデータ
         */
        private static byte[] Escape(String strData) {
            // Strings go through UTF-8 and then the same byte escaping as images, so non-ASCII
            // characters are kept, and an empty string produces an empty value.
            byte[] utf8Array = Encoding.UTF8.GetBytes(strData);
            return Escape(utf8Array);
        }

        /**
         * byte[]オブジェクトのエスケープ
         * @param orgByteData		byte[]データ
         */
        private static byte[] Escape(byte[] orgByteData) {
            // エスケープ済みデータ使い回し
            List<byte> escapedData = new List<byte>();
            // 変換するバイトデータ分ループさせて
            foreach (byte b in orgByteData) {
                // もしエスケープ対象のバイトであれば
                if (ESCAPE_BYTE.Contains(b)) {
                    // エスケープ記号追加
                    escapedData.Add(PrefFileCtrl.CTRLBYTE_ESCAPE);
                }
                // 対象値追加
                escapedData.Add(b);
            }
            // For example, 41 FE FF becomes 41 FF FE FF FF; the sign byte 0xFA is not escaped.
            return escapedData.ToArray();
        }


        /**
         * 数値のアンエスケープ処理
         * @param byteArray		数値の格納されたバイト配列
         */
        private static int UnEscapeInt(byte[] byteArray) {
            // サイズ取得ループ
            int data = 0;

            // マイナスであれば、１バイト遅い位置から
            int start = 0;
            // Trace: FA 01 02 sets start to 1, the loop builds 1 and then 12, and the sign turns
            // the result into -12.
            if (byteArray[0] == PrefFileCtrl.CTRLBYTE_MINUS) {
                start = 1;
            }
            // 数字部分の復元
            for (int i = start; i < byteArray.Length; ++i) {
                data *= 10;
                data += byteArray[i];
            }
            // マイナスだったら数値をマイナスにして
            if (start == 1) {
                data = -data;
            }

            return data;
        }

        /**
         * 画像オブジェクトのアンエスケープ処理
         * @param orgByteData		エスケープ済みの画像のバイト配列
         */
        private static Image UnEscapeImage(byte[] orgByteData) {
            // 画像のデータだけを抽出して
            byte[] imageByteArray = UnEscapeByte(orgByteData);
            Image image = null;
            // バイト配列をストリームにして画像化する
            // GDI+ reads the image from its stream for as long as the image lives, so the stream is
            // left open.
            MemoryStream ms = new MemoryStream();
            ms.Write(imageByteArray, 0, imageByteArray.Length);
            // The bytes decoded here are the PNG data written by Escape(Image).
            image = Image.FromStream(ms);
            return image;
        }

        /**
         * Stringのアンエスケープ処理
         * @param orgByteData		エスケープ済みの文字列のバイト配列
         */
        private static String UnEscapeString(byte[] orgByteData) {
            // 文字列のバイトデータを抽出して
            byte[] strByteArray = UnEscapeByte(orgByteData);
            String result = Encoding.UTF8.GetString(strByteArray);
            return result;
        }

        /**
         * byte[]のアンエスケープ処理
         * @param orgByteData		エスケープ済みのバイト配列
         */
        private static byte[] UnEscapeByte(byte[] orgByteData) {
            List<byte> unescapedByteArray = new List<byte>();	// 返却バイト
            // isEscaped marks that the previous byte was an escape, so the byte after it is kept
            // whatever its value: FF FF yields one FF, and FF FE yields FE.
            bool isEscaped = false;	// フラグ
            // byte配列処理
            foreach (byte byteData in orgByteData) {
                // 前回True、一つ飛ばし、false
                if (isEscaped) {
                    isEscaped = false;
                }
                    // エスケープバイトだったら
                else if (byteData == PrefFileCtrl.CTRLBYTE_ESCAPE) {
                    // ストアせず、フラグON
                    isEscaped = true;
                    continue;
                }
                unescapedByteArray.Add(byteData);
            }
            return unescapedByteArray.ToArray();
        }

    }
}
