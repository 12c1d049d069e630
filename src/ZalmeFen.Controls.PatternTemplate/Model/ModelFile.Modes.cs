/*
 * This part of the partial class ModelFile holds the template type and caliper mode selections,
 * and gives them starting values.
 */
using ZalmeFen.Controls.PatternTemplate.Interface;

namespace ZalmeFen.Controls.PatternTemplate.Model
{
    public partial class ModelFile
    {
        /// <summary>
        /// 匹配模块类型模式
        /// </summary>
        public TemplateType TemplateType { get; set; }
        /// <summary>
        /// 卡尺模式（0-中心卡尺，1-四边卡尺）
        /// </summary>
        public int CaliperType { get; set; }
        /// <summary>
        /// 单线卡尺数量
        /// </summary>
        public int LineSelect { get; set; }
        /// <summary>
        /// 圆心条数
        /// </summary>
        public int CircleSelect { get; set; }

        /// <summary>
        /// 矩形检测数量
        /// </summary>
        public int RectSelect { get; set; }

        /// <summary>
        /// CircleSelect and RectSelect start at -1, while CaliperType and LineSelect start at 0;
        /// TemplateType is not assigned, so it stays None.
        /// </summary>
        public ModelFile()
        {
            CaliperType = 0;
            LineSelect = 0;
            CircleSelect = -1;
            RectSelect = -1;
        }
    }
}
