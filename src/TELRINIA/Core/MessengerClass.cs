using System;

namespace TELRINIA.Core
{
    /// <summary>
    /// Messages from an extension to the ARM360 host.
    /// </summary>
    public static class MessengerClass
    {
        /// <summary>
        /// Raised with the name of the area tool an extension starts: the host resets its other extensions' tools.
        /// </summary>
        public static event Action<string> ARM360AreaToolsReset;

        public static void ResetARM360AreaTools(string toolName)
        {
            Action<string> handler = ARM360AreaToolsReset;
            if (handler != null) handler(toolName);
        }
    }
}
