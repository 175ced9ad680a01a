/*
 * Holds one string, publicly readable but settable only within this assembly.
 */
using Unity.Services.Core.Internal;

namespace Unity.Services.Core.Environments.Internal
{
    internal class Environments : IEnvironments, IServiceComponent
    {
        /// <summary>
        /// Stays null until assigned.
        /// </summary>
        public string Current { get; internal set; }
    }
}
