/*
 * Code-behind for the template creation view, whose button handler asks the
 * CreateTemplateViewModel's Service to create a template.
 */
namespace ZalmeFen.Controls.PatternTemplate.View {
    using System.Windows;
    using ZalmeFen.Controls.PatternTemplate.ViewModel;
    /// <summary>
    /// TemplateCreateView.xaml 的交互逻辑
    /// </summary>
    public partial class TemplateCreateView {
        public TemplateCreateView() {
            this.InitializeComponent();
        }
        private void Button_Click(object sender, RoutedEventArgs e) {
            // With no DataContext the click does nothing.
            if (DataContext == null) return;
            var dc = this.DataContext as CreateTemplateViewModel;
            dc.Service.CreateTemplate();
        }
    }
}
