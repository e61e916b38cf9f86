using System;
using System.Linq;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using BLLPublishSubscribe;
using Welrevio.BO;
using Welrevio.BO.Interfaces;
using Welrevio.BO.Util;
using NLog;


namespace PublishSubscribeService
{
    internal static class SubscriptionUtil
    {
        private static Logger _log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Diccionario que almacena los observadores (clientes) a los que se les enviarán las notificaciones y los filtros de 2das.
        /// </summary>
        private static ConcurrentDictionary<ServiceFilterBase, List<IPubSubContract>> _observers = new ConcurrentDictionary<ServiceFilterBase, List<IPubSubContract>>();


        /// <summary>
        /// Diccionario temporal para almacenar observadores en tiempo de ejecución.
        /// </summary>
        private static ConcurrentDictionary<ServiceMessageBase, List<IPubSubContract>> _tempObservers = null;

        #region Subscribe/UnSubscribe

        /// <summary>
        /// Retorna los Suscriptores de servicios de DB por entidad/id/evento.
        /// </summary>
        /// <param name="objectTypeID"></param>
        /// <param name="objectInstanceID"></param>
        /// <param name="propertyDefinitionID"></param>
        /// <param name="eventType"></param>
        /// <returns></returns>
        public static ConcurrentDictionary<ServiceMessageBase, List<IPubSubContract>> GetObservers(int? objectTypeID, int? objectInstanceID, int? propertyDefinitionID, EventType eventType, string jsonData = "")
        {
            lock (typeof(SubscriptionUtil))
            {

                _tempObservers = null;
                foreach (KeyValuePair<ServiceFilterBase, List<IPubSubContract>> item in _observers)
                {
                    if (PublishSubscribeManager.GetManager().Check(item.Key, objectTypeID, objectInstanceID, propertyDefinitionID))
                    {
                        Type sMFType = GetMessageType(item.Key.MessageTypeReturn);
                        if (sMFType == null)
                            continue;
                        ServiceMessageBase sfMessage = PublishSubscribeManager.GetManager().CreateMessage(sMFType, objectTypeID, objectInstanceID, propertyDefinitionID, eventType, jsonData);
                        sfMessage.CustomParameters.Clear();
                        sfMessage.CustomParameters.AddRange(item.Key.CustomParameters);

                        if (_tempObservers == null)
                            _tempObservers = new ConcurrentDictionary<ServiceMessageBase, List<IPubSubContract>>();
                        _tempObservers.TryAdd(sfMessage, item.Value);
                    }
                }
                return _tempObservers;
            }

        }

        /// <summary>
        /// Retorna los Suscriptores de mensajes de CM.
        /// </summary>
        /// <param name="CmMsgType"></param>
        /// <param name="ID"></param>
        /// <returns></returns>
        public static ConcurrentDictionary<ServiceMessageBase, List<IPubSubContract>> GetCMObservers(string CmMsgType, uint? ID, string timeZoneName, EventType eventType)
        {
            lock (typeof(SubscriptionUtil))
            {

                _tempObservers = null;
                foreach (KeyValuePair<ServiceFilterBase, List<IPubSubContract>> item in _observers)
                {
                    if (item.Key.GetType().Equals(typeof(CmServiceFilterBase)) && PublishSubscribeManager.GetManager().Check((CmServiceFilterBase)item.Key, CmMsgType, ID))
                    {
                        Type sMFType = GetMessageType(item.Key.MessageTypeReturn);
                        if (sMFType == null)
                            continue;
                        ServiceMessageBase sfMessage = PublishSubscribeManager.GetManager().CreateMessage(sMFType, CmMsgType, ID, timeZoneName, eventType);
                        sfMessage.CustomParameters.Clear();
                        sfMessage.CustomParameters.AddRange(item.Key.CustomParameters);

                        if (_tempObservers == null)
                            _tempObservers = new ConcurrentDictionary<ServiceMessageBase, List<IPubSubContract>>();
                        _tempObservers.TryAdd(sfMessage, item.Value);
                    }
                }
                return _tempObservers;
            }
        }

        /// <summary>
        /// Subscribe an IObserver. Variante generica.
        /// </summary>
        /// <typeparam name="TFilterBase">ServiceFilterBase como tipo base para los suscriptores a mensajes DB y CMmessageFilterBase para suscriptores de mensajes del CM(VB).</typeparam>
        /// <param name="observer">Suscriptor.</param>
        /// <param name="filter">Filtro.</param>
        public static void Subscribe<TFilterBase>(this IPubSubContract observer, TFilterBase filter) where TFilterBase : ServiceFilterBase
        {
            lock (typeof(SubscriptionUtil))
            {

                if (!FilterContains(filter))
                {

                    List<IPubSubContract> observers = new List<IPubSubContract>();
                    {
                        observers.Add(observer);
                        _observers.TryAdd(filter, observers);
                    }

                }
                else
                {

                    foreach (KeyValuePair<ServiceFilterBase, List<IPubSubContract>> item in _observers)
                    {
                        if (item.Key.Equals(filter) && !item.Value.ObserverContains(observer))
                        {
                            item.Value.Add(observer);

                        }
                    }
                }
            }
        }

        /// <summary>
        /// UnSubscribe an IObserver. usado por los clientes.
        /// </summary>
        /// <typeparam name="TFilterBase">ServiceFilterBase como tipo base para los suscriptores a mensajes DB y CMmessageFilterBase para suscriptores de mensajes del CM(VB).</typeparam>
        /// <param name="observer">Suscriptor.</param>
        /// <param name="filter">FIltro.</param>
        public static void UnSubscribe<TFilterBase>(this IPubSubContract observer, TFilterBase filter) where TFilterBase : ServiceFilterBase
        {

            lock (typeof(SubscriptionUtil))
            {


                foreach (KeyValuePair<ServiceFilterBase, List<IPubSubContract>> item in _observers)
                {
                    if (filter.Equals(item.Key))
                    {
                        item.Value.Remove(observer);
                        if (item.Value.Count == 0)
                        {
                            List<IPubSubContract> tempItem;
                            _observers.TryRemove(item.Key, out tempItem);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Desuscribir una instancia de callback. usado por el las conecciones con problemas del publisher. 
        /// </summary>
        /// <param name="observer">Callback a desuscribir.</param>
        public static void UnSubscribe(this IPubSubContract observer)
        {
            lock (typeof(SubscriptionUtil))
            {

                foreach (KeyValuePair<ServiceFilterBase, List<IPubSubContract>> item in _observers)
                {
                    if (item.Value.ObserverContains(observer))
                    {
                        item.Value.Remove(observer);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Resuelve el tipo de mensaje de retorno de un filtro; solo admite tipos derivados de ServiceMessageBase.
        /// </summary>
        /// <param name="typeName">Nombre del tipo.</param>
        /// <returns>El tipo, o null si no es un tipo de mensaje.</returns>
        private static Type GetMessageType(string typeName)
        {
            Type type = Type.GetType(typeName);
            if (type == null || !typeof(ServiceMessageBase).IsAssignableFrom(type))
            {
                _log.Warn("Tipo de mensaje no válido: " + typeName);
                return null;
            }
            return type;
        }

        /// <summary>
        /// Chequea si dada una instancia de un filtro, existe en los filtros cargados actualmente para desuscribir.
        /// </summary>
        /// <param name="filter">Filtro a verificar.</param>
        /// <returns>True si existe, false sino.</returns>
        private static bool FilterContains(ServiceFilterBase filter)
        {
            bool ret = false;
            foreach (KeyValuePair<ServiceFilterBase, List<IPubSubContract>> item in _observers)
            {
                if (filter.GetType() == item.Key.GetType())
                {
                    #region Equals

                    var type = filter.GetType();
                    var method = type.GetMethods().FirstOrDefault(m => m.Name == "Equals" && m.IsFinal);
                    var parameters = new object[] { item.Key };
                    ret = (bool)method.Invoke(filter, parameters);
                    if (ret)
                        break;
                    #endregion
                }
            }
            return ret;
        }

        /// <summary>
        /// Chequea si dado la Lista de suscriptores existe el suscriptor.
        /// </summary>
        /// <param name="observers">Lista de suscriptores.</param>
        /// <param name="observer">Suscriptor a buscar.</param>
        /// <returns>True si existe</returns>
        private static bool ObserverContains(this List<IPubSubContract> observers, IPubSubContract observer)
        {
            bool ret = false;
            foreach (IPubSubContract item in observers)
            {
                ret = item.GetHashCode() == observer.GetHashCode();
                if (ret)
                    break;
            }
            return ret;
        }
    }
}
