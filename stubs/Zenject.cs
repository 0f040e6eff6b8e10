// A small replacement of the Zenject package: field injection of bound instances by type and Id,
// mono installers and a scene context.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Zenject
{
    /// <summary>
    /// Only fields take the attribute here, while Zenject's [Inject] also marks constructors,
    /// methods and properties.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class InjectAttribute : Attribute
    {
        public object Id { get; set; }
    }

    public class ConcreteIdBinder
    {
        internal readonly Type type;
        internal readonly object instance;
        internal object id;

        internal ConcreteIdBinder(Type type, object instance) { this.type = type; this.instance = instance; }

        public ConcreteIdBinder WithId(object identifier)
        {
            id = identifier;
            return this;
        }
    }

    public class DiContainer
    {
        internal readonly List<ConcreteIdBinder> bindings = new List<ConcreteIdBinder>();

        public ConcreteIdBinder BindInstance<T>(T instance)
        {
            var binding = new ConcreteIdBinder(typeof(T), instance);
            bindings.Add(binding);
            return binding;
        }

        // Sets every [Inject] field of the object and its bases; throws when one is not bound.
        public void Inject(object injectable)
        {
            for (var t = injectable.GetType(); t != null; t = t.BaseType)
                foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var inject = field.GetCustomAttribute<InjectAttribute>();
                    if (inject == null) continue;
                    var binding = bindings.Find(b => b.type == field.FieldType && Equals(b.id, inject.Id));
                    if (binding == null)
                        throw new InvalidOperationException("Unable to resolve " + field.FieldType + " with ID " + inject.Id + " for " + t);
                    field.SetValue(injectable, binding.instance);
                }
        }
    }

    public abstract class MonoInstaller : MonoBehaviour
    {
        public DiContainer Container { get; internal set; }

        public abstract void InstallBindings();
    }

    // The first object of a scene: its Awake comes before the others'.
    public class SceneContext : MonoBehaviour
    {
        public List<MonoInstaller> installers = new List<MonoInstaller>();
        DiContainer container;

        void Awake()
        {
            container = new DiContainer();
            foreach (var installer in installers)
            {
                installer.Container = container;
                installer.InstallBindings();
            }
            foreach (var mb in FindObjectsOfType<MonoBehaviour>(true)) container.Inject(mb);
        }

        void OnDestroy()
        {
            foreach (var binding in container.bindings)
                (binding.instance as IDisposable)?.Dispose();
        }
    }
}
