/*
 * Wraps MatchParams for the matching tab and relays its base refresh event to the parent view
 * model. When the parent's buttons are enabled, a refresh disables them and, for any nonzero type,
 * runs the parent's CreateTemplateCmd.
 */
using System;
using ZallavoControl.Language;
using ZalmeFen.Controls.PatternTemplate.Model;
using ZalmeFen.Controls.PatternTemplate.ViewModel;

namespace ZalmeFen.Controls.PatternTemplate
{
    public class MatchParamsViewModel : ParamsBase
    {
        public CameraModelViewModel ParentViewModel { get; set; }

        public MatchParamsViewModel(MatchParams matchParams, CameraModelViewModel parentViewModel)
        {
            base.RefreshEvent += ViewModel_RefreshEvent;
            ParentViewModel = parentViewModel;
            MatchParams = matchParams;
        }

        private void ViewModel_RefreshEvent(int type, object sender, EventArgs e)
        {
            if (!ParentViewModel.BtnEnable) return;
            ParentViewModel.BtnEnable = false;
            // Type 0 only disables the parent's buttons.
            if (type != 0)
            {
                ParentViewModel.CreateTemplateCmd.Execute(null);
            }
        }

        public MatchParams MatchParams { get; set; }
    }
}
