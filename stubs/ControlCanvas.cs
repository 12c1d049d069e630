// Stand-in for ZalmeFen.Controls.ControlCanvas, the drawing canvas, which cannot be had here and is far larger
// than its callers: the image helpers the library calls, and plain data classes for its shapes.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;

namespace ZalmeFen.Controls.ControlCanvas
{
    public enum InsertingAction
    {
        Line2Pt,
        CircleCR,
        Rectangle2Pt,
    }

    public static class ImageProcess
    {
        /// <summary>The part of the image inside rect, or null where they do not meet.</summary>
        public static Bitmap SavePatternImage(Bitmap image, Rectangle rect, int type)
        {
            rect.Intersect(new Rectangle(0, 0, image.Width, image.Height));
            return rect.IsEmpty ? null : image.Clone(rect, image.PixelFormat);
        }

        public static void CopyMemory(IntPtr destination, IntPtr source, int length)
        {
            var buffer = new byte[length];
            Marshal.Copy(source, buffer, 0, length);
            Marshal.Copy(buffer, 0, destination, length);
        }
    }
}

namespace ZalmeFen.Controls.ControlCanvas.Model
{
    public class RegionBase
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    public class RectRegion : RegionBase
    {
        public System.Windows.Point CenterPoint { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public double Angle { get; set; }
    }

    public class CaliperParams
    {
        public int NumMeasures { get; set; }
        public int NumInstances { get; set; }
        public double MeasureSigma { get; set; }
        public double MeasureLength1 { get; set; }
        public double MeasureLength2 { get; set; }
        public double MeasureThreshold { get; set; }
        public double MinScore { get; set; }
        public string MeasureTransition { get; set; }
        public string MeasureSelect { get; set; }
        public string MeasureInterpolation { get; set; }
        public bool IsMask { get; set; }
    }

    public class PrimShape
    {
        public RegionBase Region { get; set; }
        public CaliperParams Calper { get; set; } = new CaliperParams();
        public bool IsMoving { get; set; }
    }

    public class ShapeEventArgs : EventArgs
    {
        public PrimShape Node { get; set; }
    }
}

namespace ZalmeFen.Controls.ControlCanvas.Model.ShapeDrawingModel
{
    public class ShapeModel
    {
    }
}

namespace ZalmeFen.Controls.ControlCanvas.CanvasItemManager
{
    public class ActionManager
    {
        private static readonly ActionManager _instance = new ActionManager();

        public static ActionManager GetInstance()
        {
            return _instance;
        }
    }
}

namespace ZalmeFen.Controls.ControlCanvas.DrawingControl
{
    using ZalmeFen.Controls.ControlCanvas.Model;
    using ZalmeFen.Controls.ControlCanvas.Model.ShapeDrawingModel;

    public enum DrawingReportItem
    {
        None,
        Line,
        Rectangle,
        Ellipse,
        Circle,
    }

    public class DrawingCanvas
    {
    }

    /// <summary>A mark at a point; the canvas raises its events as shapes are drawn, selected and moved.</summary>
    public class ShapeDrawing
    {
        public int X { get; set; }
        public int Y { get; set; }

        public event Action<DrawingCanvas, ShapeEventArgs> ShapeDrawnSuccess;
        public event Action<DrawingCanvas, ShapeEventArgs> ShapeDrawnFailure;
        public event Action<DrawingCanvas, ShapeEventArgs> UserSelectedShape;
        public event Action<DrawingCanvas, IEnumerable<ShapeModel>> ShapesMoved;
    }

    public class LineShapeDrawing
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double X1 { get; set; }
        public double Y1 { get; set; }
    }

    public class RectShapeDrawing : LineShapeDrawing
    {
    }

    public class RectShape2Drawing
    {
        public double CenterX { get; set; }
        public double CenterY { get; set; }
        public double HalfWidth { get; set; }
        public double HalfHeigth { get; set; }
        public double Angle { get; set; }
    }

    public class TextShapeDrawing
    {
        public double X { get; set; }
        public double Y { get; set; }
        public string Text { get; set; }
    }

    public class PointShapeDrawing
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Range { get; set; }
    }

    public class CircleShapeDrawing
    {
        public System.Windows.Point CenterPoint { get; set; }
        public double RadiusX { get; set; }
        public double RadiusY { get; set; }
        public double Range { get; set; }
    }
}
