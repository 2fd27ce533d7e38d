/*
 * A panel for the design surface that is hidden from the toolbox. Its designer accepts a parent
 * only when that parent's designer is the CategorySelector designer.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace OBDENOR.Common.WinControl.Extra
{
    /// <summary>
    /// CategorySelector 内でカテゴリページ（CategoryPage）を並べて保持する領域パネルです。
    /// </summary>
    [Designer(typeof(CategoryPageArea.CategoryPageAreaDesigner))]
    [DesignTimeVisible(false)]
    [ToolboxItem(false)]
    internal class CategoryPageArea : Panel
    {
        /// <summary>
        /// CategoryPageArea クラスの新しいインスタンスを初期化します。
        /// </summary>
        public CategoryPageArea()
        {
        }

        /// <summary>
        /// CategoryPageArea のデザインタイム サポートを提供します。
        /// CategorySelector の中にだけ配置できます。
        /// </summary>
        internal class CategoryPageAreaDesigner : System.Windows.Forms.Design.ParentControlDesigner
        {
            /// <summary>
            /// CategorySelector のデザイナだけを親として許可します。
            /// </summary>
            public override bool CanBeParentedTo(System.ComponentModel.Design.IDesigner parentDesigner)
            {
                // This is a type test, so a designer derived from CategorySelectorDesigner is
                // accepted too. Returning false stops the drop.
                return parentDesigner is CategorySelector.CategorySelectorDesigner;
            }
        }
    }
}
