/*
 * Main view model for pattern-template work. It takes an image from the camera or an imported
 * bitmap, then creates a template, matches it or runs caliper edge extraction through the template
 * and caliper interfaces, and saves the results. Regions come from shapes on the shared
 * New_CameraViewModel, grouped by ToolType in TypeShapes. GetFolderPath asks the user for the Open
 * and Create paths, while Save and Match reuse the create path, else the open path.
 * CreateTemplate, DoMatch, DoCaliper and DoMatchCaliper clear BtnEnable on entry and set it again
 * on their exits, background tasks included.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Controls;
using ZallavoControl.Controls;
using ZallavoControl.Language;
using ZalmeFen.Controls.Components;
using ZalmeFen.Controls.ControlCanvas;
using ZalmeFen.Controls.ControlCanvas.DrawingControl;
using ZalmeFen.Controls.ControlCanvas.Model;
using ZalmeFen.Controls.PatternTemplate.Interface;
using ZalmeFen.Controls.PatternTemplate.Model;
using ZalmeFen.Controls.PatternTemplate.View;
using ZalmeFen.ManagerService;
using ZalmeFen.Device;
using System.Windows.Forms;
using System.Windows.Input;
using System.Runtime.InteropServices.ComTypes;
using System.IO;
using System.Drawing;
using System.Windows;

namespace ZalmeFen.Controls.PatternTemplate.ViewModel
{
    /// <summary>
    /// PropertyChanged is raised only through RaisePropertyChanged. IsCreatedTemplate,
    /// isApplyCaliper, Test, TemplateTest and CaliperTest change without any notification.
    /// </summary>
    public class CameraModelViewModel : INotifyPropertyChanged
    {
        #region Member

        /// <summary>
        /// File name copied from CameraShowViewModel after an image import; ImportFile receives the
        /// same value.
        /// </summary>
        private string cameraFileName;

        private HardwareDevice _cameraModel; //初始化camera_model  

        private string _templatePath; //模板路径
        private TemplateType _templateType; //模板类型
        private TemplateParams _templateParams; //创建模板参数单例
        private MatchParams _matchParams; //匹配模板参数单例
        /// <summary>
        /// Live caliper parameters. The same object is CaliperParamsViewModel's CaliperParams and
        /// Small preset, and DoCaliper passes it to CatchCaliper.
        /// </summary>
        private ZalmeFen.Controls.ControlCanvas.Model.CaliperParams _caliperParams;
        private CreateTemplateViewModel _templateViewModel;
        private MatchParamsViewModel _matchViewModel;
        private CaliperParamsViewModel _calipViewModel;
        private ModelFileViewModel _modelFile;
        /// <summary>
        /// Path of the last imported image. Operations that do not take a camera snap decode it
        /// with GetDataFromBmp as the working image.
        /// </summary>
        private string _importFile;
        /// <summary>
        /// These four paths start null and are all set together by TemplatePath; after that,
        /// GetFolderPath changes them one at a time.
        /// </summary>
        private string _openFolderPath; //打开路径
        private string _saveFolderPath; //保存路径
        private string _createFolderPath; //创建路径
        private string _matchFolderPath; //匹配路径

        #endregion

        /// <summary>
        /// 按钮
        /// </summary>
        public MainButtonVM[] ShapeInsertingButtons
        {
            // Builds four new button groups on every read: image import, line, circle and
            // rectangle, each with one sub-button. Two reads of the property therefore return
            // different objects.
            get
            {
                var btnImage = new MainButtonVM();
                btnImage.SubButtonItems.Add(new ButtonVM()
                {
                    ToolTipTitle = "Import image",
                    ToolTipDescription = "Import image",
                    ImageUri = ShapeImageSource.Image,
                    ButtonAction = ExcuteAction.ImportImage
                });
                // The command ignores its argument d and passes the group's own ButtonAction to
                // ButtonClicked, so what runs depends on the MainButtonVM, not on the command
                // parameter.
                btnImage.CommandX =
                    new DelegateCommand<ExcuteAction>(d => { ButtonClicked(btnImage.ButtonAction); });
                btnImage.ToolTipTitle = "Import image";


                var btnLine = new MainButtonVM();
                btnLine.SubButtonItems.Add(new ButtonVM()
                {
                    ToolTipTitle = InsertingAction.Line2Pt.ToString(),
                    ToolTipDescription = InsertingAction.Line2Pt.ToString(),
                    Caption = "a",
                    ImageUri = ShapeImageSource.Line,
                    ButtonAction = ExcuteAction.Line2Pt
                });

                btnLine.CommandX =
                    new DelegateCommand<ExcuteAction>(d => { ButtonClicked(btnLine.ButtonAction); });
                btnLine.ToolTipTitle = InsertingAction.Line2Pt.ToString();

                var btnCircle = new MainButtonVM();
                btnCircle.SubButtonItems.Add(new ButtonVM()
                {
                    ToolTipTitle = InsertingAction.CircleCR.ToString(),
                    ToolTipDescription = InsertingAction.CircleCR.ToString(),
                    Caption = InsertingAction.CircleCR.ToString(),
                    ImageUri = ShapeImageSource.Circle2Point,
                    ButtonAction = ExcuteAction.CircleCR
                });

                // The circle and rectangle commands are typed on InsertingAction, but their
                // argument is ignored too, so only ButtonAction matters.
                btnCircle.CommandX =
                    new DelegateCommand<InsertingAction>(d => { ButtonClicked(btnCircle.ButtonAction); });
                btnCircle.ToolTipTitle = InsertingAction.CircleCR.ToString();
                var btnRect = new MainButtonVM();
                btnRect.SubButtonItems.Add(new ButtonVM()
                {
                    ToolTipTitle = InsertingAction.Rectangle2Pt.ToString(),
                    ToolTipDescription = InsertingAction.Rectangle2Pt.ToString(),
                    Caption = "Rectangle",
                    ImageUri = ShapeImageSource.Rectangle,
                    ButtonAction = ExcuteAction.Rectangle2Pt
                });

                btnRect.CommandX =
                    new DelegateCommand<InsertingAction>(d => { ButtonClicked(btnRect.ButtonAction); });
                return new[] { btnImage, btnLine, btnCircle, btnRect };
            }
        }

        /// <summary>
        /// Backing fields for the drawing options below. The defaults are thickness 2, one shape at
        /// a time, solid fill and a non-solid outline.
        /// </summary>
        private double shapeThickness = 2;

        private bool drawInConcurrency = false;

        private bool solideShape = true;

        private bool isShowSolidLine = false;

        /// <summary>
        /// 设置形状的线宽
        /// </summary>
        public double ShapeThickness
        {
            get => shapeThickness;
            // Each of these setters raises PropertyChanged on every assignment, even when the
            // value is unchanged.
            set
            {
                shapeThickness = value;
                RaisePropertyChanged("ShapeThickness");
            }
        }

        /// <summary>
        /// 允许多图形绘制
        /// </summary>
        public bool DrawInConcurrency
        {
            get => drawInConcurrency;
            set
            {
                drawInConcurrency = value;
                RaisePropertyChanged("DrawInConcurrency");
            }
        }

        /// <summary>
        /// 设置形状是否为实心
        /// </summary>
        public bool SolideShape
        {
            get => solideShape;
            set
            {
                solideShape = value;
                RaisePropertyChanged("SolideShape");
            }
        }

        /// <summary>
        /// 绘制为实线
        /// </summary>
        public bool IsShowSolidLine
        {
            get => isShowSolidLine;
            set
            {
                isShowSolidLine = value;
                RaisePropertyChanged("IsShowSolidLine");
            }
        }

        /// <summary>
        /// Field initializers run before the constructor body, so New_CameraViewModel is fully
        /// built, including its DrawIni, before any parameter view model exists.
        /// </summary>
        private New_CameraViewModel _cameraShowViewModel = new New_CameraViewModel();

        /// <summary>
        /// 共用进行绘制
        /// </summary>
        public New_CameraViewModel CameraShowViewModel
        {
            get => _cameraShowViewModel;
            // Every operation reads the field when it runs, so after a replacement the shapes held
            // by the old instance are no longer used.
            set
            {
                _cameraShowViewModel = value;
                RaisePropertyChanged("CameraShowViewModel");
            }
        }

        /// <summary>
        /// ImportImage loads through the drawing view model and copies its cameraFileName into both
        /// ImportFile and cameraFileName. Any other action picks the item type to draw: Line2Pt
        /// gives Line, CircleCR gives Circle, and every other action, Rectangle2Pt included, gives
        /// Rectangle.
        /// </summary>
        private void ButtonClicked(ExcuteAction dAction)
        {
            if (dAction == ExcuteAction.ImportImage)
            {
                CameraShowViewModel.ImportImage();
                ImportFile = cameraFileName = CameraShowViewModel.cameraFileName;
            }
            else
            {
                switch (dAction)
                {
                    case ExcuteAction.Line2Pt:
                        CameraShowViewModel.ItemType = DrawingReportItem.Line;
                        break;
                    case ExcuteAction.CircleCR:
                        CameraShowViewModel.ItemType = DrawingReportItem.Circle;
                        break;
                    default:
                        CameraShowViewModel.ItemType = DrawingReportItem.Rectangle;
                        break;
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }


        #region Camera

        /// <summary>
        /// 用于工具图形绘制
        /// </summary>
        public Device.MwCamera CurrentCamera
        {
            // The null-conditional covers only a missing device: with no HardwareDevice set the
            // result is null.
            get { return CameraLightModel?.Camera.Camera; }
        }

        /// <summary>
        /// 用于构建camera_model 组合model
        /// </summary>
        public HardwareDevice CameraLightModel
        {
            get => _cameraModel;
            set
            {
                // IsClear is set before the device is stored, on every assignment, including when
                // the same device is set again.
                _cameraShowViewModel.IsClear = true;
                _cameraModel = value;
            }
        }

        #endregion

        /// <summary>
        /// 模板路径属性
        /// </summary>
        public string TemplatePath
        {
            get { return _templatePath; }
            // Setting the template path resets all four working folders (open, save, match,
            // create) to one value, replacing any path chosen earlier through GetFolderPath.
            set
            {
                _templatePath = value;
                _openFolderPath = value;
                _saveFolderPath = value;
                _matchFolderPath = value;
                _createFolderPath = value;
            }
        }

        /// <summary>
        /// 模板类型属性
        /// </summary>
        public TemplateType TemplateType
        {
            get { return _templateType; }
            set
            {
                _templateType = value;
                RaisePropertyChanged("TemplateType");
            }
        }

        /// <summary>
        /// CaliperEdgeCmd, CreateTemplateCmd, MatchCmd and SaveCmd are built in the constructor.
        /// CaliperParamsViewModel executes StartGrabCmd, and MatchParamsViewModel executes
        /// CreateTemplateCmd, from their refresh events.
        /// </summary>
        public ICommand CaliperEdgeCmd { get; set; }

        public ICommand CreateTemplateCmd { get; set; }

        public ICommand MatchCmd { get; set; }

        public ICommand StartGrabCmd { get; set; }

        public ICommand StopGrabCmd { get; set; }

        public ICommand SaveCmd { get; set; }

        private int _selectedTabIndex = 0;

        public int SelectedTabIndex
        {
            get => _selectedTabIndex;
            set
            {
                _selectedTabIndex = value;
                // Tab 0 selects ToolType.Template and tab 1 selects Match. Any other index, such
                // as 2 or -1, selects Caliper.
                _cameraShowViewModel.ToolType =
                    _selectedTabIndex == 0 ? ToolType.Template :
                _selectedTabIndex == 1 ? ToolType.Match : ToolType.Caliper;
                RaisePropertyChanged("SelectedTabIndex");
            }
        }

        /// <summary>
        /// 匹配模板单例
        /// </summary>
        public IPatternTest Test { get; set; }

        /// <summary>
        /// 创建模板接口对象
        /// </summary>
        public ITemplate TemplateTest { get; set; }

        //上升沿边缘提取
        /// <summary>
        /// 对象
        /// </summary>
        public ICaliper CaliperTest { get; set; } = TemplateStartLoad.CaliperTool;

        /// <summary>
        /// 创建模板ViewModel属性
        /// </summary>
        public CreateTemplateViewModel CreateTemplateViewModel
        {
            // Read-only; created once in the constructor around _templateParams, the same object
            // TemplateCreate receives.
            get { return _templateViewModel; }
        }

        /// <summary>
        /// 匹配模板ViewModel属性
        /// </summary>
        public MatchParamsViewModel MatchTemplateViewModel
        {
            get { return _matchViewModel; }
        }

        /// <summary>
        /// 卡尺ViewModel
        /// </summary>
        public CaliperParamsViewModel CaliperViewModel => _calipViewModel;


        /// <summary>
        /// 设定方式
        /// </summary>
        public ModelFileViewModel ModelFile
        {
            // StaticTemplate.ModelFileVm is set from this property only in the constructor. Code
            // that replaces ModelFile keeps the two in step only if it also sets
            // StaticTemplate.ModelFileVm.
            get { return _modelFile; }
            set
            {
                _modelFile = value;
                RaisePropertyChanged("ModelFile");
            }
        }

        /// <summary>
        /// 是否显示文件夹选择窗口
        /// </summary>
        public bool IsShowFoldDialog
        {
            // True by default. When false, Open, Save, CreateTemplate, CreateTemplateSync, DoMatch
            // and DoMatchCaliper skip GetFolderPath and use the folders already set, for example
            // by TemplatePath.
            get { return _isShowFoldDialog; }
            set
            {
                _isShowFoldDialog = value;
                RaisePropertyChanged("IsShowFoldDialog");
            }
        }

        /// <summary>
        /// 匹配回调
        /// </summary>
        public IMatchPatternCallback MatchCallBack { get; set; }

        /// <summary>
        /// 模板图片
        /// </summary>
        private ImageTemplate _template = null;

        private bool _isShowFoldDialog = true;

        /// <summary>
        /// 开否启用勾选按钮
        /// </summary>
        private bool btnEnable = true;

        /// <summary>
        /// 创建模板之后开启匹配模板按钮
        /// </summary>
        public bool IsCreatedTemplate { get; set; } = false;

        /// <summary>
        /// DoMatch and DoMatchCaliper set this to whether TypeShapes holds a Caliper list at that
        /// moment; DoMatchCaliper records it just before clearing TypeShapes.
        /// </summary>
        private bool isHaveCaliper = false;


        public string ImportFile
        {
            get { return _importFile; }
            set
            {
                _importFile = value;
                RaisePropertyChanged("ImportFile");
            }
        }

        /// <summary>
        /// _imageData owns unmanaged memory; assign it only through ImageCameraData, whose setter
        /// frees the previous buffer.
        /// </summary>
        private ImageData _imageData = null;

        #region Open/Save

        /// <summary>
        /// Checks that an existing camera is grabbing, gets the open folder, then looks up the
        /// template type for that folder and a loaded ITemplate of that type. Open returns silently
        /// on cancel, on an empty path, or when either implementation is null. The canvas shapes
        /// are cleared only after both lookups succeed.
        /// </summary>
        public void Open()
        {
            // Raised before any check, so GetViewer listeners refresh even when Open returns
            // early.
            RaisePropertyChanged("GetViewer");

            // A camera that exists but is not grabbing stops Open here; a null CurrentCamera
            // passes.
            if (CurrentCamera != null && !CurrentCamera.IsGrabbing)
            {
                ZallavoControl.Controls.MessageBox.Show(LangGet.GetMessage("CameraModelViewModelOpenCameraContinuousAcquisition"), null, null, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);

                return;
            }
            ///// 判断是否为空，进行文件选择
            if (IsShowFoldDialog)
                if (!GetFolderPath(SaveType.Open)) return;
            // An empty open path ends Open even when the dialog step was skipped.
            if (string.IsNullOrEmpty(_openFolderPath)) return;

            // Find returns the first loaded TemplateTests entry whose type equals the parsed one,
            // or null.
            TemplateType = TemplateStartLoad.Parser.GetTemplateType(_openFolderPath);
            TemplateTest = TemplateStartLoad.TemplateTests.Find(w => w.TemplateType == _templateType);
            CaliperTest = TemplateStartLoad.CaliperTool;
            if (TemplateTest == null || CaliperTest == null) return;
            CameraShowViewModel.IsClear = true;
            CameraShowViewModel.TypeShapes.Clear();
        }

        /// <summary>
        /// 保存轮廓边缘提取模板文件，保存模板object
        /// </summary>
        public void Save()
        {
            // Gathers what the IPatternTest needs: all caliper shapes, the first match shape's
            // region and a fresh image. It writes them to _saveFolderPath, then lets MatchCallBack
            // save into the same folder. Any exception is shown in a message box and not rethrown.
            try
            {
                // Test must be set by the owner beforehand; while it is null, Save does nothing.
                if (Test == null) return;
                // For Save, GetFolderPath never prompts. It copies the create path, else the open
                // path, and fails when both are empty.
                if (IsShowFoldDialog)
                    if (!GetFolderPath(SaveType.Save)) return;

                List<PrimShape> caliperShape = null;
                // caliperShape stays null, not empty, when there is no Caliper list. ToList copies
                // the list, so later canvas edits do not change what is saved.
                if (_cameraShowViewModel.TypeShapes.ContainsKey(ToolType.Caliper))
                {
                    caliperShape = _cameraShowViewModel.TypeShapes[ToolType.Caliper].ToList();
                }

                PrimShape matchshape = null;
                if (_cameraShowViewModel.TypeShapes.ContainsKey(ToolType.Match))
                {
                    var matchShapes =
                        _cameraShowViewModel.TypeShapes[ToolType.Match].ToList();
                    // Only the first Match shape is saved; any further match shapes are ignored.
                    if (matchShapes != null && matchShapes.Count > 0)
                    {
                        matchshape = matchShapes[0];
                    }
                }


                // With UseCustomCamera the image always comes from ImportFile. If ImportFile is
                // empty, the previous ImageCameraData is saved again.
                if (_templateParams.UseCustomCamera)
                {
                    if (!string.IsNullOrEmpty(ImportFile))
                    {
                        ImageCameraData = GetDataFromBmp(ImportFile);
                    }
                }
                else
                {
                    // A real camera must be grabbing. A NullCamera falls back to the imported
                    // file, and with no file the previous image is reused.
                    if (!(CameraLightModel.Camera.Camera.Camera is NullCamera))
                    {
                        if (!CurrentCamera.IsGrabbing)
                        {
                            ZallavoControl.Controls.MessageBox.Show(LangGet.GetMessage("CameraModelViewModelOpenCameraContinuousAcquisition"), null, null, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                            return;
                        }
                        var image = CurrentCamera.SnapImage(2000);
                        // The snapped bytes are copied into unmanaged memory before the snap is
                        // disposed, so the buffer outlives the camera image.
                        IntPtr tempData = Marshal.AllocHGlobal(image.BufferData.Length);
                        Marshal.Copy(image.BufferData, 0, tempData, image.BufferData.Length);
                        // Assigning the new ImageData frees the previous buffer in the setter;
                        // Data, Width and Height are then set on the object just stored.
                        ImageCameraData = new ImageData();
                        ImageCameraData.Data = tempData;
                        ImageCameraData.Width = (int)image.Width;
                        ImageCameraData.Height = (int)image.Height;
                        image.Dispose();
                    }
                    else if (!string.IsNullOrEmpty(ImportFile))
                    {
                        ImageCameraData = GetDataFromBmp(ImportFile);
                    }
                }

                // matchshape?.Region gives null when no match shape was drawn.
                Test.Save(_saveFolderPath,
                    ImageCameraData,
                    caliperShape,
                    matchshape?.Region,
                    _template, _templateParams, _matchParams, _modelFile.Model);
                if (MatchCallBack != null)
                {
                    MatchCallBack.Save(_saveFolderPath);
                }
            }
            catch (Exception e)
            {
                ZallavoControl.Controls.MessageBox.Show(e.Message);
                return;
            }
        }

        /// <summary>
        /// Loads a bitmap file and copies its locked pixel rows into new unmanaged memory owned by
        /// the returned ImageData. The source pixel format is kept as is, and Bit is left at 0.
        /// </summary>
        private ZalmeFen.Controls.PatternTemplate.Model.ImageData GetDataFromBmp(string filePath)
        {
            // Image.FromFile keeps the file locked until the bitmap is disposed, which happens
            // before this method returns.
            var bitmap = (Bitmap)System.Drawing.Image.FromFile(filePath);
            var bitmapData = bitmap.LockBits(new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height),
                                        System.Drawing.Imaging.ImageLockMode.ReadWrite, bitmap.PixelFormat);

            // Rows keep their stride padding, so the size is Stride × Height rather than width
            // times bytes per pixel. Example: 640×480 at 24 bits has stride 1920, so 921,600 bytes
            // are copied.
            int dataSize = bitmapData.Stride * bitmapData.Height;
            IntPtr dataPtr = Marshal.AllocHGlobal(dataSize);
            ImageProcess.CopyMemory(dataPtr, bitmapData.Scan0, dataSize);
            // Unlocking comes after the copy because Scan0 is valid only while the bits are
            // locked.
            bitmap.UnlockBits(bitmapData);

            int _width = bitmap.Width;
            int _height = bitmap.Height;
            bitmap.Dispose();
            return new ZalmeFen.Controls.PatternTemplate.Model.ImageData
            {
                Data = dataPtr,
                Width = _width,
                Height = _height
            };
        }

        #endregion Open/Save

        #region Task

        /// <summary>
        /// 是否可操作枚举
        /// </summary>
        public bool BtnEnable
        {
            get { return btnEnable; }
            set
            {
                btnEnable = value;
                RaisePropertyChanged("BtnEnable");
            }
        }

        /// <summary>
        /// Owning property for the working image. Setting it frees the old buffer with FreeHGlobal
        /// and zeroes its pointer, so assigning the current object again leaves it with Data zero.
        /// Setting null frees the buffer and stores null.
        /// </summary>
        public ZalmeFen.Controls.PatternTemplate.Model.ImageData ImageCameraData
        {
            get
            {
                return _imageData;
            }
            set
            {
                if (_imageData != null && _imageData.Data != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(_imageData.Data);
                    _imageData.Data = IntPtr.Zero;
                }
                _imageData = value;
            }
        }

        /// <summary>
        /// Set true by ApplyCaliper, and set to the negation of a template-creation result: false
        /// after success, true after failure.
        /// </summary>
        public bool isApplyCaliper = false;

        /// <summary>
        /// Creates the default match, template and caliper parameter sets, wires four commands, and
        /// builds the three tab view models around those same parameter objects. Because the
        /// parameters are shared, edits made in a tab are what CreateTemplate, DoMatch and
        /// DoCaliper use.
        /// </summary>
        public CameraModelViewModel()
        {
            //first，初始化界面参数
            _matchParams = new MatchParams();
            _templateParams = new TemplateParams();
            // Caliper defaults: 70 measures, lengths 25 and 10, 5 instances, sigma 2, threshold 20
            // and minimum score 0.65. This object also becomes the Small preset.
            _caliperParams = new ZalmeFen.Controls.ControlCanvas.Model.CaliperParams()
            {
                NumMeasures = 70,
                MeasureLength1 = 25,
                MeasureLength2 = 10,
                NumInstances = 5,
                MeasureSigma = 2,
                MeasureThreshold = 20,
                MinScore = 0.65,
            };

            /******************Command*****************/
            //这里重新初始化切边命令  
            CaliperEdgeCmd = new DelegateCommand(this.DoCaliper);
            //这里重新初始化创建模板命令  
            CreateTemplateCmd = new DelegateCommand(CreateTemplate);
            //这里重新初始化匹配模板命令
            MatchCmd = new DelegateCommand(DoMatch);
            //这里重新初始化保存卡尺命令  
            SaveCmd = new DelegateCommand(SaveCaliper);


            // Headers are read from StaticString once, here.
            _templateViewModel = new CreateTemplateViewModel(_templateParams, this)
            {
                Header = StaticString.CreateTemplate
            };
            _matchViewModel = new MatchParamsViewModel(_matchParams, this)
            {
                Header = StaticString.MatchTemplate
            };
            _calipViewModel = new CaliperParamsViewModel(_caliperParams, this)
            {
                Header = StaticString.CaliperRuler
            };
            ModelFile = new ModelFileViewModel(new ModelFile());
            // The newest CameraModelViewModel replaces any earlier one in StaticTemplate;
            // UserControl1 and New_CameraViewModel reach this instance through it.
            StaticTemplate.CameraModelVm = this;
            StaticTemplate.ModelFileVm = ModelFile;
        }

        /// <summary>
        /// SaveCmd runs the full Save, template data included.
        /// </summary>
        private void SaveCaliper()
        {
            Save();
        }

        /// <summary>
        /// Same steps as CreateTemplate, but on the calling thread and returning the result.
        /// Exceptions propagate to the caller after the finally re-enables the buttons. The image
        /// source ignores UseCustomCamera, so a real camera is used whenever one is present.
        /// </summary>
        public bool CreateTemplateSync()
        {
            BtnEnable = false;
            RaisePropertyChanged("GetViewer");
            //检查模板类型是否设定，检查图像颜色
            if (TemplateTest == null)
            {
                ZallavoControl.Controls.MessageBox.Show(LangGet.GetMessage("InterfaceImplementationWasNotFound"));
                BtnEnable = true;
                return false;
            }

            List<RegionBase> maskshapes = null;
            try
            {
                //检查ROI是否存在
                if (!_cameraShowViewModel.TypeShapes.ContainsKey(ToolType.Template))
                {
                    // With no Template list, other tool types having shapes and an empty canvas
                    // get different messages.
                    if (_cameraShowViewModel.TypeShapes.Count > 0)
                    {
                        ZallavoControl.Controls.MessageBox.Show(LangGet.GetMessage("ROIWithoutSpecifyingATemplateType"));
                        BtnEnable = true;
                        return false;
                    }

                    ZallavoControl.Controls.MessageBox.Show(LangGet.GetMessage("UndefinedROI"));
                    BtnEnable = true;
                    return false;
                }

                //保存文件路径
                if (IsShowFoldDialog)
                {
                    if (!GetFolderPath(SaveType.Create))
                    {
                        BtnEnable = true;
                        return false;
                    }
                }
                // Masks are optional; maskshapes stays null when there is no Mask list.
                if (_cameraShowViewModel.TypeShapes.ContainsKey(ToolType.Mask))
                {
                    maskshapes = _cameraShowViewModel.TypeShapes[ToolType.Mask].Select(w => w.Region).ToList();
                }

                //图像采集
                if (!(CameraLightModel.Camera.Camera.Camera is NullCamera))
                {
                    if (!CurrentCamera.IsGrabbing)
                    {
                        ZallavoControl.Controls.MessageBox.Show(LangGet.GetMessage("CameraModelViewModelOpenCameraContinuousAcquisition"), null, null, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                        BtnEnable = true;
                        return false;
                    }
                    using (var image = MwCameraE.SnapImageBySoft(CurrentCamera))
                    {
                        IntPtr tempData = Marshal.AllocHGlobal(image.BufferData.Length);
                        Marshal.Copy(image.BufferData, 0, tempData, image.BufferData.Length);
                        ImageCameraData = new ImageData();
                        ImageCameraData.Data = tempData;
                        ImageCameraData.Width = (int)image.Width;
                        ImageCameraData.Height = (int)image.Height;
                    }
                }
                else if(!string.IsNullOrEmpty(ImportFile))
                {
                    ImageCameraData = GetDataFromBmp(ImportFile);
                }

                bool result = false;
                // Cleared before creation, so a failure or an exception leaves no template marked
                // as created.
                IsCreatedTemplate = false;

                //创建模板
                var templateshapes = new List<RegionBase>();
                foreach (var shape in _cameraShowViewModel.TypeShapes[ToolType.Template])
                {
                    templateshapes.Add(shape.Region);
                }

                // Every Template shape's region is passed with the masks, both parameter sets and
                // the image, and the output goes to _createFolderPath.
                result = TemplateTest.TemplateCreate(_createFolderPath, _templateParams, _matchParams, ImageCameraData, templateshapes, maskshapes);

                if (!result)
                {
                    ZallavoControl.Controls.MessageBox.Show(LangGet.GetMessage("TemplateCreationFailed"));
                }

                IsCreatedTemplate = result;
                isApplyCaliper = !result;
                return result;
            }
            finally
            {
                BtnEnable = true;
            }
        }

        /// <summary>
        /// 多线程执行创建轮廓边缘提取模板操作
        /// </summary>
        public void CreateTemplate()
        {
            // Runs the checks and image capture on the calling thread, then runs TemplateCreate in
            // a background task and returns at once. BtnEnable stays false until the task's
            // finally sets it, so the buttons stay disabled for the whole creation.
            BtnEnable = false;
            RaisePropertyChanged("GetViewer");
            //检查模板类型是否设定，检查图像颜色
            if (TemplateTest == null)
            {
                ZallavoControl.Controls.MessageBox.Show(LangGet.GetMessage("InterfaceImplementationWasNotFound"));
                BtnEnable = true;
                return;
            }

            List<RegionBase> maskshapes = null;
            // Setup errors, capture errors included, are shown and end the call with buttons
            // re-enabled; in that case the task is never created.
            try
            {
                //检查ROI是否存在
                if (!_cameraShowViewModel.TypeShapes.ContainsKey(ToolType.Template))
                {
                    if (_cameraShowViewModel.TypeShapes.Count > 0)
                    {
                        ZallavoControl.Controls.MessageBox.Show(LangGet.GetMessage("ROIWithoutSpecifyingATemplateType"));
                        BtnEnable = true;
                        return;
                    }

                    ZallavoControl.Controls.MessageBox.Show(LangGet.GetMessage("UndefinedROI"));
                    BtnEnable = true;
                    return;
                }

                //保存文件路径
                if (IsShowFoldDialog)
                {
                    if (!GetFolderPath(SaveType.Create))
                    {
                        BtnEnable = true;
                        return;
                    }
                }
                if (_cameraShowViewModel.TypeShapes.ContainsKey(ToolType.Mask))
                {
                    maskshapes = _cameraShowViewModel.TypeShapes[ToolType.Mask].Select(w => w.Region).ToList();
                }

                //图像采集
                if (_templateParams.UseCustomCamera)
                {
                    // UseCustomCamera forces the imported file even when a camera is present; with
                    // no file, the earlier image stays in use.
                    if (!string.IsNullOrEmpty(ImportFile))
                    {
                        ImageCameraData = GetDataFromBmp(ImportFile);
                    }
                }
                else
                {
                    if (!(CameraLightModel.Camera.Camera.Camera is NullCamera))
                    {
                        if (!CurrentCamera.IsGrabbing)
                        {
                            ZallavoControl.Controls.MessageBox.Show(LangGet.GetMessage("CameraModelViewModelOpenCameraContinuousAcquisition"), null, null, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                            BtnEnable = true;
                            return;
                        }
                        using (var image = MwCameraE.SnapImageBySoft(CurrentCamera))
                        {
                            IntPtr tempData = Marshal.AllocHGlobal(image.BufferData.Length);
                            Marshal.Copy(image.BufferData, 0, tempData, image.BufferData.Length);
                            ImageCameraData = new ImageData();
                            ImageCameraData.Data = tempData;
                            ImageCameraData.Width = (int)image.Width;
                            ImageCameraData.Height = (int)image.Height;
                        }

                    }
                    else if (!string.IsNullOrEmpty(ImportFile))
                    {
                        ImageCameraData = GetDataFromBmp(ImportFile);
                    }
                }
            }
            catch (Exception e)
            {
                ZallavoControl.Controls.MessageBox.Show(e.Message);
                BtnEnable = true;
                return;
            }

            //开启线程执行创建模板
            Task<bool> runTaskTemplate = new Task<bool>(() =>
            {
                bool result = false;
                try
                {
                    //创建模板
                    var templateshapes = new List<RegionBase>();
                    // The Template list is read when the task runs, not when the command was
                    // invoked.
                    foreach (var shape in _cameraShowViewModel.TypeShapes[ToolType.Template])
                    {
                        templateshapes.Add(shape.Region);
                    }

                    result = TemplateTest.TemplateCreate(_createFolderPath, _templateParams, _matchParams, ImageCameraData, templateshapes, maskshapes);

                    if (!result)
                    {
                        ZallavoControl.Controls.MessageBox.Show(LangGet.GetMessage("TemplateCreationFailed"));
                    }
                }
                catch (Exception e)
                {
                    ZallavoControl.Controls.MessageBox.Show(e.Message);
                }
                finally
                {
                    BtnEnable = true;
                }
                // Both flags change after the finally, so BtnEnable is already true when
                // IsCreatedTemplate changes.
                IsCreatedTemplate = result;
                isApplyCaliper = !result;
                return result;
            });
            // The task is started and not awaited.
            runTaskTemplate.Start();
        }

        /// <summary>
        /// 匹配模板 
        /// </summary>
        public void DoMatch()
        {
            // Resolves the match folder (create path first, then open path), removes ShapeDrawing
            // items from the canvas, and captures an image as CreateTemplate does. It then runs
            // TemplateTest.TemplateTest in a background task, using the first Match shape as the
            // search region. With no Match shape, a zero-size rectangle centered at (0,0) is
            // passed instead.
            BtnEnable = false;
            RaisePropertyChanged("GetViewer");

            try
            {
                //检查模板类型是否设定，检查图像颜色
                if (TemplateTest == null)
                {
                    ZallavoControl.Controls.MessageBox.Show(LangGet.GetMessage("InterfaceImplementationWasNotFound"));
                    BtnEnable = true;
                    return;
                }

                //保存文件路径
                if (IsShowFoldDialog)
                {
                    if (!GetFolderPath(SaveType.Match))
                    {
                        BtnEnable = true;
                        return;
                    }
                }

                // ToList takes a snapshot first, so removing from Items does not disturb the
                // enumeration.
                var tempList = CameraShowViewModel.Items.OfType<ShapeDrawing>().ToList();
                foreach (var t in tempList) CameraShowViewModel.Items.Remove(t);
                isHaveCaliper = _cameraShowViewModel.TypeShapes.ContainsKey(ToolType.Caliper);
                CameraShowViewModel.IsClear = true;
                if (_templateParams.UseCustomCamera)
                {
                    if (!string.IsNullOrEmpty(ImportFile))
                    {
                        ImageCameraData = GetDataFromBmp(ImportFile);
                    }
                }
                else
                {
                    if (!(CameraLightModel.Camera.Camera.Camera is NullCamera))
                    {
                        if (!CurrentCamera.IsGrabbing)
                        {
                            ZallavoControl.Controls.MessageBox.Show(LangGet.GetMessage("CameraModelViewModelOpenCameraContinuousAcquisition"), null, null, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                            BtnEnable = true;
                            return;
                        }
                        using (var image = MwCameraE.SnapImageBySoft(CurrentCamera))
                        {
                            IntPtr tempData = Marshal.AllocHGlobal(image.BufferData.Length);
                            Marshal.Copy(image.BufferData, 0, tempData, image.BufferData.Length);
                            ImageCameraData = new ImageData();
                            ImageCameraData.Data = tempData;
                            ImageCameraData.Width = (int)image.Width;
                            ImageCameraData.Height = (int)image.Height;
                        }
                    }
                    else if (!string.IsNullOrEmpty(ImportFile))
                    {
                        ImageCameraData = GetDataFromBmp(ImportFile);
                    }
                }
            }
            catch (Exception e)
            {
                ZallavoControl.Controls.MessageBox.Show(e.Message);
                BtnEnable = true;
                return;
            }

            //开启线程执行匹配算法
            Task runTaskMatch = new Task(() =>
            {
                try
                {
                    PrimShape temp = null;
                    if (_cameraShowViewModel.TypeShapes.ContainsKey(ToolType.Match))
                    {
                        var list = _cameraShowViewModel.TypeShapes[ToolType.Match];
                        if (list.Count > 0)
                            temp = list[0];
                    }
                    try
                    {
                        var caliperEnable = false;
                        if (temp == null)
                        {
                            temp = new PrimShape();
                            temp.Region = new RectRegion() { CenterPoint = new System.Windows.Point(0, 0), Width = 0, Height = 0, Angle = 0, };
                        }
                        // The camera's connection ID, the match parameters and the region are
                        // passed; only a false return is reported.
                        if (!TemplateTest.TemplateTest(_matchFolderPath, ImageCameraData, CurrentCamera.ConnectId.ID,
                            _matchParams, temp?.Region, out var x, out var y, out var phi, caliperEnable))
                        {
                            ZallavoControl.Controls.MessageBox.Show(LangGet.GetMessage("MatchingFailed"));
                        }
                    }
                    catch (Exception e)
                    {
                        ZallavoControl.Controls.MessageBox.Show(e.Message);
                        BtnEnable = true;
                        return;
                    }
                }
                finally
                {

                    BtnEnable = true;
                }
            });
            runTaskMatch.Start();
        }

        /// <summary>
        /// 卡尺边缘提取
        /// </summary>
        public void DoCaliper()
        {
            // Captures an image, then clears every canvas item, checks that Caliper shapes exist,
            // and runs CatchCaliper in a background task. The snap is taken whenever a real camera
            // is present, without an IsGrabbing check; otherwise the imported file is used. No
            // folder is resolved first, so _matchFolderPath is whatever an earlier call or
            // TemplatePath left.
            BtnEnable = false;
            RaisePropertyChanged("GetViewer");
            // ret is captured by the task lambda and written there.
            bool ret = false;
            try
            {
                if (CaliperTest == null)
                {
                    ZallavoControl.Controls.MessageBox.Show(LangGet.GetMessage("InterfaceImplementationWasNotFound"));
                    BtnEnable = true;
                    return;
                }

                //图像采集
                if (!(CameraLightModel.Camera.Camera.Camera is NullCamera))
                {
                    using (var image = MwCameraE.SnapImageBySoft(CurrentCamera))
                    {
                        IntPtr tempData = Marshal.AllocHGlobal(image.BufferData.Length);
                        Marshal.Copy(image.BufferData, 0, tempData, image.BufferData.Length);
                        ImageCameraData = new ImageData();
                        ImageCameraData.Data = tempData;
                        ImageCameraData.Width = (int)image.Width;
                        ImageCameraData.Height = (int)image.Height;
                    }
                }
                else if (!string.IsNullOrEmpty(ImportFile))
                {
                    ImageCameraData = GetDataFromBmp(ImportFile);
                }

                // Items are cleared before the ROI check, so the canvas is emptied even when the
                // method then returns with a message.
                CameraShowViewModel.Items.Clear();
                //检查卡尺ROI是否存在
                if (!_cameraShowViewModel.TypeShapes.ContainsKey(ToolType.Caliper))
                {
                    if (_cameraShowViewModel.TypeShapes.Count > 0)
                    {
                        ZallavoControl.Controls.MessageBox.Show(LangGet.GetMessage("ROIWithoutSpecifyingATemplateType"));
                        BtnEnable = true;
                        return;
                    }

                    ZallavoControl.Controls.MessageBox.Show(LangGet.GetMessage("UndefinedROI"));
                    BtnEnable = true;
                    return;
                }

                //开启线程执行卡尺算法
                Task<bool> runTaskCaliper = new Task<bool>(() =>
                {
                    try
                    {
                        var caliperShapes = new List<RegionBase>();
                        foreach (var shape in _cameraShowViewModel.TypeShapes[ToolType.Caliper])
                        {
                            caliperShapes.Add(shape.Region);
                        }

                        // IsCaliper comes from the caliper tab; _caliperParams is the same object
                        // that tab edits.
                        ret = CaliperTest.CatchCaliper(_matchFolderPath, _caliperParams, ImageCameraData, _calipViewModel.IsCaliper, caliperShapes);

                        if (!ret)
                        {
                            ZallavoControl.Controls.MessageBox.Show(LangGet.GetMessage("CaliperCatchFailed"));
                        }
                    }
                    catch (Exception e)
                    {
                        ZallavoControl.Controls.MessageBox.Show(e.Message);
                    }
                    finally
                    {
                        BtnEnable = true;
                    }
                    return ret;
                });
                runTaskCaliper.Start();
            }
            catch (Exception ex)
            {
                // Setup failures re-enable the buttons here; failures inside the task go through
                // the task's own catch and finally.
                ZallavoControl.Controls.MessageBox.Show(ex.Message);
                BtnEnable = true;
            }
        }

        /// <summary>
        /// 卡尺匹配
        /// </summary>
        public void DoMatchCaliper()
        {
            // Requires IsCaliper to be checked, then resolves the match folder, removes
            // ShapeDrawing items, clears all TypeShapes and captures an image. MatchCaliper then
            // runs in a background task.
            BtnEnable = false;
            RaisePropertyChanged("GetViewer");
            if (!_calipViewModel.IsCaliper)
            {
                ZallavoControl.Controls.MessageBox.Show(LangGet.GetMessage("PleaseCheckEnableCaliper"), null, null, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                BtnEnable = true;
                return;
            }

            try
            {
                if (CaliperTest == null)
                {
                    ZallavoControl.Controls.MessageBox.Show(LangGet.GetMessage("InterfaceImplementationWasNotFound"));
                    BtnEnable = true;
                    return;
                }

                //保存文件路径
                if (IsShowFoldDialog)
                {
                    if (!GetFolderPath(SaveType.Match))
                    {
                        BtnEnable = true;
                        return;
                    }
                }

                var tempList = CameraShowViewModel.Items.OfType<ShapeDrawing>().ToList();
                foreach (var t in tempList) CameraShowViewModel.Items.Remove(t);
                isHaveCaliper = _cameraShowViewModel.TypeShapes.ContainsKey(ToolType.Caliper);
                CameraShowViewModel.IsClear = true;
                // Every drawn ROI of every tool type is removed, so template, match and caliper
                // shapes must be drawn again afterwards.
                CameraShowViewModel.TypeShapes.Clear();
                if (!(CameraLightModel.Camera.Camera.Camera is NullCamera))
                {
                    if (!CurrentCamera.IsGrabbing)
                    {
                        ZallavoControl.Controls.MessageBox.Show(LangGet.GetMessage("CameraModelViewModelOpenCameraContinuousAcquisition"), null, null, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                        BtnEnable = true;
                        return;
                    }
                    using (var image = MwCameraE.SnapImageBySoft(CurrentCamera))
                    {
                        IntPtr tempData = Marshal.AllocHGlobal(image.BufferData.Length);
                        Marshal.Copy(image.BufferData, 0, tempData, image.BufferData.Length);
                        ImageCameraData = new ImageData();
                        ImageCameraData.Data = tempData;
                        ImageCameraData.Width = (int)image.Width;
                        ImageCameraData.Height = (int)image.Height;
                    }
                }
                else if (!string.IsNullOrEmpty(ImportFile))
                {
                    ImageCameraData = GetDataFromBmp(ImportFile);
                }
            }
            catch (Exception e)
            {
                ZallavoControl.Controls.MessageBox.Show(e.Message);
                BtnEnable = true;
                return;
            }

            //开启线程执行卡尺匹配
            Task runTaskMatchCaliper = new Task(() =>
            {
                try
                {
                    CaliperTest.MatchCaliper(_matchFolderPath, ImageCameraData);
                }
                catch (Exception e)
                {
                    ZallavoControl.Controls.MessageBox.Show(e.Message);
                    BtnEnable = true;
                    return;
                }
                finally
                {
                    BtnEnable = true;
                }
            });
            runTaskMatchCaliper.Start();
        }

        /// <summary>
        /// When a callback is set, path is filled by reference from MatchCallBack's own dialog;
        /// otherwise it comes from a FolderBrowserDialog. On cancel the method returns false and
        /// leaves path unchanged.
        /// </summary>
        private bool GetBrowserPath(ref string path)
        {
            if (MatchCallBack != null)
            {
                if (MatchCallBack.ShowModelDialog())
                {
                    path = MatchCallBack.FileName;
                    return true;
                }
                return false;
            }
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                path = dialog.SelectedPath;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Open and Create prompt the user and store the result in their own fields. Save and Match
        /// never prompt: they copy _createFolderPath if set, else _openFolderPath, and return false
        /// when both are empty. Example: after Open picks a folder and no template was created,
        /// Save and Match both use the opened folder.
        /// </summary>
        public bool GetFolderPath(ZalmeFen.Controls.PatternTemplate.ViewModel.SaveType type)
        {
            if (type == SaveType.Open)
            {
                return GetBrowserPath(ref _openFolderPath);
            }
            else if (type == SaveType.Create)
            {
                return GetBrowserPath(ref _createFolderPath);
            }
            else if (type == SaveType.Save)
            {
                if (!string.IsNullOrEmpty(_createFolderPath))
                {
                    _saveFolderPath = _createFolderPath;
                    return true;
                }
                else if (!string.IsNullOrEmpty(_openFolderPath))
                {
                    _saveFolderPath = _openFolderPath;
                    return true;
                }
            }
            else if (type == SaveType.Match)
            {
                if (!string.IsNullOrEmpty(_createFolderPath))
                {
                    _matchFolderPath = _createFolderPath;
                    return true;
                }
                if (!string.IsNullOrEmpty(_openFolderPath))
                {
                    _matchFolderPath = _openFolderPath;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only sets isApplyCaliper to true; UserControl1's Apply button calls it.
        /// </summary>
        public void ApplyCaliper()
        {
            try
            {
                isApplyCaliper = true;
            }
            catch (Exception)
            {
                isApplyCaliper = false;
            }
        }


        #endregion Task
    }
}
