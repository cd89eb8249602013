using System;
using System.Xml.Serialization;

namespace SelneVio
{
    /// <summary>
    /// EtLog例外クラス
    /// </summary>
    public class EtLogException : Exception
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EtLogException() { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="message">エラーメッセージ</param>
        public EtLogException(string message) : base(message) { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="message">エラーメッセージ</param>
        /// <param name="inner">ラップする例外</param>
        public EtLogException(string message, Exception inner) : base(message, inner) { }
    }
}
