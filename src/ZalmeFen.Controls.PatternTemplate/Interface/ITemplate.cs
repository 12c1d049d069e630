/*
 * Declares the core template contract: a type, a viewer to draw on, creating a template from image
 * data with region and mask lists, and a test that outputs x, y and phi and returns success as a
 * bool.
 */
using ZalmeFen.Controls.ControlCanvas.Model;
using ZalmeFen.Controls.PatternTemplate.Model;
using System.Collections.Generic;

namespace ZalmeFen.Controls.PatternTemplate.Interface
{
   public interface ITemplate
    {
        TemplateType TemplateType { get; }

        IShapeGraphic ImageViewer { get; set; }

        bool TemplateTest(string folderPath, ImageData testData, string serial_number,
            MatchParams matchSetting, RegionBase regbase , out double x, out double y, out double phi, bool caliperEnable = false);
        bool TemplateCreate(string folderPath, TemplateParams tp, MatchParams mp, ImageData data, List<RegionBase> regbase, List<RegionBase> marskShape);
    }
}
