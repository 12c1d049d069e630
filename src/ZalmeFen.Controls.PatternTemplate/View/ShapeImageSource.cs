/*
 * Supplies fixed pack URIs for the shape tool icons, each pointing at a PNG under Images in the
 * ZalmeFen.Controls.PatternTemplate assembly's resources.
 */
namespace ZalmeFen.Controls.PatternTemplate.View {
using System;
    public class ShapeImageSource {
        /// <summary>
        /// Created once when the class is first used, so each getter hands back the same Uri
        /// instance every time.
        /// </summary>
        private static Uri line = new Uri("pack://application:,,,/ZalmeFen.Controls.PatternTemplate;component/Images/Line2Point.png", UriKind.Absolute);
        private static Uri circleCenterRadius = new Uri("pack://application:,,,/ZalmeFen.Controls.PatternTemplate;component/Images/circlecenterradius.png", UriKind.Absolute);
        private static Uri rectangle = new Uri("pack://application:,,,/ZalmeFen.Controls.PatternTemplate;component/Images/rectangle.png", UriKind.Absolute);
        private static Uri image = new Uri("pack://application:,,,/ZalmeFen.Controls.PatternTemplate;component/Images/rasterimage.png", UriKind.Absolute);
        private static Uri snap = new Uri("pack://application:,,,/ZalmeFen.Controls.PatternTemplate;component/Images/rasterimageresize.png", UriKind.Absolute);
        public static Uri Line
        {
            get
            {
                return ShapeImageSource.line;
            }
        }
        public static Uri Circle2Point
        {
            get
            {
                return ShapeImageSource.circleCenterRadius;
            }
        }
        public static Uri Rectangle
        {
            get
            {
                return ShapeImageSource.rectangle;
            }
        }
        public static Uri Image
        {
            get
            {
                return ShapeImageSource.image;
            }
        }
        /// <summary>
        /// Snap is a field rather than a getter. It is initialized from snap, which works because
        /// static initializers run in declaration order and snap is declared above it.
        /// </summary>
        public static Uri Snap = snap;
    }
}
