using System.Windows;

namespace ZalmeFen.Controls.PatternTemplate.View
{
    /// <summary>
    /// UserControl1.xaml 的交互逻辑
    /// </summary>
    public partial class UserControl1 
    {
        public UserControl1()
        {
            InitializeComponent();
        }

        private void Apply_OnClick(object sender, RoutedEventArgs e)
        {
           
        }

        private void Store_OnClick(object sender, RoutedEventArgs e)
        {
           
        }

        private void Cancel_OnClick(object sender, RoutedEventArgs e)
        {
            this.Hide();
            
        }
    }
}
