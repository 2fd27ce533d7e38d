using System;

namespace OBDENOR.Common.WinControl.Extra
{
    /// <summary>
    /// カテゴリページの状態変更通知がされたら発生する通知イベントのデリゲートメソッド。
    /// </summary>
    /// <param name="sender">インスタンスを呼んだオブジェクト。</param>
    /// <param name="e">変更発生したカテゴリページの名前の取得及び変更の可否の取得及び設定を行います。</param>
    public delegate void CategoryChangeCancelEventHandler(Object sender, CategoryChangeCancelEventArgs e);

    /// <summary>
    /// カテゴリページの状態が変更されたら発生する通知イベントのデリゲートメソッド。 
    /// </summary>
    /// <param name="sender">インスタンスを呼んだオブジェクト。</param>
    /// <param name="e">変更発生したカテゴリページの名前の取得。</param>
    public delegate void CategoryChangeEventHandler(Object sender, CategoryChangeEventArgs e);

    /// <summary>
    /// 種類のカテゴリページが選択されたかどうかを、種類に合わせて設定または取得します。 
    /// </summary>
    public enum FormTreeNodeSelectType : byte
    {
        /// <summary>
        /// エラー、警告通知が発生していない状態時の選択可能状態
        /// </summary>
        CanSelect = 0,
        /// <summary>
        /// エラー通知が発生していない警告通知が発生している状態の選択可能状態
        /// </summary>
        CanSelectWithWarning = 1,
        /// <summary>
        /// エラー通知が発生している状態の選択可能状態
        /// </summary>
        CanSelectWithError = 2,
        /// <summary>
        /// 選択不可の状態
        /// </summary>
        CanNotSelect = 3,
    }

    /// <summary>
    /// FormTreeNodeStatus の設定通知を受け取る能力を持たせるためのインターフェースです。
    /// ※任意のコントロール等に実装可能です。
    /// </summary>
    public interface IFormTreeNodeStatusCatcher
    {
        /// <summary>
        /// FormTreeNodeStatusが設定された時に呼ばれるメソッドです。
        /// </summary>
        ///<param name="status">設定されたFormTreeNodeStatus。</param>
        void OnFormTreeNodeStatusSet(FormTreeNodeStatus status);
    }
}
