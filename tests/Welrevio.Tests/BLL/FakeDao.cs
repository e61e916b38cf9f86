using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Runtime.Serialization;

namespace Welrevio.Tests.BLL
{
    /// <summary>
    /// Answers the calls a business manager makes on its data-access interface (no SQL Server here):
    /// a handler per method name, otherwise an empty collection, default value or null. It stands in for a
    /// service client the same way.
    /// </summary>
    internal class FakeDao<T> : RealProxy, IRemotingTypeInfo where T : class
    {
        private readonly Dictionary<string, Func<object[], object>> _handlers = new Dictionary<string, Func<object[], object>>();

        public FakeDao() : base(typeof(T)) { }

        public FakeDao<T> On(string methodName, Func<object[], object> handler)
        {
            _handlers[methodName] = handler;
            return this;
        }

        public T Instance { get { return (T)GetTransparentProxy(); } }

        // A service client stands in as its channel too (ServiceConnection casts it to IClientChannel),
        // whose members get the same empty answers.
        public string TypeName { get; set; }

        public bool CanCastTo(Type fromType, object o)
        {
            return fromType.IsAssignableFrom(typeof(T)) || fromType.IsAssignableFrom(typeof(System.ServiceModel.IClientChannel));
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            var method = (MethodInfo)call.MethodBase;
            Func<object[], object> handler;
            object result = _handlers.TryGetValue(method.Name, out handler) ? handler(call.Args) : Empty(method.ReturnType);
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }

        private static object Empty(Type type)
        {
            if (type == typeof(void))
                return null;
            if (type == typeof(IDisposable))
                return new Context();
            if (type.IsArray)
                return Array.CreateInstance(type.GetElementType(), 0);
            if (type.IsGenericType && typeof(IEnumerable).IsAssignableFrom(type))
                return Activator.CreateInstance(typeof(List<>).MakeGenericType(type.GetGenericArguments()[0]));
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }

        private class Context : IDisposable
        {
            public void Dispose() { }
        }
    }

    internal static class Managers
    {
        /// <summary>
        /// The process-wide manager singleton, built without its constructor (which opens the database)
        /// and handed the fake data access in place of the one the constructor would create.
        /// </summary>
        public static TManager InstallSingleton<TManager>(object dao, string daoMember, string instanceField = "_instance")
        {
            var manager = (TManager)FormatterServices.GetUninitializedObject(typeof(TManager));
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (var field in typeof(TManager).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                // instance field initializers the constructor would have run
                if (field.FieldType == typeof(Guid) && field.Name == "CoreServiceUserGuid")
                    field.SetValue(manager, new Guid("3C0CCFE9-844D-4D8C-81CE-CB22FAFDAFDD"));
            }
            var daoField = typeof(TManager).GetField(daoMember, all);
            if (daoField != null)
                daoField.SetValue(manager, dao);
            else
                typeof(TManager).GetProperty(daoMember, all).SetValue(manager, dao, null);
            typeof(TManager).GetField(instanceField, all).SetValue(null, manager);
            return manager;
        }
    }
}
