/*
 * Wraps a camera device for data binding. It exposes a display name plus exposure and gain, which
 * are read from and written straight to the assigned MwCamera rather than stored here. Each setter
 * raises PropertyChanged with the property's name through RaisePropertyChanged.
 */
using ZalmeFen.Device;
using System.ComponentModel;

namespace ZalmeFen.Controls.PatternTemplate.ViewModel
{
    public class CameraItemViewModel : INotifyPropertyChanged
    {
        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        private MwCamera _mwCamera;
        public MwCamera Camera
        {
            get { return _mwCamera; }
            set
            {
                _mwCamera = value;
                RaisePropertyChanged("Camera");
            }
        }

        /// <summary>
        /// Reads the live value on every get. With no camera assigned it returns 0, because value
        /// starts at 0 and is only filled by GetExposureTime through the ref argument.
        /// </summary>
        public double Exposure
        {
            get
            {
                double value = 0;
                if (Camera != null)
                    Camera.GetExposureTime(ref value);
                return value;
            }
            set
            {
                // With no camera, the assignment is dropped and no change is announced.
                if(Camera != null)
                {
                    Camera.SetExposureTime(value);
                    RaisePropertyChanged("Exposure");
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as Exposure: it reads 0 when no camera is assigned, and writes
        /// are ignored without one.
        /// </summary>
        public double Gain
        {
            get
            {
                double value = 0;
                if (Camera != null)
                    Camera.GetGain(ref value);
                return value;
            }
            set
            {
                if (Camera != null)
                {
                    Camera.SetGain(value);
                    RaisePropertyChanged("Gain");
                }
            }
        }

       

        public CameraItemViewModel()
        {
            
        }

        private void VideoFun()
        {
            
        }


        private void StopGrabFun()
        {
            
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void RaisePropertyChanged(string propertyName)
        {
            // Copying the event to a local before the null check means that a handler removed
            // between the check and the call cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
