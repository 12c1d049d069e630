// Stand-in for the ZalmeFen.Device camera library, which cannot be had here. It drives no device: an MwCamera
// holds a NullCamera, is never grabbing and gives no frame, so the jobs take their imported-image path.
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
        public bool IsGrabbing { get; private set; }
        public ConnectInfo ConnectId { get; } = new ConnectInfo();

        /// <summary>No device: no frame.</summary>
        public CameraData SnapImage(int timeout)
        {
            return null;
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
