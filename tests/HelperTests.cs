/*
 * Runs the ViewModel helpers on small inputs. Sort orders an ObservableCollection in place through
 * its own change events. TreeSortHelper.SortToList returns a new sequence ordered by Sort.
 * ToListPoint swaps X and Y. StaticString.IsValidateValue accepts numbers and the word Auto.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xunit;
using ZalmeFen.Controls.PatternTemplate.ViewModel;
using ZalmeFen.ManagerService.ViewModel.Tool;
using SemiPoint = SemiconductorVisionAlgorithm.SemiParams.Point;

namespace ZalmeFen.Controls.PatternTemplate.Tests
{
    public class HelperTests
    {
        [Fact]
        public void Sort_orders_an_ObservableCollection_in_place()
        {
            // The duplicate 1 checks that equal items both stay in the collection.
            var items = new ObservableCollection<int> { 3, 1, 2, 1 };
            var changes = 0;
            items.CollectionChanged += (s, e) => changes++;

            items.Sort(Comparer<int>.Default);

            Assert.Equal(new[] { 1, 1, 2, 3 }, items);
            // At least one CollectionChanged event shows the same collection was reordered, not
            // replaced.
            Assert.NotEqual(0, changes);
        }

        [Fact]
        public void SortToList_orders_by_Sort_and_leaves_the_source()
        {
            var source = new ObservableCollection<AlgorithmInfoTreeViewModel>(
                new[] { 5, -2, 3 }.Select(n => new AlgorithmInfoTreeViewModel { Sort = n }));

            var sorted = TreeSortHelper.SortToList(source);

            Assert.Equal(new[] { -2, 3, 5 }, sorted.Select(a => a.Sort));
            // The source keeps its order 5, -2, 3, so SortToList leaves its input untouched.
            Assert.Equal(new[] { 5, -2, 3 }, source.Select(a => a.Sort));
        }

        [Fact]
        public void ToListPoint_maps_X_to_Y_and_Y_to_X()
        {
            // (1, 2) becomes (2, 1) and (3, 4) becomes (4, 3).
            var points = new List<SemiPoint> { new SemiPoint { X = 1, Y = 2 }, new SemiPoint { X = 3, Y = 4 } }.ToListPoint();

            Assert.Equal(new[] { 2.0, 4.0 }, points.Select(p => p.X));
            Assert.Equal(new[] { 1.0, 3.0 }, points.Select(p => p.Y));
        }

        [Theory]
        [InlineData("12", true)]
        [InlineData("-0.5", true)]
        [InlineData("Auto", true)]
        [InlineData("autom", false)]
        [InlineData("", false)]
        public void IsValidateValue_passes_numbers_and_auto(string value, bool valid)
        {
            Assert.Equal(valid, ViewModel.StaticString.IsValidateValue(value));
        }
    }
}
