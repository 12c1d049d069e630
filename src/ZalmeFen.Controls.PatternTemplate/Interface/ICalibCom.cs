/*
 * Declares calibration view actions: drawing a rectangle, line or circle, opening an image, and
 * creating or testing a pattern of a given template type.
 */
using ZalmeFen.Controls.PatternTemplate.Model;
using System.Windows;

namespace ZalmeFen.Controls.PatternTemplate.Interface
{
    public interface ICalibCom
    {
        void ShowRectangle1();
        void ShowLine();
        void ShowCircel();
        void PatternTest(TemplateType type,MatchSetting matchSetting, string filePath="");
        void PatternCreate(TemplateType type, ModelItem item);
        void OpenImage(string path);
    }
}
