/*
 * Returns a new list of algorithm tree items ordered ascending by their Sort number; the source
 * ObservableCollection is left untouched.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using ZalmeFen.ManagerService.ViewModel.Tool;

namespace ZalmeFen.Controls.PatternTemplate
{
    public class TreeSortHelper
    {
        /// <summary>
        /// 根据序号排序集合List
        /// </summary>
        public static List<AlgorithmInfoTreeViewModel> SortToList(ObservableCollection<AlgorithmInfoTreeViewModel> list)
        {
            List<AlgorithmInfoTreeViewModel> newlist = new List<AlgorithmInfoTreeViewModel>();
            foreach (AlgorithmInfoTreeViewModel p in list)
            {
                newlist.Add(p);

            }
            // List.Sort is not stable, so items with equal Sort values can come out in any
            // relative order.
            newlist.Sort(Compare);

            return newlist;

        }
        /// <summary>

        /// 排序

        /// </summary>

        private static int Compare(AlgorithmInfoTreeViewModel a, AlgorithmInfoTreeViewModel b)
        {

            if (a != null && b != null)
            {
                // Ascending order: with a.Sort 3 and b.Sort 7 the result is -4, so a goes first.
                return a.Sort - b.Sort;//若有正负之分 注意返回数据的正负对排序结果的影响
            }
            else
            {
                // A null on either side compares equal to anything.
                return 0;
            }

        }

    }
}
