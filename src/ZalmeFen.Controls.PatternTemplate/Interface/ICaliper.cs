/*
 * Declares caliper matching on image data loaded against a folder, plus an IShapeGraphic viewer
 * property that implementations can draw results on.
 */
using ZalmeFen.Controls.ControlCanvas.Model;
using ZalmeFen.Controls.PatternTemplate.Model;
using System.Collections.Generic;

namespace ZalmeFen.Controls.PatternTemplate.Interface
{
    public interface ICaliper
    {
        IShapeGraphic ImageViewer { get; set; }
        bool MatchCaliper(string folderPath, ImageData data);
        bool CatchCaliper(string folderPath, CaliperParams cp, ImageData data, bool isEnable, List<RegionBase> regions);
    }
}
