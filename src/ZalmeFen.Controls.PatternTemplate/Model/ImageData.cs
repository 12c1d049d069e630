using System;
using System.Runtime.InteropServices;

namespace ZalmeFen.Controls.PatternTemplate.Model
{
    public class ImageData
    {
        #region ImageCameraData

        public IntPtr Data
        {
            get => _data;
            set
            {
                if (_data != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(_data);
                    _data = IntPtr.Zero;
                }
                _data = value;
            }
        }

        public int Width { get; set; }
        public int Height { get; set; }

        #endregion ImageCameraData

        #region 分配内存

        private IntPtr _data;

        #endregion
    }
}
