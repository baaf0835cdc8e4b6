using UnityEngine;

namespace DevOne.Patterns
{
    /// <summary>
    /// Sets the script's execution order; lower orders wake and update first.
    /// </summary>
    public class ScriptOrderAttribute : DefaultExecutionOrder
    {
        public ScriptOrderAttribute(int order) : base(order)
        {
        }
    }
}
