/*
 * A tree node that carries a child form and a selection status. Setting Status stores the value,
 * then passes it to the form when the form implements IFormTreeNodeStatusCatcher.
 */
using System.Windows.Forms;

namespace OBDENOR.Common.WinControl.Extra
{
    /// <summary>
    /// 画面保持ツリービュー（FormTreeView）のノードです。選択時に表示する子フォームと、ノードの選択状態を保持します。
    /// </summary>
    public class FormTreeNode : TreeNode
    {
        /// <summary>
        /// ノードに対応する子フォーム（フォルダノードの場合はnull）
        /// </summary>
        private Form form;

        /// <summary>
        /// ノードの選択状態
        /// </summary>
        private FormTreeNodeStatus status;

        /// <summary>
        /// FormTreeNode クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="form">ノード選択時に表示する子フォーム</param>
        /// <param name="text">ノードのラベル文字列</param>
        /// <param name="imageIndex">未選択時のイメージインデックス</param>
        /// <param name="selectedImageIndex">選択時のイメージインデックス</param>
        public FormTreeNode(Form form, string text, int imageIndex, int selectedImageIndex)
            : base(text, imageIndex, selectedImageIndex)
        {
            this.form = form;
            // 状態が設定されるまでは、エラー・警告の無い選択可能状態とする
            this.status = new FormTreeNodeStatus(FormTreeNodeSelectType.CanSelect, string.Empty);
        }

        /// <summary>
        /// ノード選択時に表示する子フォームを取得又は設定します。
        /// </summary>
        public Form Form
        {
            get { return this.form; }
            // Replacing the form does not send the current status to the new form. It only
            // receives a status on the next Status assignment.
            set { this.form = value; }
        }

        /// <summary>
        /// ノードの選択状態を取得又は設定します。
        /// 設定時、子フォームが IFormTreeNodeStatusCatcher を実装していれば設定を通知します。
        /// </summary>
        public FormTreeNodeStatus Status
        {
            get { return this.status; }
            set
            {
                // The field is assigned before the notification, so a catcher that reads Status
                // during its callback sees the new value.
                this.status = value;
                // The test is false for a null form, so folder nodes set their status without
                // notifying anyone.
                if (this.form is IFormTreeNodeStatusCatcher)
                {
                    ((IFormTreeNodeStatusCatcher)this.form).OnFormTreeNodeStatusSet(value);
                }
            }
        }
    }
}
