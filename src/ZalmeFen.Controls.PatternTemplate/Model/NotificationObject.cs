/*
 * Base for bindable models: raises PropertyChanged for one name, or for several names in the given
 * order.
 */
using System;
using System.ComponentModel;

namespace ZalmeFen.Controls.PatternTemplate.Model
{
    public abstract class NotificationObject : INotifyPropertyChanged
    {
        /// <summary>
        /// NonSerialized on the event's backing field keeps subscribers out of binary
        /// serialization.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged(string propertyName)
        {
            // Copying to a local means a handler removed between the null check and the call
            // cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        protected void RaisePropertyChanged(params string[] propertyNames)
        {
            // A null array throws; an empty array raises nothing.
            if (propertyNames == null) throw new ArgumentNullException("propertyNames");
            foreach (string name in propertyNames)
            {
                RaisePropertyChanged(name);
            }
        }
    }
}
