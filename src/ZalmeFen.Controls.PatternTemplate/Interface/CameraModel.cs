/*
 * Groups a named camera with two lamps and the channel number for each lamp, as one plain settable
 * record.
 */
using ZalmeFen.Device;

namespace ZalmeFen.Controls.PatternTemplate.Interface
{
    public class CameraModel
    {

        public string CameraName { get; set; }
        public MwCamera Camera { get; set; }
        public MwLamp Lamp_0 { get; set; }
        public MwLamp Lamp_1 { get; set; }
        public int Lamp_0_Chanel { get; set; }    
        public int Lamp_1_Chanel { get; set; }

    }
}
