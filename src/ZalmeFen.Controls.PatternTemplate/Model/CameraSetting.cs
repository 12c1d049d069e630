/*
 * Holds camera exposure and gain as bindable properties that raise a change notification only when
 * the new value differs from the stored one. Clone and Copy transfer only these two values, and ID
 * is left out of both.
 */
using ZalmeFen.Controls.PatternTemplate.Model;

namespace ZalmeFen.Controls.PatternTemplate.Model
{
    public class CameraSetting:NotificationObject
    {
        public double Exposure
        {
            get { return _exposure; }
            set 
            {
                if (_exposure!=value)
                {
                    _exposure = value;
                    RaisePropertyChanged("Exposure");
                }
            }
        }

        public double Gain
        {
            get { return _gain; }
            set 
            {
                if (_gain!=value)
                {
                    _gain = value;
                    RaisePropertyChanged("Gain");
                }
            }
        }
        /// <summary>
        /// A plain auto property, so setting it raises no notification.
        /// </summary>
        public string ID { get; set; }
        private double _exposure;
        private double _gain;
        public CameraSetting Clone()
        {
            return new CameraSetting() { Exposure = this.Exposure, Gain = this.Gain };
        }
        /// <summary>
        /// Assigns through the setters, so listeners are notified for each value that changes; a
        /// null other throws NullReferenceException.
        /// </summary>
        public void Copy(CameraSetting other)
        {
            this.Exposure = other.Exposure;
            this.Gain = other.Gain;
        }
    }
}
