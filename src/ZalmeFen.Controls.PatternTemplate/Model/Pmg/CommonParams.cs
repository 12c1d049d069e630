/*
 * Plain settings holder: dynamic search is off by default, and the start and end calculation
 * points on X and Y and the calibration mark stay zero until set.
 */
using ZallavoControl.Language;

namespace ZalmeFen.Controls.PatternTemplate.Model.Pmg
{
    public class CommonParams
    {
        public bool DynamicSearch { get; set; } = false;
        public double StartCalcPointX { get; set; }
        public double EndCalcPointX { get; set; }
        public double StartCalcPointY { get; set; }
        public double EndCalcPointY { get; set; }
        public double CalibrationCalcMark { get; set; }
    }
}
