/*
 * A bindable pair of match count and score, defaulting to 1 and 0.8, with Clone and Copy moving
 * both values.
 */
using ZalmeFen.Controls.PatternTemplate.Model;

namespace ZalmeFen.Controls.PatternTemplate.Model
{
    public class MatchSetting : NotificationObject
    {
        public int MatchCnt
        {
            get { return _cnt; }
            // Raises PropertyChanged on every set, even when the value is unchanged, unlike the
            // equality-checked setters in CameraSetting.
            set 
            {
                 _cnt = value;
                RaisePropertyChanged("MatchCnt");
            }
        }

        public double Score
        {
            get { return _score; }
            set 
            {
                _score = value; 
                RaisePropertyChanged("Score");
            }
        }

        private int _cnt = 1;
        /// <summary>
        /// Defaults to 0.8, while MatchParams.MinScore defaults to 0.50; the two are separate
        /// values.
        /// </summary>
        private double _score = 0.8;
        public MatchSetting Clone()
        {
            return new MatchSetting() { MatchCnt= this.MatchCnt , Score = this.Score};
        }
        /// <summary>
        /// A null other throws NullReferenceException.
        /// </summary>
        public void Copy(MatchSetting other)
        {
            this.MatchCnt = other.MatchCnt;
            this.Score = other.Score;
        }
    }
}
