/*
 * Coordinates the pattern-template screen. It owns a CameraModelViewModel, loads the available
 * template tools and the caliper tool from TemplateStartLoad, and keeps the selected tool, camera
 * device, tab and button label in step with that model. Selecting a template type reconfigures the
 * create and match parameter view models through EnableControl and hands the tool to
 * CameraModel.TemplateTest. The model's TemplateType and GetViewer notifications flow back here to
 * update the selection and the tools' image viewer. Update pulls a frame from a grabbing camera
 * into both the displayed bitmap and an unmanaged buffer on the model, and the open, save and
 * clear commands delegate to the camera model.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using ZalmeFen.Controls.Components;
using ZalmeFen.Device;
using ZalmeFen.Controls.PatternTemplate.Interface;
using System.Collections.Generic;
using ZalmeFen.ManagerService;
using System.Windows.Media.Imaging;
using ZalmeFen.Controls.PatternTemplate.Model;
using System.Runtime.InteropServices;
using System;
using ZallavoControl.Language;
using System.IO;

namespace ZalmeFen.Controls.PatternTemplate.ViewModel
{
    public class MatchTemplateService : INotifyPropertyChanged
    {
        private CameraModelViewModel _cameralModel;
        private List<HardwareDevice> _cameras = new List<HardwareDevice>();
        public List<ManagerService.HardwareDevice> Cameras { get { return _cameras; } set { _cameras = value; RaisePropertyChanged("Cameras"); } }

        /// <summary>
        /// The handler is moved from the old model to the new one, so only the current model drives
        /// the selection and viewer updates.
        /// </summary>
        public CameraModelViewModel CameraModel
        {
            get { return _cameralModel; }
            set
            {
                if (_cameralModel != null)
                {
                    _cameralModel.PropertyChanged -= _cameralModel_PropertyChanged;
                }
                _cameralModel = value;
                _cameralModel.PropertyChanged += _cameralModel_PropertyChanged;
                RaisePropertyChanged("CameraModel");
            }
        }

        /// <summary>
        /// Runs when the camera model reports a change. For TemplateType, it selects the first
        /// loaded tool of that type. For GetViewer, it points every template tool and the caliper
        /// tool at the model's current CameraShowViewModel.
        /// </summary>
        private void _cameralModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "TemplateType")
            {
                SelectedTemplateTest =  TemplateTests.FirstOrDefault(p => p.TemplateType == _cameralModel.TemplateType);
            }
            else if (e.PropertyName == "GetViewer")
            {
                foreach (var item in TemplateTests)
                {
                    item.ImageViewer = CameraModel.CameraShowViewModel;
                }
                if (CaliperTest != null)
                {
                    CaliperTest.ImageViewer = CameraModel.CameraShowViewModel;
                }
            }
        }

        private ObservableCollection<ITemplate> _templateTests;
        public ObservableCollection<ITemplate> TemplateTests
        {
            get { return _templateTests; }
            set { _templateTests = value; RaisePropertyChanged("TemplateTests"); }
        }

        private ITemplate _selectedTemplateTest;
        public ITemplate SelectedTemplateTest
        {
            get { return _selectedTemplateTest; }
            // Choosing an Ncc tool calls EnableControl(false) on both parameter view models, so
            // matching falls back to SubPixel "true" and MinScore 0.8; a Shape tool calls
            // EnableControl(true), and other types leave the controls as they are. The tool is
            // then passed to CameraModel.TemplateTest, so CameraModel and its two parameter view
            // models must exist before this setter runs.
            set
            {
                _selectedTemplateTest = value;
                if (_selectedTemplateTest.TemplateType == Interface.TemplateType.Ncc)
                {
                    CameraModel.CreateTemplateViewModel.EnableControl(false);
                    CameraModel.MatchTemplateViewModel.EnableControl(false);
                }
                else if (_selectedTemplateTest.TemplateType == Interface.TemplateType.Shape)
                {
                    CameraModel.CreateTemplateViewModel.EnableControl(true);
                    CameraModel.MatchTemplateViewModel.EnableControl(true);
                }
                CameraModel.TemplateTest = _selectedTemplateTest;
                RaisePropertyChanged("SelectedTemplateTest");
            }
        }

        private ICaliper _caliperTest;
        public ICaliper CaliperTest
        {
            get { return _caliperTest; }
            set { _caliperTest = value; RaisePropertyChanged("CaliperTest"); }
        }

        private HardwareDevice _selectItem;
        public HardwareDevice SelectItem
        {
            get { return _selectItem; }
            // Selecting a device also makes it the camera model's CameraLightModel.
            set { _selectItem = value; CameraModel.CameraLightModel = _selectItem; RaisePropertyChanged("SelectItem"); }
        }

        private int _selectCameraIndex = -1;
        public int SelectCameraIndex { get { return _selectCameraIndex; } set { _selectCameraIndex = value; RaisePropertyChanged("SelectCameraIndex"); } }

        /// <summary>
        /// The getter builds a new command on each read. Executing it clears the viewer's drawn
        /// shapes, and each null-conditional step makes it do nothing if the model, viewer or shape
        /// list is missing.
        /// </summary>
        public ICommand StepChanged => new DelegateCommand(() => {
            CameraModel?.CameraShowViewModel?.TypeShapes?.Clear();
        });

        private int _selectTabIndex = 0;
        public int SelectTabIndex
        {
            get { return _selectTabIndex; }
            set
            {
                _selectTabIndex = value;
                // Tab 0 maps to ToolType.Template, tab 1 to ToolType.Match, and any other index,
                // such as 2, to ToolType.Caliper. The caliper tab gets the caliper-specific
                // open-button text, and all other tabs get the template text.
                CameraModel.CameraShowViewModel.ToolType = _selectTabIndex == 0 ? ToolType.Template : _selectTabIndex == 1 ? ToolType.Match : ToolType.Caliper;
                if (CameraModel.CameraShowViewModel.ToolType == ToolType.Caliper)
                {
                    OpenTemplateButtonContont = LangGet.GetMessage("CameraVisionOpenTemplateCaliper");
                }
                else
                {
                    OpenTemplateButtonContont = LangGet.GetMessage("CameraVisionOpenTemplate");
                }
                RaisePropertyChanged("SelectTabIndex");
            }
        }
        /// <summary>
        /// Starts with the template label, matching the default tab index 0.
        /// </summary>
        private string _openTemplateButtonContont = LangGet.GetMessage("CameraVisionOpenTemplate");
        public string OpenTemplateButtonContont { get => _openTemplateButtonContont;
            set
            {
                _openTemplateButtonContont = value;
                RaisePropertyChanged("OpenTemplateButtonContont");
            }
        }

        public ICommand OpenTemplateCmd { get; set; }
        public ICommand SaveTemplateCmd { get; set; }

        public ICommand ClearItemsCmd { get; set; }

        private IAxis axisX;
        public IAxis AxisX
        {
            get { return axisX; }
            set
            {
                axisX = value;
                RaisePropertyChanged("AxisX");
            }
        }

        private IAxis axisY;
        public IAxis AxisY
        {
            get { return axisY; }
            set
            {
                axisY = value;
                RaisePropertyChanged("AxisY");
            }
        }

        private IAxis axisZ;
        public IAxis AxisZ
        {
            get { return axisZ; }
            set
            {
                axisZ = value;
                RaisePropertyChanged("AxisZ");
            }
        }

        private IAxis axisRotate;
        public IAxis AxisRotate
        {
            get { return axisRotate; }
            set
            {
                axisRotate = value;
                RaisePropertyChanged("AxisRotate");
            }
        }

        private bool _isShowContext = true;
        public bool IsShowContext
        {
            get { return _isShowContext; }
            set { _isShowContext = value; RaisePropertyChanged("IsShowContext"); }
        }

        /// <summary>
        /// CameraModel is created first because the SelectedTemplateTest setter and the viewer
        /// assignment below both use it. With more than one loaded tool, the second one is selected
        /// by default (three tools select index 1); with exactly one tool, that tool is selected.
        /// isShowContext is written to the field directly, so no change is announced for it.
        /// </summary>
        public MatchTemplateService(bool isShowContext = false)
        {
            CameraModel = new CameraModelViewModel();

            OpenTemplateCmd = new DelegateCommand(OpenTemplate);

            SaveTemplateCmd = new DelegateCommand(Save);

            ClearItemsCmd = new DelegateCommand(ClearItems);

            TemplateTests = new ObservableCollection<ITemplate>(TemplateStartLoad.TemplateTests);

            CaliperTest = TemplateStartLoad.CaliperTool;

            if (TemplateTests != null && TemplateTests.Count > 0)
            {
                SelectedTemplateTest = TemplateTests.Count > 1 ? TemplateTests[1] : TemplateTests[0];

                foreach (var item in TemplateTests)
                {
                    item.ImageViewer = CameraModel.CameraShowViewModel;
                }
            }

            if (CaliperTest != null)
            {
                CaliperTest.ImageViewer = CameraModel.CameraShowViewModel;
            }
            _isShowContext = isShowContext;
        }

        /// <summary>
        /// Chains to the other constructor with isShowContext false, then stores the devices and
        /// axes. The first device, if any, becomes SelectItem and therefore the camera model's
        /// CameraLightModel.
        /// </summary>
        public MatchTemplateService(List<HardwareDevice> hds, IAxis axisX, IAxis axisY, IAxis axisZ, IAxis axisRotate) : this()
        {
            Cameras = hds;
            AxisX = axisX;
            AxisY = axisY;
            AxisZ = axisZ;
            AxisRotate = axisRotate;
            if (hds != null && hds.Count > 0)
                SelectItem = hds[0];
        }

        /// <summary>
        /// Does nothing unless the device has a camera that is grabbing.
        /// </summary>
        public void Update(HardwareDevice bp)
        {
            if (bp.Camera?.Camera != null && bp.Camera.Camera.IsGrabbing)
            {
                CameraData data = bp.Camera.Camera.SnapImage(2000);
                if (data == null) return;
                WriteableBitmap b = bp.Camera.Camera.UpdateWritableBitmap(data.BufferData, (int)data.Width, (int)data.Height, data.Bit);
                CameraModel.CameraShowViewModel.CurrentImage = b;
                ImageData image = new ImageData();
                // The frame bytes are copied into a newly allocated unmanaged block. This way the
                // ImageData handed to CameraModel points at its own memory rather than at data,
                // which is disposed right after.
                IntPtr imagePtr = Marshal.AllocHGlobal(data.BufferData.Length);
                Marshal.Copy(data.BufferData, 0, imagePtr, data.BufferData.Length);
                image.Data = imagePtr;
                image.Width = (int)data.Width;
                image.Height = (int)data.Height;
                CameraModel.ImageCameraData = image;
                data.Dispose();
            }
        }


        private void ClearItems()
        {
            CameraModel.CameraShowViewModel.Clear();
        }



        private void OpenTemplate()
        {
            CameraModel.Open();
        }

        public void Save()
        {
            CameraModel.Save();
        }

        private void CreateDir(string folderPath)
        {
            if (Directory.Exists(folderPath)) return;

            Directory.CreateDirectory(folderPath);
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void RaisePropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
