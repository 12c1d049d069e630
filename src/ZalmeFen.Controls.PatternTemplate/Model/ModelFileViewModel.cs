/*
 * TempPrimShape pairs a match configuration node and an anchor configuration node with a PrimShape
 * slot that the constructor leaves null. ModelFileViewModel wraps one ModelFile.
 * CameraModelViewModel publishes its instance through StaticTemplate.ModelFileVm, so other views
 * read and change the same model.
 */
using ZallavoControl.Controls;
using ZallavoControl.Language;
using ZalmeFen.Controls.ControlCanvas;
using ZalmeFen.Controls.ControlCanvas.DrawingControl;
using ZalmeFen.Controls.ControlCanvas.Model;
using ZalmeFen.Controls.PatternTemplate.Model;
using System.Xml.Serialization;
using System.Windows;
using SemiconductorVisionAlgorithm.Model;
using System.Windows.Controls;
using ZalmeFen.Controls.Components;

namespace ZalmeFen.Controls.PatternTemplate
{
    public class TempPrimShape
    {
        public TempPrimShape(ConfigurationNode match, ConfigurationNode anchor)
        {
            PrimShape = null;
            Match = match;
            Anchor = anchor;
        }

        public PrimShape PrimShape { get; set; }

        public ConfigurationNode Match { set; get; }

        public ConfigurationNode Anchor
        {
            set;
            get;
        }
    }

    public class ModelFileViewModel : NotificationObject
    {
        public ModelFile Model { get; set; }

        public ModelFileViewModel(ModelFile modelFile)
        {
            Model = modelFile;
        }

    }
}
