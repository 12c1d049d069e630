/*
 * Declares a full template workflow: create a template in a folder from image data, regions and
 * masks; test it against an image, which outputs x, y and phi plus a success flag; check whether a
 * folder's template is loaded; save or reload the whole configuration. It has the same type,
 * viewer, create and test members as ITemplate and adds persistence and edge matching.
 */
using ZalmeFen.Controls.ControlCanvas.Model;
using ZalmeFen.Controls.PatternTemplate.Model;
using System.Collections.Generic;

namespace ZalmeFen.Controls.PatternTemplate.Interface
{
    public interface IPatternTest 
    {
        bool TemplateTest(string folderPath, ImageData testData, string serial_number,
            MatchParams matchSetting, RegionBase regbase ,out double x, out double y, out double phi, bool caliperEnable = false);
        bool IsTemplateLoaded(string folderPath);
        bool TemplateCreate(string folderPath, TemplateParams tp, MatchParams mp, ImageData data, List<RegionBase> regbase, List<RegionBase> marskShape);
        TemplateType TemplateType { get; }
        IShapeGraphic ImageViewer { get; set; }
        void Save(string folder, ImageData data, List<PrimShape> calips, RegionBase roi, ImageTemplate tem, TemplateParams temParams, MatchParams match, ModelFile modelFile);
        bool MatchEdge(ImageData image,  PrimShape shape);
        /// <summary>
        /// The out parameters cover the Save inputs except the folder and image data, and add a
        /// list of mask regions.
        /// </summary>
        bool LoadConfigFile(string filename, out ModelFile file, out TemplateParams shapeTemplate, out MatchParams shapeMatch, out ImageTemplate template, out List<PrimShape> shapes, out RegionBase roi, out List<RegionBase> masks);
    }
}
