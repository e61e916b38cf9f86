/*
 * Process-wide entry point for deciding whether a published event matches a subscriber's filter,
 * and for building the message sent to it. Property events pass three gates in order. First come
 * the object type and instance ID, then per-property rules checked against current stored values,
 * then the builder check for the filter's declared message type. CM events match only on the
 * message type string and an optional ID list. Message creation is passed unchanged to
 * PublishSubscribeFactory.
 */
using System;
using System.Linq;
using Welrevio.BO.Util;
using Welrevio.BO.Objects;
using Welrevio.BLLCore;
using Welrevio.BO.Property;
using Welrevio.Utilities;
using Welrevio.BO;
using System.Runtime.CompilerServices;

namespace BLLPublishSubscribe
{
    public class PublishSubscribeManager
    {

        #region Singleton

        private static PublishSubscribeManager _instance = null;

        private PublishSubscribeManager() { }

        /// <summary>
        /// Synchronized on a static method locks on the type, so concurrent first calls create only
        /// one instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static PublishSubscribeManager GetManager()
        {
            if (_instance == null)
            {
                _instance = new PublishSubscribeManager();
            }
            return _instance;
        }

        #endregion

        public bool Check(ServiceFilterBase filter, int? objTypeId, int? objectInstanceID, int? propertyDefinitionID)
        {
            bool result = true;
            
            int? objectTypeID = null;
    
            if (objTypeId.HasValue)
            {
                objectTypeID = objTypeId;
            }
            else if(objectInstanceID.HasValue )
            {
                // When only an instance ID is given, the type is looked up from it so that the
                // type test can still apply.
                ObjectType objectType = BLLManager.GetManager().GetObjectTypeByInstanceID(objectInstanceID.Value);
                objectTypeID = objectType.ObjectTypeID;
            }
//not validate a CM filter
            if ((filter.ObjectTypeID == null || objectTypeID == null || filter.ObjectTypeID == objectTypeID) &&
                   (filter.ObjectInstanceIDs.Count == 0 || objectInstanceID == null || filter.ObjectInstanceIDs.Contains(objectInstanceID.Value)))
            {
                // A null on either side skips that test. A filter with no type or an empty
                // instance list passes, and so does an event with no type or instance ID.
                result = true;
            }
            else
            {
                result = false;
            }


            // Property rules need an instance to read values from, so events without an instance
            // ID skip them.
            if (result && objectInstanceID.HasValue)
            {
                // Tracks entries whose rule is null; they act as a subscription list. When any
                // exist, the event's propertyDefinitionID must equal one of their keys. Example:
                // keys 5 and 7 with null rules pass for property 7 and fail for property 9.
                bool? propertyMatched = null;
                foreach (var item in filter.PropertiesRules)
                {
                    PropertyDefinition propertyDef = BLLManager.GetManager().GetPropertyDefinition(item.Key);

                    PropertyDefinitionRule rule = item.Value;
                    if (rule != null)
                    {
                        PropertyType propertyType = PropertyType.GetPropertyType(propertyDef.TypeID);

                        ObjectPropertyValue value = BLLManager.GetManager().GetObjectInstancePropertyValue(objectInstanceID.Value, propertyDef.ID);

                        // A property with no stored values, or of a type that is neither string
                        // nor numeric, leaves result unchanged and so passes its rule.
                        if (value != null && value.Values.Count > 0)
                        {
                            if (propertyType.IsString())
                            {
                                if (propertyType.IsArray())
                                {
                                    string[] valueTmp = new string[value.Values.Count];

                                    for (int i = 0; i < value.Values.Count; i++)
                                    {
                                        valueTmp[i] = value.Values[i].Value.ToString();
                                    }
                                    result = !propertyType.IsValidValue(valueTmp, rule).IsFailure;
                                }
                                else
                                {
                                    string valueTmp = value.Values[0].Value.ToString();
                                    result = !propertyType.IsValidValue(valueTmp, rule).IsFailure;
                                }
                            }
                            else if (propertyType.IsNumerical())
                            {
                                if (propertyType.IsArray())
                                {
                                    double[] valueTmp = new double[value.Values.Count];

                                    for (int i = 0; i < value.Values.Count; i++)
                                    {
                                        valueTmp[i] = Convert.ToDouble(value.Values[i].Value);
                                    }
                                    result = !propertyType.IsValidValue(valueTmp, rule).IsFailure;
                                }
                                else
                                {
                                    double valueTmp = Convert.ToDouble(value.Values[0].Value);
                                    result = !propertyType.IsValidValue(valueTmp, rule).IsFailure;
                                }
                            }
                        }

                        // Stops at the first failing rule. Null-rule entries after it are not
                        // counted, which has no effect because result is already false.
                        if (!result)
                        {
                            break;
                        }
                    }
                    else
                    {
                        propertyMatched = propertyMatched == true || (propertyDefinitionID.HasValue && item.Key == propertyDefinitionID.Value);
                    }
                }
                if (result && propertyMatched.HasValue)
                {
                    result = propertyMatched.Value;
                }
            }

            if (result)
            {
                // MessageTypeReturn is resolved by name, so it must be a name Type.GetType can
                // resolve.
                Type messageType = Type.GetType (filter.MessageTypeReturn);
                result = PublishSubscribeFactory.Check(messageType, objectTypeID, objectInstanceID);
            
            }
            return result;
        }

        public bool Check(CmServiceFilterBase filter, string CmMsgType, uint? ID)
        {
            // Ordinal string equality; a null filter type matches only a null CmMsgType.
            if (filter.CmMsgType == CmMsgType) 
            {
                if (ID.HasValue && filter.ObjectInstanceIDs.Count > 0)
                {
                    // Under the default unchecked conversion, an ID above int.MaxValue becomes
                    // negative, so 4294967295 is looked up as -1.
                    return filter.ObjectInstanceIDs.Contains((int)ID.Value);
                }
                // A missing ID or an empty ID list accepts every message of the matching type.
                return true;
            }
            return false;
        }
 
        public ServiceMessageBase CreateMessage(Type typeMessage,int? objectTypeID, int? objectInstanceID, int? propertyDefinitionID, EventType eventType, string jsonData = "")
        {
            return  PublishSubscribeFactory.CreateMessage(typeMessage, objectTypeID, objectInstanceID, propertyDefinitionID, eventType, jsonData);
        }


        public ServiceMessageBase CreateMessage(Type typeMessage, string CmMsgType, uint? ID, string timeZoneName, EventType eventType)
        {
            return PublishSubscribeFactory.CreateMessage(typeMessage, CmMsgType, ID, timeZoneName, eventType);
        }
    }
}
