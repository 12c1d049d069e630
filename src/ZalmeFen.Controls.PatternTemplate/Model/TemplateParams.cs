/*
 * Template-creation settings: angle start, extent and step; optimization, metric and contrast
 * modes as strings; minimum contrast; pyramid level; preprocessing and binarization switches; and
 * a custom-camera flag. Angle step, minimum contrast and pyramid each have an Auto flag stored
 * beside the number. All are plain get/set wrappers over private fields with no change
 * notification, so a bound view is not told when they change.
 */
namespace ZalmeFen.Controls.PatternTemplate.Model
{
    public class TemplateParams
    {
        public int AngleStart1
        {
            get { return _angleStart1; }
            set { _angleStart1 = value; }
        }

        public int AngleExtent1
        {
            get { return _angleExtent1; }
            set { _angleExtent1 = value; }
        }

        public int AngleStep1
        {
            get { return _angleStep1; }
            set { _angleStep1 = value; }
        }

        /// <summary>
        /// Stored apart from AngleStep1, so setting one never changes the other, and the step value
        /// is kept while the flag is on.
        /// </summary>
        public bool IsAngleStep1Auto
        {
            get { return _isAngleStep1Auto; }
            set { _isAngleStep1Auto = value; }
        }
        //优化方式
        public string Optimization
        {
            // A free string defaulting to "auto", a value that is not among the options in the
            // field comment.
            get { return _optimization; }
            set { _optimization = value; }
        }

        //匹配方式
        public string Metric
        {
            get { return _metric; }
            set { _metric = value; }
        }

        //提取对比度
        public string Contrast
        {
            get { return _contrast; }
            set { _contrast = value; }
        }

        /// <summary>
        /// An integer kept apart from the Contrast string, which defaults to "auto".
        /// </summary>
        public int MinContrast
        {
            get { return _minContrast; }
            set { _minContrast = value; }
        }
        public bool IsMinContrastAuto
        {
            get { return _isMinContrastAuto; }
            set { _isMinContrastAuto = value; }
        }

        /// <summary>
        /// Preprocessing and binarization are independent switches, both off by default.
        /// </summary>
        public bool IsOpenImagePreprocess
        {
            get { return _isOpenImagePreprocess; }
            set { _isOpenImagePreprocess = value; }
        }

        public bool IsOpenBinaryImg
        {
            get { return _isOpenBinaryImg; }
            set { _isOpenBinaryImg = value; }
        }

        /// <summary>
        /// Defaults to 4, while MatchParams.Pyramid defaults to 5; the two are separate values.
        /// </summary>
        public int Pyramid
        {
            get { return _pyramid; }
            set { _pyramid = value; }
        }
        public bool IsPyramidAuto
        {
            get { return _isPyramidAuto; }
            set { _isPyramidAuto = value; }
        }

        /// <summary>
        /// Kept at 5 whether or not preprocessing is on.
        /// </summary>
        public double ImagePreprocessSize
        {
            get { return _imagePreprocessSize; }
            set { _imagePreprocessSize = value; }
        }

        public bool UseCustomCamera
        {
            get { return _useCustomCamera; }
            set { _useCustomCamera = value; }
        }

        #region private 
        //本例用到的角度范围（根据实际情况调整）
        //匹配角度起始值
        private int _angleStart1 = -10;
        //匹配角度范围
        private int _angleExtent1 = 20;
        //匹配角度步长
        private int _angleStep1 = 5;
        //匹配角度步长是否自动
        private bool _isAngleStep1Auto = true;
        //优化方法（none：无优化，preserve_region：保存大的连续对比度区域，point_reduction_low：检测短边缘中的噪音，point_reduction_medium：检测较长边缘和某些纹理中的噪音，point_reduction_high：检测长边缘和明显纹理中的噪音）
        private string _optimization = "auto";
        //匹配方式（use_polarity：考虑对比度的明暗方向，ignore_global_polarity：忽略明暗方向的全局反转，ignore_local_polarity：忽略明暗方向的局部反转）
        private string _metric = "ignore_local_polarity";
        //提取对比度的方式（范围[0.0,255.0]）
        private string _contrast = "auto";
        /// <summary>
        /// On by default, so the MinContrast of 1 starts out paired with auto mode.
        /// </summary>
        private bool _isMinContrastAuto = true;
        private bool _isOpenImagePreprocess = false;
        //是否开启二值化
        private bool _isOpenBinaryImg = false;
        //对比度大小
        private int _minContrast = 1;
        //图像金字塔层级
        private int _pyramid = 4;
        /// <summary>
        /// Also on by default, alongside level 4.
        /// </summary>
        private bool _isPyramidAuto = true;
        //图像预处理尺寸
        private double _imagePreprocessSize = 5;
        /// <summary>
        /// Off by default; only the setter and the full constructor change it.
        /// </summary>
        private bool _useCustomCamera = false;
        #endregion

        /// <summary>
        /// Leaves every field at its initializer value.
        /// </summary>
        public TemplateParams() { }

        /// <summary>
        /// isAngleStep sets IsAngleStep1Auto. IsOpenImagePreprocess, IsOpenBinaryImg and
        /// ImagePreprocessSize are not parameters, so they keep false, false and 5.
        /// </summary>
        public TemplateParams(int angleStart, int angleExtent, int angleStep, bool isAngleStep,  
            int pyramid, bool isPyramidAuto, string optimization, string metric, 
            string contrast, int minContrast, bool isMinContrastAuto, bool useCustomCamera)
        {
            _angleStart1 = angleStart;
            _angleExtent1 = angleExtent;
            _angleStep1 = angleStep;
            _isAngleStep1Auto = isAngleStep;
            _pyramid = pyramid;
            _isPyramidAuto = isPyramidAuto;
            _optimization = optimization;
            _metric = metric;
            _contrast = contrast;
            _minContrast = minContrast;
            _isMinContrastAuto = isMinContrastAuto;
            _useCustomCamera = useCustomCamera;
        }
    }
}
