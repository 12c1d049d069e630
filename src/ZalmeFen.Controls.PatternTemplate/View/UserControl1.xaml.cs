/*
 * Code-behind for a dialog whose Apply and Store buttons call ApplyCaliper and Save on the shared
 * CameraModelViewModel held by StaticTemplate, and whose Cancel button hides the control.
 */
using System.Windows;
using ZalmeFen.Controls.PatternTemplate.ViewModel;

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
            // ApplyCaliper only sets isApplyCaliper; no image or caliper work runs here.
            StaticTemplate.CameraModelVm.ApplyCaliper();
        }

        private void Store_OnClick(object sender, RoutedEventArgs e)
        {
            StaticTemplate.CameraModelVm.Save();
        }

        private void Cancel_OnClick(object sender, RoutedEventArgs e)
        {
            this.Hide();
            
        }
    }
}
