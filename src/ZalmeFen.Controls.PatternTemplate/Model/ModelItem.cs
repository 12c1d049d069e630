/*
 * A bindable list entry for a stored template: Name and FullName notify only when the value
 * changes, while TemplateType and Id are plain properties. Every new instance gets its own
 * CameraSetting and MatchParams.
 */
using ZalmeFen.Controls.PatternTemplate.Interface;
using System;

namespace ZalmeFen.Controls.PatternTemplate.Model
{
    public class ModelItem:NotificationObject
    {
        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                if (value != _name)
                {
                    _name = value;
                    RaisePropertyChanged("Name");
                }
            }
        }
        private string _fullName;
        public string FullName
        {
            get { return _fullName; }
            set
            {
                if (value != _fullName)
                {
                    _fullName = value;
                    RaisePropertyChanged("FullName");
                }
            }
        }
        public TemplateType TemplateType { get; set; }
        public Guid Id { get; set; }
        /// <summary>
        /// Returns Name, which stays null until it is assigned.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        public CameraSetting MarkCameraSetting { get; set; } = new CameraSetting();
        /// <summary>
        /// Holds a MatchParams instance; the MatchSetting class is a separate type.
        /// </summary>
        public MatchParams MatchSetting { get; set; } = new MatchParams();
    }
}
