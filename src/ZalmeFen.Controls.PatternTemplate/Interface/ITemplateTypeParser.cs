/*
 * Declares resolving a TemplateType from a path string.
 */
namespace ZalmeFen.Controls.PatternTemplate.Interface
{
    public interface ITemplateTypeParser
    {
        TemplateType GetTemplateType(string path);
    }
}
