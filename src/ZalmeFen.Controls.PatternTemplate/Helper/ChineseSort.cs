/*
 * Sorts an ObservableCollection in place through Move calls, so bound views receive move
 * notifications and the collection object itself is never replaced.
 */
using System.Collections.ObjectModel;

namespace System.Collections.Generic {
    // 以下行为处理ObservableCollection 排序需要
    public static class EnumerableHelper {
        public static void Sort<T>(
            this ObservableCollection<T> source, IComparer<T> comparer
        ) {
            List<T> sortedList = new List<T>(source.Count);
            foreach (var item in source) sortedList.Add(item);
            sortedList.Sort(comparer);
            // The search starts at i because slots before i already hold their final items; with
            // duplicates this picks the first copy not yet placed.
            for (var i = 0; i < sortedList.Count; i++)
                source.Move(new List<T>(source).IndexOf(sortedList[i], i), i);
        }
    }
}
