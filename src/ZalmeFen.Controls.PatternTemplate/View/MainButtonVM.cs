/*
 * A button view model that also holds its sub-buttons and a default index, which start as an empty
 * list and zero.
 */
namespace ZalmeFen.Controls.PatternTemplate.View {
    using System.Collections.ObjectModel;
    public class MainButtonVM : ButtonVM {
        public Collection<ButtonVM> SubButtonItems { get; private set; }
        public int DefaultIndex { get; set; }
        public MainButtonVM() {
            this.DefaultIndex = 0;
            this.SubButtonItems = new Collection<ButtonVM>();
        }
    }
}
