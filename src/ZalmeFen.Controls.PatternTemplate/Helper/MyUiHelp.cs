/*
 * Walks the WPF visual tree via VisualTreeHelper, up to the nearest ancestor of type T or down to
 * the first T descendant.
 */
using System.Windows;
using System.Windows.Media;

namespace ZalmeFen.Controls.PatternTemplate.Helper
{
    public static class MyUiHelp
    {
        /// <summary>
        /// 向上查找第一个类型为 T 的父元素
        /// </summary>
        public static T FindVisualParent<T>(DependencyObject obj) where T : DependencyObject
        {
            // Starts at the parent, so obj itself is never returned; null if no ancestor matches.
            var parent = VisualTreeHelper.GetParent(obj);
            while (parent != null && !(parent is T))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }
            return parent as T;
        }

        /// <summary>
        /// 向下查找第一个类型为 T 的子元素
        /// </summary>
        public static T FindVisualChild<T>(DependencyObject obj) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                var child = VisualTreeHelper.GetChild(obj, i);
                // Depth first: a child's whole subtree is searched before its next sibling.
                var found = child as T ?? FindVisualChild<T>(child);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
