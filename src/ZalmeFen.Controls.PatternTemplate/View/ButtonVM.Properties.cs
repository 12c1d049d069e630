/*
 * Holds the display state of one button (action, caption, image URI, tooltip title and text, and a
 * command) and reports each change through INotifyPropertyChanged so bound views refresh. Every
 * setter stores the new value first and then raises PropertyChanged with the property's own name.
 * It does not compare with the old value, so assigning the same value still notifies.
 */
namespace ZalmeFen.Controls.PatternTemplate.View {
    using System;
    using System.ComponentModel;
    using System.Windows.Input;

    public partial class ButtonVM : INotifyPropertyChanged {
        private ExcuteAction _buttonAction;
        private string _caption;
        private Uri _imageUrl;
        private string _toolTipTile;
        private string _toolDescription;
        private ICommand _commandX;
        public ExcuteAction ButtonAction { get { return this._buttonAction; }
            set {
                this._buttonAction = value;
                this.RaisePropertyChanged("ButtonAction");
            }
        }
        public string Caption { get { return this._caption; }
            set {
                this._caption = value;
                this.RaisePropertyChanged("Caption");
            }
        }
        public Uri ImageUri { get { return this._imageUrl; }
            set {
                this._imageUrl = value;
                // The notified name is ImageUri, the public property, not the field name, because
                // bindings match on the string passed here.
                this.RaisePropertyChanged("ImageUri");
            }
        }
        public string ToolTipTitle { get { return this._toolTipTile; }
            set {
                this._toolTipTile = value;
                this.RaisePropertyChanged("ToolTipTitle");
            }
        }
        public string ToolTipDescription { get { return this._toolDescription; }
            set {
                this._toolDescription = value;
                this.RaisePropertyChanged("ToolTipDescription");
            }
        }
        public ICommand CommandX { get { return this._commandX; }
            set {
                this._commandX = value;
                this.RaisePropertyChanged("CommandX");
            }
        }
        protected virtual void RaisePropertyChanged(string propertyName) {
            // Copying the delegate to a local means a handler removed after the null check cannot
            // make the call fail.
            var handler = this.PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
        #region "INotifyPropertyChanged Members"
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
    }
}
