/*
 * Pyramid levels 0 through 8 map to the same integers, and Auto is 9, one past the last level.
 */
namespace ZalmeFen.Controls.PatternTemplate.Model
{
    public enum PyramidLevels
    {
        PyramidLevel_0 = 0,
        PyramidLevel_1 = 1,
        PyramidLevel_2 = 2,
        PyramidLevel_3 = 3,
        PyramidLevel_4 = 4,
        PyramidLevel_5 = 5,
        PyramidLevel_6 = 6,
        PyramidLevel_7 = 7,
        PyramidLevel_8 = 8,
        PyramidLevel_Auto = 9,
    }
}
