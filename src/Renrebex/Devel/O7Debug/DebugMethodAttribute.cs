using System;

namespace Renrebex.Devel.O7Debug {
    /// <summary>
    /// A debug action: the debug menu of a development build lists the method by its label.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class DebugMethodAttribute : Attribute {
        public DebugMethodAttribute(string label) {
            Label = label;
        }

        public string Label { get; private set; }
    }
}
