/*
 * Enumerates the save, open, create and match operation kinds.
 */
namespace ZalmeFen.Controls.PatternTemplate.ViewModel
{
    public enum SaveType
    {
        Save,
        Open,
        Create,
        Match,
    }
}
