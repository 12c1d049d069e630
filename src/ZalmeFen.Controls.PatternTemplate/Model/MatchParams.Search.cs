/*
 * Search-time matching settings in this part of the partial class MatchParams: angle start and
 * extent, minimum score, number of matches, maximum overlap, subpixel mode, greediness, pyramid
 * level and optional preprocessing. All of them are plain get/set wrappers over private fields
 * with no change notification, so a bound view is not told when they change.
 */
namespace ZalmeFen.Controls.PatternTemplate.Model
{
    public partial class MatchParams
    {
        public int AngleStart2
        {
            get { return _angleStart2; }
            set { _angleStart2 = value; }
        }

        public int AngleExtent2
        {
            get { return _angleExtent2; }
            set { _angleExtent2 = value; }
        }

        public double MinScore
        {
            get { return _minScore; }
            set { _minScore = value; }
        }

        public int NumMatches
        {
            get { return _numMatches; }
            set { _numMatches = value; }
        }

        public double MaxOverlap
        {
            get { return _maxOverlap; }
            set { _maxOverlap = value; }
        }

        public bool IsOpenImagePreprocess
        {
            get { return _isOpenImagePreprocess; }
            set { _isOpenImagePreprocess = value; }
        }

        /// <summary>
        /// Stored as a free string, so nothing here restricts it to the modes listed in the field
        /// comment.
        /// </summary>
        public string SubPixel
        {
            get { return _subPixel; }
            set { _subPixel = value; }
        }

        public double Greediness
        {
            get { return _greediness; }
            set { _greediness = value; }
        }
        public int Pyramid
        {
            get { return _pyramid; }
            set { _pyramid = value; }
        }
        public double ImagePreprocessSize
        {
            get { return _imagePreprocessSize; }
            set { _imagePreprocessSize = value; }
        }
        #region private 
        /// <summary>
        /// Default angle start is -10 with an extent of 20.
        /// </summary>
        private int _angleStart2 = -10;
        private int _angleExtent2 = 20;
        //本例匹配要求的配合分数达到50%
        private double _minScore = 0.50;
        //仅查找此数量的最好的匹配
        private int _numMatches = 1;
        //如果检测到的匹配位置大于该值，我们只返回一个匹配
        private double _maxOverlap = 0;

        //亚像素优化参数计算方法（least_squares：最小二乘法，lsd：线段检测器，none：不进行亚像素优化）
        private string _subPixel = "least_squares";

        //与贪婪度有关的参数
        private double _greediness = 0.9;
        /// <summary>
        /// Preprocessing is off by default; ImagePreprocessSize keeps its value of 5 whether or not
        /// it is on.
        /// </summary>
        private bool _isOpenImagePreprocess = false;
        /// <summary>
        /// Defaults to 5, one level higher than TemplateParams, which defaults to 4.
        /// </summary>
        private int _pyramid = 5;
        private double _imagePreprocessSize = 5; 
        #endregion

        /// <summary>
        /// Leaves every field at its initializer value.
        /// </summary>
        public MatchParams() { }

        /// <summary>
        /// The pyramid value is the third argument, not the last. IsOpenImagePreprocess and
        /// ImagePreprocessSize are not parameters, so they keep false and 5.
        /// </summary>
        public MatchParams(int angleStart2, int angleExtent2, int pyramid, double minScore, int numMatches, double maxOverlap, string subPixel, double greediness)
        {
            _angleStart2 = angleStart2;
            _angleExtent2 = angleExtent2;
            _pyramid = pyramid;
            _minScore = minScore;
            _numMatches = numMatches;
            _maxOverlap = maxOverlap;
            _subPixel = subPixel;
            _greediness = greediness;
        }

    }
}
