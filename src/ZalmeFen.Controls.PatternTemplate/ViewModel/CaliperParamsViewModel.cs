/*
 * Exposes one set of caliper measurement parameters, plus the region they belong to, as bindable
 * properties. Each measurement property reads and writes straight through to the held
 * CaliperParams and raises a change notice for itself, so the view model keeps no separate copy of
 * those values. Replacing Cp or Caliper as a whole raises notices for the properties that read
 * through it, so bound fields refresh. IsCaliper is a flag kept on the view model itself.
 */
namespace ZalmeFen.Controls.PatternTemplate.ViewModel {
    using ZalmeFen.Controls.ControlCanvas.Model;

    public class CaliperParamsViewModel : ParamsViewModel {
        /// <summary>
        /// Only the first constructor sets this. After the second it stays null until Service is
        /// assigned.
        /// </summary>
        private CameraModelViewModel _service;

        private CaliperParams _caliper;
        /// <summary>
        /// Starts as an empty RegionBase, so Id and Name can be read even when the constructor
        /// taking a service is used.
        /// </summary>
        private RegionBase _cp = new RegionBase();

        /// <summary>
        /// Defaults to true with either constructor.
        /// </summary>
        private bool _isCaliper = true;

        public CaliperParamsViewModel(CaliperParams caliper, CameraModelViewModel service) {
            this._caliper = caliper;
            this._service = service;
        }

        public CameraModelViewModel Service {
            get { return _service; }
            set { _service = value; }
        }

        /// <summary>
        /// Takes the region and parameters but no service.
        /// </summary>
        public CaliperParamsViewModel(RegionBase cp, CaliperParams caliper) {
            this._cp = cp;
            this._caliper=caliper;
        }

        public RegionBase Cp {
            get { return this._cp; }
            set {
                this._cp = value;
                // Id and Name read through _cp, so they are announced too when the region object
                // is replaced.
                NotifyOfPropertyChange(nameof(Cp));
                NotifyOfPropertyChange(nameof(Id));
                NotifyOfPropertyChange(nameof(Name));
            }
        }

        /// <summary>
        /// Reads and writes the Id of whatever region Cp currently holds.
        /// </summary>
        public int Id {
            get { return this._cp.Id; }
            set {
                this._cp.Id = value;
                NotifyOfPropertyChange(nameof(Id));
            }
        }

        public string Name {
            get { return this._cp.Name; }
            set {
                this._cp.Name = value;
                NotifyOfPropertyChange(nameof(Name));
            }
        }

        public CaliperParams Caliper {
            get { return this._caliper; }
            set {
                this._caliper = value;
                // The measurement properties that read through _caliper are announced here, so
                // bound fields show the new object's values.
                NotifyOfPropertyChange(nameof(Caliper));
                NotifyOfPropertyChange(nameof(NumMeasures));
                NotifyOfPropertyChange(nameof(NumInstances));
                NotifyOfPropertyChange(nameof(MeasureSigma));
                NotifyOfPropertyChange(nameof(MeasureLength1));
                NotifyOfPropertyChange(nameof(MeasureLength2));
                NotifyOfPropertyChange(nameof(MeasureThreshold));
                NotifyOfPropertyChange(nameof(MinScore));
                NotifyOfPropertyChange(nameof(MeasureTransition));
                NotifyOfPropertyChange(nameof(MeasureSelect));
                NotifyOfPropertyChange(nameof(MeasureInterpolation));
            }
        }

        public int NumMeasures
    {
        get { return this._caliper.NumMeasures; }
        set {
            this._caliper.NumMeasures = value;
            NotifyOfPropertyChange(nameof(NumMeasures));
        }
    }

        /// <summary>
        /// Unlike the measurement properties, this flag lives on the view model and is not stored
        /// in CaliperParams.
        /// </summary>
        public bool IsCaliper {
            get { return this._isCaliper; }
            set {
                this._isCaliper = value;
                NotifyOfPropertyChange(nameof(IsCaliper));
            }
        }

        public int NumInstances
    {
        get { return this._caliper.NumInstances; }
        set {
            this._caliper.NumInstances = value;
            NotifyOfPropertyChange(nameof(NumInstances));
        }
    }

        /// <summary>
        /// MeasureSigma, the lengths, the threshold and the score are doubles passed through
        /// unchanged, and this class enforces no range on them.
        /// </summary>
        public double MeasureSigma
    {
        get { return this._caliper.MeasureSigma; }
        set {
            this._caliper.MeasureSigma = value;
            NotifyOfPropertyChange(nameof(MeasureSigma));
        }
    }

        public double MeasureLength1
    {
        get { return this._caliper.MeasureLength1; }
        set {
            this._caliper.MeasureLength1 = value;
            NotifyOfPropertyChange(nameof(MeasureLength1));
        }
    }

        public double MeasureLength2
    {
        get { return this._caliper.MeasureLength2; }
        set {
            this._caliper.MeasureLength2 = value;
            NotifyOfPropertyChange(nameof(MeasureLength2));
        }
    }

        public double MeasureThreshold
    {
        get { return this._caliper.MeasureThreshold; }
        set {
            this._caliper.MeasureThreshold = value;
            NotifyOfPropertyChange(nameof(MeasureThreshold));
        }
    }

        public double MinScore
    {
        get { return this._caliper.MinScore; }
        set {
            this._caliper.MinScore = value;
            NotifyOfPropertyChange(nameof(MinScore));
        }
    }

        /// <summary>
        /// Transition, select and interpolation are strings that are not checked here, so whatever
        /// text is set goes straight into CaliperParams.
        /// </summary>
        public string MeasureTransition
    {
        get { return this._caliper.MeasureTransition; }
        set {
            this._caliper.MeasureTransition = value;
            NotifyOfPropertyChange(nameof(MeasureTransition));
        }
    }

        public string MeasureSelect
    {
        get { return this._caliper.MeasureSelect; }
        set {
            this._caliper.MeasureSelect = value;
            NotifyOfPropertyChange(nameof(MeasureSelect));
        }
    }

        public string MeasureInterpolation
    {
        get { return this._caliper.MeasureInterpolation; }
        set {
            this._caliper.MeasureInterpolation = value;
            NotifyOfPropertyChange(nameof(MeasureInterpolation));
        }
    }

        public bool IsMask
    {
        get { return this._caliper.IsMask; }
        set {
            this._caliper.IsMask = value;
            NotifyOfPropertyChange(nameof(IsMask));
        }
    }
    }
}
