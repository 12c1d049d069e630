/*
 * View model for the caliper parameter tab. It keeps the live CaliperParams plus three presets and
 * relays its base refresh event to the parent CameraModelViewModel. Small is the same object as
 * the live parameters, so editing Small edits CaliperParams, while Medium and Big are separate
 * fixed sets. A refresh does nothing unless the parent's BtnEnable is true; it then disables the
 * parent's buttons and, for a nonzero type, runs the parent's StartGrabCmd.
 */
using System;
using ZallavoControl.Language;
using ZalmeFen.Controls.ControlCanvas.DrawingControl;
using ZalmeFen.Controls.ControlCanvas.Model;
using ZalmeFen.Controls.PatternTemplate.Model;
using ZalmeFen.Controls.PatternTemplate.Model.Pmg;
using ZalmeFen.Controls.PatternTemplate.ViewModel;
using SemiconductorVisionAlgorithm.Model;

namespace ZalmeFen.Controls.PatternTemplate
{
    public class CaliperParamsViewModel : ParamsBase
    {
        public CaliperParamsViewModel(ZalmeFen.Controls.ControlCanvas.Model.CaliperParams caliperParams, CameraModelViewModel parentViewModel)
        {
            base.RefreshEvent += ViewModel_RefreshEvent;
            ParentViewModel = parentViewModel;
            CaliperParams = caliperParams;

            SmallParams = CaliperParams;
            // Medium uses 100 measures of length 50, 1 instance, sigma 2 and threshold 25. Big
            // raises measures and length fivefold to 500 and 250, with 2 instances, sigma 5 and a
            // lower threshold of 10.
            MediumParams = new ZalmeFen.Controls.ControlCanvas.Model.CaliperParams
            {
                NumMeasures = 100,
                MeasureLength1 = 50,
                NumInstances = 1,
                MeasureSigma = 2,
                MeasureThreshold = 25,
            };
            BigParams = new ZalmeFen.Controls.ControlCanvas.Model.CaliperParams
            {
                NumMeasures = 500,
                MeasureLength1 = 250,
                NumInstances = 2,
                MeasureSigma = 5,
                MeasureThreshold = 10,
            };
        }

        private void ViewModel_RefreshEvent(int type, object sender, EventArgs e)
        {
            if (!ParentViewModel.BtnEnable) return;
            ParentViewModel.BtnEnable = false;
            if (type != 0)
            {
                ParentViewModel.StartGrabCmd.Execute(null);
            }
        }

        public CameraModelViewModel ParentViewModel { get; set; }
        public RelayCommand ApplyCaliperCommand { get; set; }
        /// <summary>
        /// CameraModelViewModel.DoCaliper passes IsCaliper to CatchCaliper, and DoMatchCaliper
        /// refuses to run while it is false.
        /// </summary>
        public bool IsCaliper { get; set; } = false;

        /************************************************************************
         * Small Medium Big
         * *********************************************************************/
        public ZalmeFen.Controls.ControlCanvas.Model.CaliperParams CaliperParams { get; set; }
        public ZalmeFen.Controls.ControlCanvas.Model.CaliperParams SmallParams { get; set; }
        public ZalmeFen.Controls.ControlCanvas.Model.CaliperParams MediumParams { get; set; }
        public ZalmeFen.Controls.ControlCanvas.Model.CaliperParams BigParams { get; set; }
    }
}
