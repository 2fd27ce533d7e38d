using System;

namespace ImageViewer.ClassLib
{
    /// <summary>
    /// FMException のための概要の説明です。
    /// </summary>
    public class FMException : System.Exception
    {
        /// <summary>
        /// デフォルトのコンストラクタです。
        /// </summary>
        public FMException()
        {
        }

        /// <summary>
        /// メッセージを指定して例外を作成します。
        /// </summary>
        /// <param name="message">エラーメッセージ</param>
        public FMException(string message) : base(message)
        {
        }

        /// <summary>
        /// メッセージ、エラーが発生したException を指定して、例外を作成します。
        /// </summary>
        /// <param name="message">エラーメッセージ</param>
        /// <param name="innerException">エラーが発生した例外</param>
        public FMException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
