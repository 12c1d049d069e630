/*
 * Enumerates template matching kinds; None is first, so it is value zero and the default.
 */
namespace ZalmeFen.Controls.PatternTemplate.Interface
{
    public enum TemplateType
    {
        None,
        Ncc,
        Shape,
        NccTen,
        ShapeTen_NoNoice,
        ShapeTen_Orignal,
        ShapeCircle,
        ShapeTen_Orignal_Box,
    }
}
