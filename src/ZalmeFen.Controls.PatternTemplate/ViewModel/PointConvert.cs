/*
 * Extension method that converts algorithm points into WPF points and swaps the axes: each source
 * X becomes the result's Y and each source Y becomes X, so (X 3, Y 7) yields (X 7, Y 3). The order
 * is kept, and an empty list gives an empty list.
 */
using System.Collections.Generic;
using System.Windows;
using SemiPoint = SemiconductorVisionAlgorithm.SemiParams.Point;

namespace ZalmeFen.Controls.PatternTemplate.ViewModel
{
    public static class PointConvert
    {
        public static List<Point> ToListPoint(this List<SemiPoint> points)
        {
            List<Point> set = new List<Point>();
            foreach (SemiPoint item in points)
            {
                Point p = new Point()
                {
                    Y = item.X,
                    X = item.Y
                };
                set.Add(p);
            }
            return set;
        }
    }
}
