// Stand-in for the ZallavoControl language and message-box library, which cannot be had here.
using System.Windows;

namespace ZallavoControl.Language
{
    public static class LangGet
    {
        // No language files exist here: the key itself is the text.
        public static string GetMessage(string key, bool useDefault = true)
        {
            return key;
        }
    }
}

namespace ZallavoControl.Controls
{
    public static class MessageBox
    {
        public static MessageBoxResult Show(string text)
        {
            return Show(text, null, null, MessageBoxButton.OK, MessageBoxImage.None);
        }

        public static MessageBoxResult Show(string text, string caption, Window owner, MessageBoxButton button, MessageBoxImage image)
        {
            return owner == null
                ? System.Windows.MessageBox.Show(text, caption ?? "", button, image)
                : System.Windows.MessageBox.Show(owner, text, caption ?? "", button, image);
        }
    }
}
