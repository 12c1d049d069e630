/*
 * Process-wide static slots for the current view models; each stays null until some code assigns
 * it.
 */
namespace ZalmeFen.Controls.PatternTemplate.ViewModel
{
    /// <summary>
    /// 当前模板界面：CameraModelViewModel 创建时登记
    /// </summary>
    public static class StaticTemplate
    {
        public static CameraModelViewModel CameraModelVm { get; set; }

        public static ModelFileViewModel ModelFileVm { get; set; }
    }
}
