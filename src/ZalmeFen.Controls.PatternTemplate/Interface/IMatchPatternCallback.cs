/*
 * Callbacks to save a named template, show a model dialog and expose a file name.
 */
namespace ZalmeFen.Controls.PatternTemplate.Interface
{
    public interface IMatchPatternCallback
    {
        void Save(string templateName);
        bool ShowModelDialog();
        string FileName { get; }
    }
}
