// Stand-in for Stylet's Screen (the Stylet package is not served here): change notification only.
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Stylet
{
    public class Screen : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Stylet fills this name from the calling member by default; here it must be passed.
        /// </summary>
        public void NotifyOfPropertyChange(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void NotifyOfPropertyChange<T>(Expression<Func<T>> property)
        {
            NotifyOfPropertyChange(((MemberExpression)property.Body).Member.Name);
        }
    }
}
