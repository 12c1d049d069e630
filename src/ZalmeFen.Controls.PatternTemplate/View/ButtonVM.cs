using System.Windows;
using ZalmeFen.Controls.PatternTemplate;
using ZalmeFen.Controls.PatternTemplate.Model;

namespace ZalmeFen.Controls.PatternTemplate.View
{
    public class ButtonVM : NotificationObject
    {
        public ExcuteAction Excute { get; set; } 
        public string ToolTipTitle { get; set; }
        public string ToolTipDescription { get; set; }
        public string Caption { get; set; }
        public string ImageUri { get; set; }
        public ExcuteAction ButtonAction { get; set; }
        public ButtonVM()
        {


        }
    }
}
