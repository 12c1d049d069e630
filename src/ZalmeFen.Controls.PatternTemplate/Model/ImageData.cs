/*
 * ImageData carries a raw unmanaged pixel buffer with its width, height and bit depth, plus a
 * match position, angle and score. ImageTemplate holds one position and angle.
 */
namespace ZalmeFen.Controls.PatternTemplate.Model
{

    public class ImageData
    {
        public System.IntPtr Data { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public int Bit { get; set; }

        public ImageData()
        {
            // Zero means no buffer; CameraModelViewModel.ImageCameraData frees Data only when it
            // is not zero.
            Data = System.IntPtr.Zero;
        }

        public double ImageRow { get; set; } = 0;

        public double ImageCol { get; set; } = 0;

        public double ImageAngle { get; set; } = 0;

        public double MatchScore { get; set; } = 0;
    }
    
    public class ImageTemplate
    {
        public double X { get; set; }

        public double Y { get; set; }

        public double Angle { get; set; }

        public ImageTemplate()
        {
        }

    }

}
