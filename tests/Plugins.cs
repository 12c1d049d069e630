/*
 * Supplies the plug-in types that the test App.config names. NccTemplate and ShapeTemplate differ
 * only in their TemplateType. FolderNameParser maps a folder path to a TemplateType. TestCaliper
 * is the caliper tool. Every work method throws NotSupportedException, so these classes serve only
 * to be created and looked up.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ZalmeFen.Controls.ControlCanvas.Model;
using ZalmeFen.Controls.PatternTemplate.Interface;
using ZalmeFen.Controls.PatternTemplate.Model;

namespace ZalmeFen.Controls.PatternTemplate.Tests
{
    // The algorithm plug-ins that App.config names, as a host's plug-in assembly would ship them.
    public abstract class TestTemplate : ITemplate
    {
        /// <summary>
        /// TemplateStartLoad.TemplateTests.Find matches against this value, so each subclass must
        /// return a distinct TemplateType.
        /// </summary>
        public abstract TemplateType TemplateType { get; }

        public IShapeGraphic ImageViewer { get; set; }

        public bool TemplateTest(string folderPath, ImageData testData, string serial_number, MatchParams matchSetting,
            RegionBase regbase, out double x, out double y, out double phi, bool caliperEnable = false)
        {
            throw new NotSupportedException();
        }

        public bool TemplateCreate(string folderPath, TemplateParams tp, MatchParams mp, ImageData data,
            List<RegionBase> regbase, List<RegionBase> marskShape)
        {
            throw new NotSupportedException();
        }
    }

    public class NccTemplate : TestTemplate
    {
        public override TemplateType TemplateType => TemplateType.Ncc;
    }

    public class ShapeTemplate : TestTemplate
    {
        public override TemplateType TemplateType => TemplateType.Shape;
    }

    public class FolderNameParser : ITemplateTypeParser
    {
        public TemplateType GetTemplateType(string path)
        {
            // Enum.Parse is case-sensitive and throws ArgumentException for an unknown name. A
            // trailing slash, as in "/templates/Shape/", gives an empty file name and throws as
            // well.
            return (TemplateType)Enum.Parse(typeof(TemplateType), Path.GetFileName(path));
        }
    }

    public class TestCaliper : ICaliper
    {
        public IShapeGraphic ImageViewer { get; set; }

        public bool MatchCaliper(string folderPath, ImageData data)
        {
            throw new NotSupportedException();
        }

        public bool CatchCaliper(string folderPath, CaliperParams cp, ImageData data, bool isEnable, List<RegionBase> regions)
        {
            throw new NotSupportedException();
        }
    }
}
