/*
 * Enumerates tool modes: template, mask, caliper and match.
 */
namespace ZalmeFen.Controls.PatternTemplate.ViewModel
{
    public enum ToolType
    {
        Template,
        Mask,
        Caliper,
        Match,
    }
}
