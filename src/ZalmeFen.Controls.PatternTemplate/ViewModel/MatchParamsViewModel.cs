/*
 * Binds the matching settings held in a MatchParams object, using the same pass-through pattern as
 * the template-creation view model. The angle, score, match-count, overlap, subpixel, greediness,
 * pyramid and preprocessing properties read and write fields of _mp and announce the change.
 * BtnEnable is shared through the CameraModelViewModel service and relayed back when the service
 * reports it. UseAdvancedSetup, IsBtnEnabled, GreedinessEnabled, IsShow and IsTemplate are
 * view-only flags kept here. EnableControl, driven by the selected template type, toggles the
 * shape-only controls and resets SubPixel and MinScore to type-specific defaults.
 */
using ZalmeFen.Controls.PatternTemplate.Model;
using System.ComponentModel;

namespace ZalmeFen.Controls.PatternTemplate.ViewModel
{
    public class MatchParamsViewModel : ParamsViewModel
    {
        public bool UseAdvancedSetup
        {
            get { return _useAdvancedSetup; }
            set
            {
                _useAdvancedSetup = value;
                NotifyOfPropertyChange("UseAdvancedSetup");
            }
        }

        private bool _useAdvancedSetup = false;

        /// <summary>
        /// A separate local flag, independent of the shared BtnEnable that is forwarded to the
        /// service.
        /// </summary>
        private bool _isBtnEnabled = true;
        public bool IsBtnEnabled
        {
            get { return _isBtnEnabled; }
            set 
            { 
                _isBtnEnabled = value;
                NotifyOfPropertyChange("IsBtnEnabled");
            }
        }

        /// <summary>
        /// The field is assigned directly, so nothing is announced during construction. Service is
        /// set through its setter so that the BtnEnable relay is attached.
        /// </summary>
        public MatchParamsViewModel(MatchParams mp, CameraModelViewModel service)
        {
            _mp = mp;
            Service = service;
        }

        private MatchParams _mp;
        private CameraModelViewModel _service;
        public CameraModelViewModel Service
        {
            get
            {
                return _service;
            }

            // Detaching from the previous service first means only the current service can raise
            // BtnEnable here.
            set
            {
                if (_service != null)
                    _service.PropertyChanged -= _service_PropertyChanged;

                _service = value;
                _service.PropertyChanged += _service_PropertyChanged;
            }
        }

        private void _service_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "BtnEnable")
            {
                NotifyOfPropertyChange("BtnEnable");
            }
        }

        /// <summary>
        /// Backed by the service, so it reflects changes made through any other view model holding
        /// the same CameraModelViewModel.
        /// </summary>
        public bool BtnEnable
        {
            get
            {
                return Service.BtnEnable;
            }
            set
            {
                Service.BtnEnable = value;
                NotifyOfPropertyChange("BtnEnable");
            }
        }

        /// <summary>
        /// Replacing the parameter object re-announces each property below that reads through _mp,
        /// so bindings switch to the new object's values. A new pass-through property needs to be
        /// added to this list.
        /// </summary>
        public MatchParams MatchParams
        {
            get { return _mp; }
            set
            {
                _mp = value;
                NotifyOfPropertyChange("MatchParams");
                NotifyOfPropertyChange("AngleStart2");
                NotifyOfPropertyChange("AngleExtent2");
                NotifyOfPropertyChange("MinScore");
                NotifyOfPropertyChange("NumMatches");
                NotifyOfPropertyChange("MaxOverlap");
                NotifyOfPropertyChange("SubPixel");
                NotifyOfPropertyChange("Greediness");
                NotifyOfPropertyChange("Pyramid");
                NotifyOfPropertyChange("IsPyramidAuto");
                NotifyOfPropertyChange("IsOpenImagePreprocess");
                NotifyOfPropertyChange("ImagePreprocessSize");
            }
        }

        public int AngleStart2
        {
            get { return _mp.AngleStart2; }
            set
            {
                _mp.AngleStart2 = value;
                NotifyOfPropertyChange("AngleStart2");
            }
        }

        public int AngleExtent2
        {
            get { return _mp.AngleExtent2; }
            set
            {
                _mp.AngleExtent2 = value;
                NotifyOfPropertyChange("AngleExtent2");
            }
        }

        public double MinScore
        {
            get { return _mp.MinScore; }
            set
            {
                _mp.MinScore = value;
                NotifyOfPropertyChange("MinScore");
            }
        }

        public int NumMatches
        {
            get { return _mp.NumMatches; }
            set
            {
                _mp.NumMatches = value;
                NotifyOfPropertyChange("NumMatches");
            }
        }

        public double MaxOverlap
        {
            get { return _mp.MaxOverlap; }
            set
            {
                _mp.MaxOverlap = value;
                NotifyOfPropertyChange("MaxOverlap");
            }
        }

        public bool IsOpenImagePreprocess
        {
            get { return _mp.IsOpenImagePreprocess; }
            set
            {
                _mp.IsOpenImagePreprocess = value;
                NotifyOfPropertyChange("IsOpenImagePreprocess");
            }
        }


        public string SubPixel
        {
            get { return _mp.SubPixel; }
            set
            {
                _mp.SubPixel = value;
                NotifyOfPropertyChange("SubPixel");
            }
        }

        /// <summary>
        /// Sets the enabled state of the greediness control only. Greediness itself keeps its
        /// stored value when this is false.
        /// </summary>
        private bool _greedinessEnabled = true;
        public bool GreedinessEnabled
        {
            get { return _greedinessEnabled; }
            set
            {
                _greedinessEnabled = value;
                NotifyOfPropertyChange("GreedinessEnabled");
            }
        }

        /// <summary>
        /// For a shape template, MatchTemplateService passes true, which gives SubPixel
        /// "least_squares" and MinScore 0.5. For an NCC template it passes false, which gives
        /// SubPixel "true" and MinScore 0.8. Because SubPixel and MinScore go through their
        /// setters, these defaults are written into the current MatchParams and overwrite whatever
        /// the user had entered.
        /// </summary>
        public void EnableControl(bool enabled)
        {
            GreedinessEnabled = enabled;
            IsShow = enabled;
            SubPixel = enabled ? "least_squares" : "true";
            MinScore = enabled? 0.5 : 0.8;
        }

        private bool _isShow = true;
        public bool IsShow
        {
            get { return _isShow; }
            set
            {
                _isShow = value;
                NotifyOfPropertyChange("IsShow");
            }
        }

        private bool _isTemplate = true;
        public bool IsTemplate
        {
            get { return _isTemplate; }
            set
            {
                _isTemplate = value;
                NotifyOfPropertyChange("IsTemplate");
            }
        }

        public double Greediness
        {
            get { return _mp.Greediness; }
            set
            {
                _mp.Greediness = value;
                NotifyOfPropertyChange("Greediness");
            }
        }

        public int Pyramid
        {
            get { return _mp.Pyramid; }
            set
            {
                _mp.Pyramid = value;
                NotifyOfPropertyChange("Pyramid");
            }
        }

        public double ImagePreprocessSize
        {
            get { return _mp.ImagePreprocessSize; }
            set
            {
                _mp.ImagePreprocessSize = value;
                NotifyOfPropertyChange("ImagePreprocessSize");
            }
        }
    }
}
