/*
 * Static helpers that search the WPF visual tree. One finds the vertical ScrollBar inside a
 * ScrollViewer. The other reads the vertical scroll-bar visibility of a ScrollViewer nested in a
 * window's Grid and DockPanel layout.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace ZalmeFen.Controls.PatternTemplate
{
    public class FindControl
    {
        public static ScrollBar FindScrollBar(ScrollViewer sV)
        {
            DependencyObject vc = sV;

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(sV); i++)
            {
                vc = VisualTreeHelper.GetChild(sV, i);
                if (vc is ScrollBar sb && sb.Orientation == Orientation.Vertical)
                    return sb;
            }

            // If no direct child matched, vc holds the last child scanned, or the viewer itself
            // when it has no children; that element's first child is returned only when it is a
            // ScrollBar, otherwise null.
            return VisualTreeHelper.GetChildrenCount(vc) > 0 ? VisualTreeHelper.GetChild(vc, 0) as ScrollBar : null;
        }

        public static ScrollBarVisibility GetDeputyScrollBarVisibility(Window win) {
            DependencyObject vc = win;
            for (int i = VisualTreeHelper.GetChildrenCount(win); i > 0; i--)
            {
                try
                {
                    // Each pass walks window → first Grid → Grid inside it → DockPanel →
                    // ScrollViewer using FindVisualChild; an exception anywhere on this path moves
                    // on to the next pass.
                    DependencyObject vc2 = Helper.MyUiHelp.FindVisualChild<Grid>(win);
                    vc = Helper.MyUiHelp.FindVisualChild<Grid>(vc2);
                    vc2 = Helper.MyUiHelp.FindVisualChild<DockPanel>(vc);
                    if (vc2 is DockPanel)
                    {
                        for (int im = VisualTreeHelper.GetChildrenCount(vc2); im > 0; im--)
                        {
                            var pv = Helper.MyUiHelp.FindVisualChild<ScrollViewer>(vc2);
                            if (pv is ScrollViewer sv)
                                return sv.VerticalScrollBarVisibility;
                        }

                    }
                }
                catch { continue; }
            }
            // Auto is the result when the window has no visual children or no pass reached a
            // ScrollViewer.
            return ScrollBarVisibility.Auto;


        }
    }
}
