/*
 * Declares saving a caliper shape to a folder and three matching calls that report results through
 * out parameters: a list of edge points; fitted parameters with row and column arrays and five
 * lists of rectangle values; or one center point within a region.
 */
using ZalmeFen.Controls.ControlCanvas.Model;
using ZalmeFen.Controls.PatternTemplate.Model;
using System;
using System.Collections.Generic;
using System.Windows;

namespace ZalmeFen.Controls.PatternTemplate.Interface
{
    public interface ICaliperTest
    {
        void SaveCaliper(string folder, PrimShape shape);
        bool MatchCaliperEdge(string foler, ImageData data, out List<Point> sp);
        bool MatchCaliper(string folder, ImageData data, PrimShape primShape, out double[] Parameter, out double[] Rows, out double[] Cols, out Tuple<List<double>, List<double>, List<double>, List<double>, List<double>> OutRectangle1s);
        bool MatchCaliper(string folder, ImageData data, RegionBase roi, out Point centerPoint);
    }
}
