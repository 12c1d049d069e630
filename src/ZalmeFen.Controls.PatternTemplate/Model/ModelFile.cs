/*
 * Describes a saved model as strings: type, description, creation time, offset X/Y, rotation R,
 * scale factors, image path and mask. The defaults "0" and "1" are the values
 * New_CameraViewModel.ShapesMoved writes back.
 */
using System.Security.Cryptography;

namespace ZalmeFen.Controls.PatternTemplate.Model
{
    public partial class ModelFile : NotificationObject
    {
        public string ModelType { get; set; } = StaticString.SetModel;
        public string Description { get; set; } = "";

        public string CreateTime { get; set; } = "";
        public string X { get; set; } = "0";

        public string Y { get; set; } = "0";

        public string R { get; set; } = "0";

        public string ScaleX { get; set; } = "1";

        public string ScaleY { get; set; } = "1";

        public string Path { get; set; } = "";

        public string Mask { get; set; } = "";
    }
}
