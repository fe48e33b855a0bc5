// Stand-in for StrangeIoC's Injector: builds instances (widest constructor) and fills their [Inject] members.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace strange.extensions.injector.impl
{
    public class Injector
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private readonly InjectionBinder binder;

        internal Injector(InjectionBinder binder)
        {
            this.binder = binder;
        }

        public object Inject(object target) => Inject(target, null);

        /// <summary>Fills every [Inject] field and property, inherited private ones too (<paramref name="values"/> come before the bindings), then calls the public [PostConstruct] methods.</summary>
        internal object Inject(object target, IDictionary<Type, object> values)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                foreach (MemberInfo member in type.GetMembers(Members))
                {
                    if (!member.IsDefined(typeof(InjectAttribute), false))
                        continue;
                    if (member is FieldInfo field)
                        field.SetValue(target, Resolve(field.FieldType, values));
                    else if (member is PropertyInfo property)
                        property.SetValue(target, Resolve(property.PropertyType, values));
                }
            }
            foreach (MethodInfo method in target.GetType().GetMethods().Where(m => m.IsDefined(typeof(PostConstructAttribute), true)))
                method.Invoke(target, null);
            return target;
        }

        internal object Construct(Type type)
        {
            // Picks the constructor with the most parameters, unlike StrangeIoC, which uses the
            // one with the fewest unless a constructor is marked [Construct].
            ConstructorInfo constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            return constructor.Invoke(constructor.GetParameters().Select(p => binder.GetInstance(p.ParameterType)).ToArray());
        }

        private object Resolve(Type type, IDictionary<Type, object> values)
        {
            return values != null && values.TryGetValue(type, out object value) ? value : binder.GetInstance(type);
        }
    }
}
