/*
 * Gives ButtonVM an Excute property of type ExcuteAction; the empty constructor leaves it at its
 * default value.
 */
using System.Windows;
using ZalmeFen.Controls.PatternTemplate;
using ZalmeFen.Controls.PatternTemplate.Model;

namespace ZalmeFen.Controls.PatternTemplate.View
{
    public partial class ButtonVM
    {
        public ExcuteAction Excute { get; set; } 
        public ButtonVM()
        {


        }
    }
}
