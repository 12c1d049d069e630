/*
 * Matching defaults: MinTimes 2, an angle range of -20 to 20, and a maximum overlap of 0.5.
 */
namespace ZalmeFen.Controls.PatternTemplate.Model
{
    public partial class MatchParams
    {
        public int MinTimes { get; set; } = 2;
        public double[] Angle { get; set; } = new double[] { -20, 20 };
        public double MaxOverLap { get; set; } = 0.5;
    }
}
