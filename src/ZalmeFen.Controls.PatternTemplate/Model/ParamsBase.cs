/*
 * Declares a refresh event taking an int, an object and EventArgs.
 */
using System;

namespace ZalmeFen.Controls.PatternTemplate
{
    public class ParamsBase
    {
        public event Action<int, object, EventArgs> RefreshEvent;
    }
}
