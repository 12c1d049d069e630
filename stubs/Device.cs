// Stand-in for the ZalmeFen.Device camera library, which cannot be had here. It drives no device: an MwCamera
// holds a NullCamera, so the jobs take their imported-image path; the host sets IsGrabbing, and while it is
// set SnapImage gives a blank 640 x 480 gray frame, as a started camera would.
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ZalmeFen.Device
{
    /// <summary>What drives an MwCamera when there is no device.</summary>
    public class NullCamera
    {
    }

    public class ConnectInfo
    {
        public string ID { get; set; } = "";
    }

    public class CameraData : IDisposable
    {
        public byte[] BufferData { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int Bit { get; set; }

        public void Dispose()
        {
            BufferData = null;
        }
    }

    public class MwCamera
    {
        private double _exposureTime;
        private double _gain;

        public object Camera { get; set; } = new NullCamera();
        public bool IsGrabbing { get; set; }
        public ConnectInfo ConnectId { get; } = new ConnectInfo();

        /// <summary>No device: a blank frame while grabbing, else none.</summary>
        public CameraData SnapImage(int timeout)
        {
            if (!IsGrabbing) return null;
            return new CameraData { BufferData = new byte[640 * 480], Width = 640, Height = 480, Bit = 1 };
        }

        /// <summary>bit: bytes a pixel (1 gray, 3 BGR, else BGRA).</summary>
        public WriteableBitmap UpdateWritableBitmap(byte[] data, int width, int height, int bit)
        {
            var format = bit == 1 ? PixelFormats.Gray8 : bit == 3 ? PixelFormats.Bgr24 : PixelFormats.Bgra32;
            var bitmap = new WriteableBitmap(width, height, 96, 96, format, null);
            bitmap.WritePixels(new Int32Rect(0, 0, width, height), data, width * format.BitsPerPixel / 8, 0);
            return bitmap;
        }

        public void GetExposureTime(ref double value)
        {
            value = _exposureTime;
        }

        public void SetExposureTime(double value)
        {
            _exposureTime = value;
        }

        public void GetGain(ref double value)
        {
            value = _gain;
        }

        public void SetGain(double value)
        {
            _gain = value;
        }
    }

    public static class MwCameraE
    {
        public static CameraData SnapImageBySoft(MwCamera camera)
        {
            return camera.SnapImage(2000);
        }
    }

    /// <summary>The camera of a HardwareDevice.</summary>
    public class CameraDevice
    {
        public MwCamera Camera { get; set; } = new MwCamera();
    }

    public class MwLamp
    {
    }

    public interface IAxis
    {
    }
}
