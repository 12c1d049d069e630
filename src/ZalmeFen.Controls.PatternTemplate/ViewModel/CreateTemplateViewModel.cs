/*
 * Binds the template-creation settings of a TemplateParams object to the UI. Most properties read
 * and write a field of that object and announce the change, while the Enabled and IsShow flags and
 * StrengthenTemplate and UseAdvancedSetup live only in this view model. BtnEnable is not stored
 * here: it is forwarded to the shared CameraModelViewModel, and that service's own BtnEnable
 * changes are relayed back so both sides stay in step. Replacing TemplateParams re-announces every
 * wrapped property so bound controls re-read from the new object. EnableControl is called from
 * MatchTemplateService when the selected template type switches.
 */
using ZalmeFen.Controls.PatternTemplate.Model;
using ZalmeFen.Controls.PatternTemplate.View;
using System.ComponentModel;
using static ZalmeFen.Controls.PatternTemplate.Model.TemplateParams;

namespace ZalmeFen.Controls.PatternTemplate.ViewModel
{
    public class CreateTemplateViewModel : ParamsViewModel
    {
        /// <summary>
        /// Assigns the field directly, so no notification fires during construction. It then goes
        /// through the Service setter so that the BtnEnable relay is attached.
        /// </summary>
        public CreateTemplateViewModel(TemplateParams templateParams, CameraModelViewModel service)
        {
            _templateParams = templateParams;
            Service = service;
        }

        private CameraModelViewModel _service;
        public CameraModelViewModel Service
        {
            get
            {
                return _service;
            }

            // The old service is unsubscribed before the new one is stored. Without that step, a
            // replaced service would keep pushing BtnEnable notifications into this view model and
            // would keep it reachable.
            set
            {
                if (_service != null)
                    _service.PropertyChanged -= _service_PropertyChanged;

                _service = value;
                _service.PropertyChanged += _service_PropertyChanged;
            }
        }

        /// <summary>
        /// Only BtnEnable is relayed; other service property changes are ignored here.
        /// </summary>
        private void _service_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "BtnEnable")
            {
                NotifyOfPropertyChange("BtnEnable");
            }
        }

        /// <summary>
        /// The value lives in Service, so every view model sharing the same service sees the same
        /// flag. The setter notifies locally, and if the service raises its own BtnEnable change,
        /// the relay above raises it here a second time.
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
        /// Kept only in this view model with a default of true. Unlike the pass-through properties,
        /// it is not written into TemplateParams and is not re-announced when TemplateParams is
        /// replaced.
        /// </summary>
        private bool _strengthenTemplate = true;
        public bool StrengthenTemplate
        {
            get { return _strengthenTemplate; }
            set
            {
                _strengthenTemplate = value;
                NotifyOfPropertyChange("StrengthenTemplate");
            }
        }

        private bool _useAdvancedSetup = false;
        public bool UseAdvancedSetup
        {
            get { return _useAdvancedSetup; }
            set
            {
                _useAdvancedSetup = value;
                NotifyOfPropertyChange("UseAdvancedSetup");
            }
        }

        private TemplateParams _templateParams;
        /// <summary>
        /// Swapping the whole parameter object changes what every wrapped getter below returns, so
        /// each of them is announced by name. A property added later that reads through
        /// _templateParams needs its own line in this setter, or bound controls keep showing the
        /// old object's values.
        /// </summary>
        public TemplateParams TemplateParams
        {
            get { return _templateParams; }
            set
            {
                _templateParams = value;
                NotifyOfPropertyChange("TemplateParams");
                NotifyOfPropertyChange("AngleStart1");
                NotifyOfPropertyChange("AngleExtent1");
                NotifyOfPropertyChange("AngleStep1");
                NotifyOfPropertyChange("Optimization");
                NotifyOfPropertyChange("Metric");
                NotifyOfPropertyChange("Contrast");
                NotifyOfPropertyChange("MinContrast");
                NotifyOfPropertyChange("Pyramid");
                NotifyOfPropertyChange("IsMinContrastAuto");
                NotifyOfPropertyChange("IsPyramidAuto");
                NotifyOfPropertyChange("IsAngleStep1Auto");
                NotifyOfPropertyChange("IsOpenImagePreprocess");
                NotifyOfPropertyChange("ImagePreprocessSize");
                NotifyOfPropertyChange("IsOpenBinaryImg");
                NotifyOfPropertyChange("UseCustomCamera");
            }
        }

        /// <summary>
        /// Reads and writes straight through to _templateParams, so the stored object is the single
        /// source of truth. The same pass-through pattern holds for the other angle, contrast,
        /// pyramid and preprocessing properties below.
        /// </summary>
        public int AngleStart1
        {
            get { return _templateParams.AngleStart1; }
            set
            {
                _templateParams.AngleStart1 = value;
                NotifyOfPropertyChange("AngleStart1");
            }
        }

        public int AngleExtent1
        {
            get { return _templateParams.AngleExtent1; }
            set
            {
                _templateParams.AngleExtent1 = value;
                NotifyOfPropertyChange("AngleExtent1");
            }
        }

        public int AngleStep1
        {
            get { return _templateParams.AngleStep1; }
            set
            {
                _templateParams.AngleStep1 = value;
                NotifyOfPropertyChange("AngleStep1");
            }
        }

        public bool IsAngleStep1Auto
        {
            get { return _templateParams.IsAngleStep1Auto; }
            set
            {
                _templateParams.IsAngleStep1Auto = value;
                NotifyOfPropertyChange("IsAngleStep1Auto");
            }
        }

        /// <summary>
        /// A view-only flag that is not persisted in TemplateParams. It and the other Enabled and
        /// IsShow flags start true and are switched together by EnableControl.
        /// </summary>
        private bool _optimizeEnabled = true;
        public bool OptimizeEnabled
        {
            get { return _optimizeEnabled; }
            set
            {
                _optimizeEnabled = value;
                NotifyOfPropertyChange("OptimizeEnabled");
            }
        }
        public string Optimization
        {
            get { return _templateParams.Optimization; }
            set
            {
                _templateParams.Optimization = value;
                NotifyOfPropertyChange("Optimization");
            }
        }

        public string Metric
        {
            get { return _templateParams.Metric; }
            set
            {
                _templateParams.Metric = value;
                NotifyOfPropertyChange("Metric");
            }
        }

        private bool _contrastEnabled = true;
        public bool ContrastEnabled
        {
            get { return _contrastEnabled; }
            set
            {
                _contrastEnabled = value;
                NotifyOfPropertyChange("ContrastEnabled");
            }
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

        /// <summary>
        /// Switches the contrast, minimum-contrast, optimization and visibility controls as one
        /// group. MatchTemplateService passes false for an NCC template and true for a shape
        /// template.
        /// </summary>
        public void EnableControl(bool enabled)
        {
            ContrastEnabled = enabled;
            MinContrastEnabled = enabled;
            OptimizeEnabled = enabled;
            IsShow = enabled;

            Metric = enabled ? "use_polarity" : "use_polarity";
        }

        public string Contrast
        {
            get { return _templateParams.Contrast; }
            set
            {
                _templateParams.Contrast = value;
                NotifyOfPropertyChange("Contrast");
            }
        }

        private bool _minContrastEnabled = true;
        public bool MinContrastEnabled
        {
            get { return _minContrastEnabled; }
            set
            {
                _minContrastEnabled = value;
                NotifyOfPropertyChange("MinContrastEnabled");
            }
        }

        /// <summary>
        /// Changing this flag does not alter MinContrast; both values are stored independently in
        /// TemplateParams.
        /// </summary>
        public bool IsMinContrastAuto
        {
            get { return _templateParams.IsMinContrastAuto; }
            set
            {
                _templateParams.IsMinContrastAuto = value;
                NotifyOfPropertyChange("IsMinContrastAuto");
            }
        }

        public bool IsOpenImagePreprocess
        {
            get { return _templateParams.IsOpenImagePreprocess; }
            set
            {
                _templateParams.IsOpenImagePreprocess = value;
                NotifyOfPropertyChange("IsOpenImagePreprocess");
            }
        }

        public bool IsOpenBinaryImg
        {
            get { return _templateParams.IsOpenBinaryImg; }
            set
            {
                _templateParams.IsOpenBinaryImg = value;
                NotifyOfPropertyChange("IsOpenBinaryImg");
            }
        }

        public int MinContrast
        {
            get { return _templateParams.MinContrast; }
            set
            {
                _templateParams.MinContrast = value;
                NotifyOfPropertyChange("MinContrast");
            }
        }

        public bool IsPyramidAuto
        {
            get { return _templateParams.IsPyramidAuto; }
            set
            {
                _templateParams.IsPyramidAuto = value;
                NotifyOfPropertyChange("IsPyramidAuto");
            }
        }

        public int Pyramid
        {
            get { return _templateParams.Pyramid; }
            set
            {
                _templateParams.Pyramid = value;
                NotifyOfPropertyChange("Pyramid");
            }
        }

        public double ImagePreprocessSize
        {
            get { return _templateParams.ImagePreprocessSize; }
            set
            {
                _templateParams.ImagePreprocessSize = value;
                NotifyOfPropertyChange("ImagePreprocessSize");
            }
        }

        /// <summary>
        /// Included in the list re-announced by the TemplateParams setter, like every property here
        /// that reads through _templateParams.
        /// </summary>
        public bool UseCustomCamera {
            get { return _templateParams.UseCustomCamera; }
            set
            {
                _templateParams.UseCustomCamera = value;
                NotifyOfPropertyChange("UseCustomCamera");
            }
        }
    }
}
