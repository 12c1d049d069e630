/*
 * Stylet screen that holds a single Header text and notifies bound views each time the text is
 * set.
 */
using ZalmeFen.Controls.ControlCanvas.Model;
using Stylet;
using System.ComponentModel.DataAnnotations;

namespace ZalmeFen.Controls.PatternTemplate.ViewModel
{
    public class ParamsViewModel : Screen
    {
        private string _header;

        public string Header
        {
            get { return _header; }
            set { _header = value; this.NotifyOfPropertyChange(() => this.Header); }
        }


   }

}
