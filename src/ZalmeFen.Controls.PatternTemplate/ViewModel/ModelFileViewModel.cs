/*
 * Wraps a ModelFile for data binding. The caliper type and the line, circle and rectangle
 * selections read and write the wrapped object's fields directly and raise PropertyChanged with
 * their names. Model exposes that same instance read-only so the edits can be passed on unchanged.
 */
using System.ComponentModel;
using ZalmeFen.Controls.PatternTemplate.Model;

namespace ZalmeFen.Controls.PatternTemplate.ViewModel
{
    public class ModelFileViewModel : INotifyPropertyChanged
    {
        private ModelFile _model;

        public ModelFileViewModel(ModelFile model)
        {
            _model = model;
        }

        public int CaliperType
        {
            get { return _model.CaliperType; }
            set { _model.CaliperType = value; RaisePropertyChanged("CaliperType"); }
        }

        /// <summary>
        /// Returns the wrapped instance, so edits made through this view model are visible on it
        /// without any copy step.
        /// </summary>
        public ModelFile Model
        {
            get { return _model; }
        }

        public int LineSelect
        {
            get { return _model.LineSelect; }
            set { _model.LineSelect = value; RaisePropertyChanged("LineSelect"); }
        }

        public int CircleSelect
        {
            get { return _model.CircleSelect; }
            set { _model.CircleSelect = value; RaisePropertyChanged("CircleSelect"); }
        }

        public int RectSelect
        {
            get { return _model.RectSelect; }
            set { _model.RectSelect = value; RaisePropertyChanged("RectSelect"); }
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
