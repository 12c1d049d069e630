// Stand-in for ZalmeFen.ManagerService, the host's device and tool manager, which cannot be had here.
using ZalmeFen.Device;

namespace ZalmeFen.ManagerService
{
    /// <summary>A HardwareDevice made with no device holds a NullCamera.</summary>
    public class HardwareDevice
    {
        public CameraDevice Camera { get; set; } = new CameraDevice();
    }
}

namespace ZalmeFen.ManagerService.ViewModel.Tool
{
    public class AlgorithmInfoTreeViewModel
    {
        public int Sort { get; set; }
    }
}
