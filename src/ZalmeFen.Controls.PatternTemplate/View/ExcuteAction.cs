/*
 * Enumerates view actions: drawing a line, circle or rectangle, getting an image, ROI, mask and
 * caliper.
 */
namespace ZalmeFen.Controls.PatternTemplate.View
{
    public enum ExcuteAction
    {
        Line2Pt,
        CircleCR,
        Circle2Pt,
        Rectangle2Pt,
        ImportImage,
        SnapImage,
        ROI,
        Mask,
        Calper,
    }
}
