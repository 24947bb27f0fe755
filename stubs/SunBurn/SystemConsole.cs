// Stand-in for the SunBurn engine's SystemConsole (SynapseGaming.LightingSystem.Core):
// keeps the messages added to it, shows nothing.
using System.Collections.Generic;

namespace SynapseGaming.LightingSystem.Core
{
    public static class SystemConsole
    {
        public static List<string> Messages = new List<string>();

        public static void AddMessage(string message, int seconds)
        {
            Messages.Add(message);
        }
    }
}
