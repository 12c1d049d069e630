/*
 * Wraps any IList in a ListCollectionView sorted descending on one named property; only the view
 * is ordered, and the source list keeps its own order.
 */
using System.Collections;
using System.ComponentModel;
using System.Windows.Data;

namespace Zallavo.WPFControls.Helper
{
    /// <summary>
    /// 集合视图静态工具类
    /// </summary>
    public static partial class ListCollectionViewUtil
    {
        /// <summary>
        /// 将ObservableCollection集合的显示排序方式设置为按降序显示
        /// </summary>
        /// <param name="source">需要设置显示方式的显示器</param>
        /// <param name="property">排序属性</param>
        /// <returns>集合的一个属性视图</returns>
        public static CollectionView SetListCollectionViewToDes(IList source, string property)
        {
            // A new view is built on every call, so sort descriptions never pile up across calls.
            var listCollectionView = new ListCollectionView(source);

            listCollectionView.SortDescriptions.Add(new SortDescription(property, ListSortDirection.Descending));
            return listCollectionView;
        }
    }
}
