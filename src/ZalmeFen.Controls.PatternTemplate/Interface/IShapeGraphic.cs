/*
 * Declares drawing calls for an image viewer: clearing, rectangles, text, marks, lines, point
 * lists and circles, and showing an image passed as a string.
 */
using System.Collections.Generic;
using System.Windows;

namespace ZalmeFen.Controls.PatternTemplate.Interface
{
    public interface IShapeGraphic
    {
        void Clear();

        /// <summary>
        /// This and the next two rectangle calls take start and end coordinates.
        /// </summary>
        void ShowRectangle1(double start_x, double start_y, double end_x, double end_y);
        void ShowRectangle(double start_x, double start_y, double end_x, double end_y);
        void ShowRectangle2(double start_x, double start_y, double end_x, double end_y);
        /// <summary>
        /// Unlike the corner-based variants above, this one takes a center, half width, half height
        /// and an angle.
        /// </summary>
        void ShowRectangle2New(double center_x,
                                      double center_y,
                                      double half_width,
                                      double half_height,
                                      double Angel);
        void ShowString(float x, float y, string text);
        void ShowMark(float x, float y);
        void ShowImage(string data);
        void ShowLine(Point p0, Point p1);
        void ShowPoints(List<Point> pts);
        void ShowTenCenterCircle(Point center, double radius);
        void ShowCircle(Point center, double radius);
    }
}
