// Stand-in for Unity Services Core (Unity.Services.Core): the service component interfaces and the registry that hands out the
// components the game registers.
using System;
using System.Collections.Generic;

namespace Unity.Services.Core.Internal
{
    public interface IServiceComponent
    {
    }

    public class CoreRegistry
    {
        public static CoreRegistry Instance { get; } = new CoreRegistry();

        readonly Dictionary<Type, IServiceComponent> components = new Dictionary<Type, IServiceComponent>();

        public void RegisterServiceComponent<T>(T component) where T : IServiceComponent => components[typeof(T)] = component;

        public T GetServiceComponent<T>() where T : IServiceComponent => (T)components[typeof(T)];
    }
}

namespace Unity.Services.Core.Environments.Internal
{
    public interface IEnvironments : Unity.Services.Core.Internal.IServiceComponent
    {
        string Current { get; }
    }
}
