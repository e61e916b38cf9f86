/*
 * Picks the message builder for a message type at runtime and calls it by reflection. Each entry
 * point closes IMessageFilterBuilder<> over the requested type and takes the first type in the
 * interface's own assembly that implements it. It then creates that type with its parameterless
 * constructor and invokes one method by name. When no builder exists or the builder returns null,
 * the CreateMessage methods fall back to a plain ServiceMessageBase, and Check falls back to true.
 * Every call makes a new instance and a fresh assembly scan.
 */
using System;
using System.Linq;
using Welrevio.BO.Util;
using System.Reflection;
using Welrevio.BO;

namespace BLLPublishSubscribe
{
    public class PublishSubscribeFactory
    {

        public static ServiceMessageBase CreateMessage(Type typeMessage, int? objectTypeID, int? objectInstanceID, int? propertyDefinitionID, EventType eventType, string jsonData = "")
        {
            ServiceMessageBase message = null;

            Type type = typeof(IMessageFilterBuilder<>);
            Type builderType = type.MakeGenericType(new Type[] { typeMessage });

            // Only the assembly that defines the interface is searched. If two types implement the
            // same closed interface, whichever GetTypes lists first is used.
            Type cmType = (Assembly.GetAssembly(builderType).GetTypes().Where(
                  (inType) => builderType.IsAssignableFrom(inType)
                )).FirstOrDefault();

            if (cmType != null)
            {
                // The builder type needs a public parameterless constructor, otherwise Activator
                // throws.
                object obj = Activator.CreateInstance(cmType);
                MethodInfo _method = cmType.GetMethod("GetMessage");
                // Arguments are positional and must follow GetMessage's parameter order. jsonData
                // is passed explicitly because MethodInfo.Invoke does not apply optional-parameter
                // defaults.
                object[] objsParams = { objectTypeID, objectInstanceID, propertyDefinitionID, eventType, jsonData };
                // An exception thrown inside the builder reaches the caller wrapped in a
                // TargetInvocationException.
                message = (ServiceMessageBase)_method.Invoke(obj, objsParams);
            }
            if (message == null)
            {
                // The fallback keeps type, instance, event and jsonData but drops the property ID.
                message = new ServiceMessageBase(objectTypeID, objectInstanceID, eventType, jsonData);
            }
            return message;
        }


        public static ServiceMessageBase CreateMessage(Type typeMessage, string CmMsgType, uint? ID, string timeZoneName, EventType eventType)
        {
            ServiceMessageBase message = null;

            Type type = typeof(IMessageFilterBuilder<>);
            Type builderType = type.MakeGenericType(new Type[] { typeMessage });

            Type cmType = (Assembly.GetAssembly(builderType).GetTypes().Where(
                  (inType) => builderType.IsAssignableFrom(inType)
                )).FirstOrDefault();

            if (cmType != null)
            {
                object obj = Activator.CreateInstance(cmType);
                MethodInfo _method = cmType.GetMethod("GetCMMessage");
                object[] objsParams = { CmMsgType, ID, timeZoneName, eventType };
                message = (ServiceMessageBase)_method.Invoke(obj, objsParams);
            }
            if (message == null)
            {
                // This fallback carries only the event type, because the CM arguments have no
                // counterpart in ServiceMessageBase.
                message = new ServiceMessageBase(eventType);
            }
            return message;
        }

        public static bool Check(Type typeMessage, int? objectTypeID, int? objectInstanceID)
        {
            bool result = true;

            Type type = typeof(IMessageFilterBuilder<>);
            Type builderType = type.MakeGenericType(new Type[] { typeMessage });

            Type cmType = (Assembly.GetAssembly(builderType).GetTypes().Where(
                  (inType) => builderType.IsAssignableFrom(inType)
                )).FirstOrDefault();

            if (cmType != null)
            {
                object obj = Activator.CreateInstance(cmType);
                MethodInfo method = cmType.GetMethod("Check");
                object[] objsParams = { objectTypeID, objectInstanceID };
                // CMMessageBuilder and PropertyMessageBuilder both return true here.
                result = (bool)method.Invoke(obj, objsParams);

            }            
            return result;
        }
    }
}
