using System;
using System.Collections.Generic;

namespace OBDENOR.Common.Basic
{
    /// <summary>
    /// プログレスバーの状態を制御します。
    /// </summary>
    public class OBDENORProgressBarController
    {
        #region 変数定義

        /// <summary>
        /// 各プログレスバーの通知を受けるインスタンスのリスト
        /// </summary>
        private List<IJTSProgressBar> iIJTSProgressBarList;

        /// <summary>
        /// 合計の長さ
        /// </summary>
        private int maximumLength;

        /// <summary>
        /// 現在の値
        /// </summary>
        private int currentValue;

        /// <summary>
        /// メインのメッセージ
        /// </summary>
        private string mainMessage;

        /// <summary>
        /// サブのメッセージ
        /// </summary>
        private string subMessage;

        /// <summary>
        /// 現在のメッセージ
        /// </summary>
        private string currentMessage;

        /// <summary>
        /// キャンセルされたら true となる。
        /// </summary>
        private bool isCancel;        

        #endregion

        #region プロパティ宣言

        /// <summary>
        /// 合計の長さ
        /// </summary>
        public int MaximumLength
        {
            get { return maximumLength; }
            set { maximumLength = value; }
        }
        /// <summary>
        /// 現在の値
        /// </summary>
        public int CurrentValue
        {
            get { return currentValue; }
            set { currentValue = value; }
        }
        /// <summary>
        /// メインのメッセージ
        /// </summary>
        public string MainMessage
        {
            get { return mainMessage; }
            set { mainMessage = value; }
        }
        /// <summary>
        /// サブのメッセージ
        /// </summary>
        public string SubMessage
        {
            get { return subMessage; }
            set { subMessage = value; }
        }
        /// <summary>
        /// 現在のメッセージ
        /// </summary>
        public string CurrentMessage
        {
            get { return currentMessage; }
            set { currentMessage = value; }
        }

        /// <summary>
        /// キャンセルされたら true となる。
        /// </summary>
        public bool IsCancel
        {
            get { return isCancel; }
            protected set { isCancel = value; }
        }

        /// <summary>
        /// プログレスバーコントローラのインスタンス
        /// </summary>
        private static OBDENORProgressBarController thisObject = null;
        
        #endregion

        #region コンストラクタ宣言

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private OBDENORProgressBarController()
        {
            // There is one process-wide controller. Its registered bars and its values persist
            // between operations and are never reset.
            iIJTSProgressBarList = new List<IJTSProgressBar>();
            // The default range is 0..100. AddMaximumLength extends it from there and does not
            // replace it.
            maximumLength = 100;
            currentValue = 0;
            mainMessage = String.Empty;
            subMessage = String.Empty;
            currentMessage = String.Empty;

            isCancel = false;
        }
        #endregion

        #region メソッド宣言

        /// <summary>
        /// OBDENORProgressBarControllerのインスタンスを返します。
        /// <para>内部にインスタンスがなければ，生成して返します</para>
        /// </summary>
        /// <returns>OBDENORProgressBarControllerのインスタンス</returns>
        public static OBDENORProgressBarController GetInstance()
        {
            if (thisObject == null)
            {
                thisObject = new OBDENORProgressBarController();
            }

            return thisObject;
        }

        /// <summary>
        /// IJTSProgressBarをリストに追加します。
        /// </summary>
        /// <param name="addObj">追加したいインスタンス</param>
        public void AddIJTSProgressBar(IJTSProgressBar addObj)
        {
            // Nothing is ever removed from the list, and duplicates are notified twice.
            iIJTSProgressBarList.Add(addObj);
        }

        /// <summary>
        /// MaximumLengthへ値を加算します。
        /// </summary>
        /// <param name="addLength">増やしたい長さ</param>
        public void AddMaximumLength(int addLength)
        {
            this.MaximumLength += addLength;
        }

        /// <summary>
        /// 各プログレスバーの状態を更新します。
        /// </summary>
        public void UpdateProgress()
        {
            // 各インスタンスへ更新通知を送る
            foreach (IJTSProgressBar iOBDENORProgressBar in iIJTSProgressBarList)
            {
                // Listeners are called on the caller's thread. A listener that adds a bar during
                // this loop makes the enumeration throw.
                iOBDENORProgressBar.UpdateProgress();
            }
        }

        /// <summary>
        /// プログレスバーを終了させます。
        /// </summary>
        public void EndProgress()
        {
            // 現在の値から最長値まで更新通知を送る
            for (int i = CurrentValue; i <= MaximumLength; i++)
            {
                // This sends MaximumLength-CurrentValue+1 notifications and advances
                // CurrentValue to each value in turn, ending at MaximumLength. For example,
                // 40 and 100 give 61 calls.
                CurrentValue = i;
                UpdateProgress();
            }
        }

        /// <summary>
        /// プログレスバーをキャンセルします。
        /// </summary>
        public void CancelProgress()
        {
            // IsCancel is only set here and never cleared.
            this.IsCancel = true;
        }

        /// <summary>
        /// プログレスバーが終了しているか，確認します。
        /// </summary>
        /// <returns>true:終了/false:未終了</returns>
        public bool IsEnd()
        {
            // Reaching or passing the maximum counts as finished. A maximum of 0 or less is
            // already finished at 0.
            if (this.CurrentValue >= this.MaximumLength) return true;

            return false;
        }

        #endregion
    }
}
