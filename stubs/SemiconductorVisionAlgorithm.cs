// Stand-in for the SemiconductorVisionAlgorithm library, which cannot be had here: the types the library names.
namespace SemiconductorVisionAlgorithm.SemiParams
{
    public class Point
    {
        public double X { get; set; }
        public double Y { get; set; }
    }
}

namespace SemiconductorVisionAlgorithm.Model
{
    public class ConfigurationNode
    {
    }

    public class RelayCommand
    {
    }
}
