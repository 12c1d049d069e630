/*
 * Turns a ComboBox into a split button. Picking a dropdown item copies that item's caption, image,
 * tooltip and action onto the MainButtonVM set as DataContext, runs Command, then clears the
 * selection. DefaultIndex does the same copy without running Command. Both paths set
 * suspendUIEvents while they change the selection, so OnSelectionChanged ignores the changes they
 * cause themselves.
 */
namespace ZalmeFen.Controls.PatternTemplate.View {
    using ZalmeFen.Controls.Components;
    using System;
    using System.Collections.Specialized;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    public sealed class MwComboSplitButton : ComboBox {
        public static readonly DependencyProperty ButtonContentTemplateProperty = DependencyProperty.Register("ButtonContentTemplate", typeof(DataTemplate), 
            typeof(MwComboSplitButton), new UIPropertyMetadata(null));
        public static readonly DependencyProperty DefaultIndexProperty = DependencyProperty.Register("DefaultIndex", typeof(int), typeof(MwComboSplitButton),
           new UIPropertyMetadata(-1,new PropertyChangedCallback(OnDefaultIndexPropertyChanged)));
        public static readonly DependencyProperty InsideClickCommandProperty = DependencyProperty.Register("InsideClickCommand", typeof(ICommand),
            typeof(MwComboSplitButton), new UIPropertyMetadata(null));
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register("Command", typeof(ICommand),
            typeof(MwComboSplitButton), new UIPropertyMetadata(null));
        public static readonly DependencyProperty HasMoreThanOneItemProperty = DependencyProperty.Register("HasMoreThanOneItem", typeof(bool),
            typeof(MwComboSplitButton), new UIPropertyMetadata(false));

        private bool suspendUIEvents = false;

        public MwComboSplitButton() {
            this.InitializeComponent();
            // The control builds its own InsideClickCommand, which just runs Command with a null
            // parameter, so anything bound to InsideClickCommand runs Command.
            this.InsideClickCommand = new DelegateCommand(() => this.InsideClicked());
        }
        public DataTemplate ButtonContentTemplate {
            get { return (DataTemplate)this.GetValue(ButtonContentTemplateProperty); }
            set { this.SetValue(ButtonContentTemplateProperty, value); }
        }
        public int DefaultIndex {
            get { return (int)this.GetValue(DefaultIndexProperty); }
            set { this.SetValue(DefaultIndexProperty, value); }
        }
        public ICommand InsideClickCommand {
            get { return (ICommand)this.GetValue(InsideClickCommandProperty); }
            set { this.SetValue(InsideClickCommandProperty, value); }
        }
        public ICommand Command {
            get { return (ICommand)this.GetValue(CommandProperty); }
            set { this.SetValue(CommandProperty, value); }
        }
        public bool HasMoreThanOneItem {
            get { return (bool)this.GetValue(HasMoreThanOneItemProperty); }
            set { this.SetValue(HasMoreThanOneItemProperty, value); }
        }

        public bool SuspendUIEvents
        {
            get { return suspendUIEvents; }
            set { suspendUIEvents = value; }
        }

        public void InitializeComponent() {
        }

        private static void OnDefaultIndexPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e) {
            var objBtn = sender as MwComboSplitButton;
            objBtn.OnDefaultIndexPropertyChanged();
        }

        private void OnDefaultIndexPropertyChanged() {
            suspendUIEvents = true;
            // Example: DefaultIndex 2 with three items sets SelectedIndex to 2, copies item 2 onto
            // the main button and clears SelectedValue. DefaultIndex 3 with three items only sets
            // SelectedIndex, leaving the main button and SelectedValue as they are.
            this.SelectedIndex = this.DefaultIndex;           
            var mainButtonVm = this.DataContext as MainButtonVM;
            if (this.Items != null && this.DefaultIndex >= 0 && this.DefaultIndex < this.Items.Count) {
                var item = this.Items[this.DefaultIndex] as ButtonVM;
                if (item != null && mainButtonVm != null) {
                    mainButtonVm.ToolTipTitle = item.ToolTipTitle;
                    mainButtonVm.ToolTipDescription = item.ToolTipDescription;
                    mainButtonVm.Caption = item.Caption;
                    mainButtonVm.ButtonAction = item.ButtonAction;
                    mainButtonVm.ImageUri = item.ImageUri;
                }
                // The selection is cleared while the flag is still set, so the resulting selection
                // change does not run Command.
                this.SelectedValue = null;
            }
            suspendUIEvents = false;
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e) {
            // Returns without calling the base method, so selection changes made during
            // DefaultIndex handling or by this method's own clearing do nothing here.
            if (suspendUIEvents)
                return;
            suspendUIEvents = true;
            // A selection of -1, such as after clearing, copies nothing and runs no command.
            if (this.SelectedIndex >= 0) {
                var item = this.SelectedItem as ButtonVM;
                var mainButtonVm = this.DataContext as MainButtonVM;
                if (item != null && mainButtonVm != null) {
                    mainButtonVm.ToolTipTitle = item.ToolTipTitle;
                    mainButtonVm.ToolTipDescription = item.ToolTipDescription;
                    mainButtonVm.Caption = item.Caption;
                    mainButtonVm.ButtonAction = item.ButtonAction;
                    mainButtonVm.ImageUri = item.ImageUri;
                }
                // Base handling runs after the copy, so SelectionChanged listeners see the main
                // button already updated.
                base.OnSelectionChanged(e);
                this.InsideClicked();//选择完执行命令
                // Runs under the still-set flag, so any selection change this causes returns early
                // at the top of this method.
                this.SelectedValue = null;
            }
            suspendUIEvents = false;
        }

        protected override void OnKeyDown(KeyEventArgs e) {
            // Marking every key handled without calling the base method stops the ComboBox's own
            // keyboard handling, so keys cannot move the selection and trigger a command.
            e.Handled = true;
        }

        public void InsideClicked() {
            if (this.Command != null)
                this.Command.Execute(null);
        }
        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e) {
            base.OnItemsChanged(e);
            // Recomputed on each item change: two or more items give true, and zero or one give
            // false.
            this.HasMoreThanOneItem = this.Items != null && this.Items.Count > 1;
        }
    }
    public partial class DisignPanelWrapper : UserControl {
        public DisignPanelWrapper() {
            InitializeComponent();
        }
    }
}
