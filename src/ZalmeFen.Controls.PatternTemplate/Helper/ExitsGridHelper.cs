/*
 * Looks up a Grid row or column definition by index and returns null when the index is at or past
 * the count; a negative index still goes to the indexer, which throws.
 */
using System.Windows.Controls;

namespace ZalmeFen.Controls.PatternTemplate {
    // 可检测是否已经包含网格行或列索引的网格
    public class ExitsGridHelper {
        public static RowDefinition ExitsRow(Grid grid, int rowIndex) {
            if (rowIndex >= grid.RowDefinitions.Count) return null;
            return grid.RowDefinitions[rowIndex];
        }

        public static ColumnDefinition ExitsColumn(Grid grid, int colIndex) {
            if (colIndex >= grid.ColumnDefinitions.Count) return null;
            return grid.ColumnDefinitions[colIndex];
        }
    }
}
