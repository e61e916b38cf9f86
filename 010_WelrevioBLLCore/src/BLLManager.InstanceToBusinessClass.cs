/*
 * Copies data from a stored object instance into the writable properties of a business-class
 * object, driven by the mapping attributes placed on those properties. The instance's stored
 * property values are fetched once up front and reused. Each attribute type picks a different
 * source: a same-named property on the entity, child entities reached through a reference, the
 * cached property values, or a per-application type setting. Names are localized through
 * GetLocalEntityName, which falls back to the entity's own name. The object-instance reference
 * branch also writes into the shared BLLCacheManager fullReference dictionary, flagging whether
 * each reference ID was loaded as whole objects. The DAO context is passed to most lookups and is
 * not disposed here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Reflection;
using NLog;
using Welrevio.BO;
using System.Transactions;
namespace Welrevio.BLLCore
{
    public sealed partial class BLLManager
    {
        /// <summary>
        /// Generic method to cast generic entity business class from generic object instance business class.
        /// </summary>
        public void CastObjectInstanceToBusinessClass<T>(IDisposable daoContext, EntityBase objectInstanceBase, ref T businessClassInstance, int? applicationID = null, int languageID = -1)
        {
            // retrieve property values (cache to variable for better performance)
            BO.Objects.ObjectPropertyValue[] arrayObjectPropertiesValues = ObjectDAO.GetObjectPropertiesValues(daoContext, objectInstanceBase.ID);

            //Zjistí všechny properties, do kterých lze zapisovat
            foreach (PropertyInfo propertyInfo in businessClassInstance.GetType().GetProperties().Where(x => x.CanWrite))
            {
                //Zjišťujeme, jestli má property nejaké FieldMappingAttribute atributy
                object[] attributes = propertyInfo.GetCustomAttributes(true);
                // Every attribute on a property is processed in turn. A property carrying several
                // recognised mapping attributes is written once per attribute, so later ones can
                // overwrite or append to what earlier ones set; unrecognised attributes are
                // ignored.
                foreach (Attribute attribute in attributes)
                {
                    #region Field Mapping Attribute
                    // The value is read from the property of the same name on the runtime type of
                    // objectInstanceBase, not on EntityBase; if that type has no such property the
                    // target keeps its current value.
                    if (attribute is BO.FieldMappingAttribute)
                    {
                        if (objectInstanceBase.GetType().GetProperty(propertyInfo.Name) != null)
                        {
                            // Reflection assigns the value as is, so the source and target
                            // property types must be compatible or SetValue throws.
                            propertyInfo.SetValue(businessClassInstance, objectInstanceBase.GetType().GetProperty(propertyInfo.Name).GetValue(objectInstanceBase, null), null);
                        }
                    }
                    #endregion


                    #region System ObjectType Mapping Attribute
                    else if (attribute is BO.SystemObjectTypeMappingAttribute)
                    {
                        // EnumValue picks what kind of entity the reference leads to: a property
                        // definition, an object type, or otherwise object instances. ReferenceID
                        // picks which reference to follow.
                        BO.SystemObjectTypeMappingAttribute a = (BO.SystemObjectTypeMappingAttribute)attribute;
                        if (a.EnumValue == (int)BO.SystemTypes.CommonSystemTypesID.PropertyDefinition)
                        {
                            //retrieve property definition reference
                            var entityIds = ObjectDAO.GetChildEntityIDsByParentAndReferenceType(daoContext, objectInstanceBase.ID, a.ReferenceID);
                            // A null or empty result leaves the property untouched.
                            if (entityIds != null && entityIds.Count > 0)
                            {
                                // Only the first child ID is resolved to a definition, which feeds
                                // the int and string cases; the list case below uses every ID.
                                BO.Property.PropertyDefinition propertyDefinition = ObjectDAO.GetPropertyDefinition(daoContext, entityIds[0]);

                                // Both int and int? receive the definition's ID.
                                if (propertyInfo.PropertyType == typeof(int) || propertyInfo.PropertyType == typeof(int?))
                                {
                                    propertyInfo.SetValue(businessClassInstance, propertyDefinition.ID, null);
                                }
                                else if (propertyInfo.PropertyType == typeof(string))
                                {
                                    // The string case gets the definition's name localized under
                                    // the PropertyDefinition system type.
                                    propertyInfo.SetValue(businessClassInstance, GetLocalEntityName(daoContext, BO.SystemTypes.CommonSystemTypesID.PropertyDefinition, propertyDefinition, languageID), null);
                                }
                                else if (propertyInfo.PropertyType == typeof(List<int>))
                                {
                                    // The list must already exist on the business object; if it is
                                    // null nothing is added. Items are appended after whatever the
                                    // list already holds, so a property with two such attributes
                                    // ends up with both sets of IDs.
                                    object value = propertyInfo.GetValue(businessClassInstance, null);
                                    if (value != null)
                                    {
                                        // Add is looked up by reflection on List<int> and invoked
                                        // once per child ID, in the order the DAO returned them.
                                        MethodInfo method = propertyInfo.PropertyType.GetMethod("Add");
                                        foreach (var enityID in entityIds)
                                        {
                                            method.Invoke(value, new object[] { enityID });
                                        }
                                    }
                                }
                            }
                        }
                        else if (a.EnumValue == (int)BO.SystemTypes.CommonSystemTypesID.ObjectType)
                        {
                            //retrieve object type reference
                            var entityIds = ObjectDAO.GetChildEntityIDsByParentAndReferenceType(daoContext, objectInstanceBase.ID, a.ReferenceID);
                            if (entityIds != null && entityIds.Count > 0)
                            {
                                // Same pattern as the property-definition branch, but the object
                                // type is fetched without passing daoContext.
                                BO.Objects.ObjectType objectType = ObjectDAO.GetObjectType(entityIds[0]);

                                if (propertyInfo.PropertyType == typeof(int) || propertyInfo.PropertyType == typeof(int?))
                                {
                                    propertyInfo.SetValue(businessClassInstance, objectType.ID, null);
                                }
                                else if (propertyInfo.PropertyType == typeof(string))
                                {
                                    // The object type's name is localized under the ObjectType
                                    // system type, falling back to its own Name.
                                    propertyInfo.SetValue(businessClassInstance, GetLocalEntityName(daoContext, BO.SystemTypes.CommonSystemTypesID.ObjectType, objectType, languageID), null);
                                }
                                else if (propertyInfo.PropertyType == typeof(List<int>))
                                {
                                    // As above, a null list is skipped and IDs are appended rather
                                    // than replacing existing items.
                                    object value = propertyInfo.GetValue(businessClassInstance, null);
                                    if (value != null)
                                    {
                                        MethodInfo method = propertyInfo.PropertyType.GetMethod("Add");
                                        foreach (var enityID in entityIds)
                                        {
                                            method.Invoke(value, new object[] { enityID });
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            //Získá všechny ObjectInstance pro daný objekt dle reference
                            BO.Objects.ObjectInstanceBase[] arrayObjectInstances = null;
                            // With InvertedRelation set, this fetches instances that refer to this
                            // instance through the reference. Otherwise it fetches children of
                            // this instance, with applicationID passed on to the DAO.
                            if (a.InvertedRelation)
                                arrayObjectInstances = ObjectDAO.GetObjectInstancesByReference(daoContext, objectInstanceBase.ID, a.ReferenceID);
                            else
                                arrayObjectInstances = ObjectDAO.GetObjectInstancesByParent(daoContext, objectInstanceBase.ID, applicationID, a.ReferenceID);


                            // When no instances are found, nothing is written and fullReference is
                            // not touched.
                            if (arrayObjectInstances != null && arrayObjectInstances.Length > 0)
                            {
                                if (propertyInfo.PropertyType == typeof(int) || propertyInfo.PropertyType == typeof(int?))
                                {
                                    // A scalar int takes the first instance's ID. The reference is
                                    // recorded as not fully loaded (false) only if it is absent,
                                    // so an existing true flag is never downgraded.
                                    propertyInfo.SetValue(businessClassInstance, ((EntityBase)arrayObjectInstances[0]).ID, null);
                                    if (BLLCacheManager.Instance.fullReference.ContainsKey((BO.SystemTypes.SystemObjectTypeReferenceID)a.ReferenceID) == false)
                                    {
                                        BLLCacheManager.Instance.fullReference.Add((BO.SystemTypes.SystemObjectTypeReferenceID)a.ReferenceID, false);
                                    }
                                }
                                else if (propertyInfo.PropertyType == typeof(string))
                                {
                                    // A string takes the localized name of the first instance;
                                    // fullReference is handled as in the int case.
                                    propertyInfo.SetValue(businessClassInstance, GetLocalEntityName(daoContext, BO.SystemTypes.CommonSystemTypesID.ObjectInstance, arrayObjectInstances[0], languageID), null);
                                    if (BLLCacheManager.Instance.fullReference.ContainsKey((BO.SystemTypes.SystemObjectTypeReferenceID)a.ReferenceID) == false)
                                    {
                                        BLLCacheManager.Instance.fullReference.Add((BO.SystemTypes.SystemObjectTypeReferenceID)a.ReferenceID, false);
                                    }
                                }
                                else if (propertyInfo.PropertyType.IsArray)
                                {
                                    //If type is array, then nothing to do
                                    continue;
                                }
                                else if (propertyInfo.PropertyType.IsClass)
                                {
                                    // Any class with exactly one public property named Count is
                                    // treated as a collection; other classes receive a single
                                    // loaded object. Strings never get here because they were
                                    // matched above.
                                    if (propertyInfo.PropertyType.GetProperties().Count(e => e.Name == "Count") == 1)
                                    {
                                        object value = propertyInfo.GetValue(businessClassInstance, null);
                                        // A null collection is left null, but the reference is
                                        // still flagged as fully loaded below.
                                        if (value != null)
                                        {
                                            // The element type is taken from the indexer property
                                            // named Item. It decides whether each element is a
                                            // loaded object, a reference record or a plain ID; any
                                            // other element type adds nothing.
                                            if (typeof(BO.Objects.ObjectInstanceBase).IsAssignableFrom(propertyInfo.PropertyType.GetProperty("Item").PropertyType))
                                            {
                                                MethodInfo method = propertyInfo.PropertyType.GetMethod("Add");
                                                foreach (var objectInstanceBase1 in arrayObjectInstances)
                                                {
                                                    // Each element is reloaded by ID through
                                                    // GetObjectInstanceBase with languageID, rather than
                                                    // using the instance returned by the lookup.
                                                    method.Invoke(value, new object[] { GetObjectInstanceBase(daoContext, objectInstanceBase1.ID, languageID) });
                                                }
                                            }
                                            else if (typeof(BO.Objects.ObjectInstanceReference).IsAssignableFrom(propertyInfo.PropertyType.GetProperty("Item").PropertyType))
                                            {
                                                MethodInfo method = propertyInfo.PropertyType.GetMethod("Add");
                                                foreach (var objectInstanceBase1 in arrayObjectInstances)
                                                {
                                                    // This cast requires the DAO to have returned
                                                    // ObjectInstance objects; another ObjectInstanceBase
                                                    // subtype would throw InvalidCastException.
                                                    BO.Objects.ObjectInstance objectInstance = (BO.Objects.ObjectInstance)objectInstanceBase1;
                                                    // The record links the instance being converted
                                                    // (parent) to the found instance, with its localized
                                                    // name and the reference ID used for the lookup.
                                                    BO.Objects.ObjectInstanceReference objectInstanceReference = new BO.Objects.ObjectInstanceReference()
                                                    {
                                                        ParentObjectInstanceID = objectInstanceBase.ID,
                                                        ReferenceObjectInstanceID = objectInstance.ID,
                                                        ReferenceObjectInstanceName = GetLocalEntityName(daoContext, BO.SystemTypes.CommonSystemTypesID.ObjectInstance, objectInstance, languageID),
                                                        ObjectTypeReferenceID = (int)a.ReferenceID
                                                    };
                                                    method.Invoke(value, new object[] { objectInstanceReference });
                                                }
                                            }
                                            else if (typeof(int).IsAssignableFrom(propertyInfo.PropertyType.GetProperty("Item").PropertyType))
                                            {
                                                // Collections of int receive the IDs of all found
                                                // instances.
                                                MethodInfo method = propertyInfo.PropertyType.GetMethod("Add");
                                                foreach (var objectInstanceBase1 in arrayObjectInstances)
                                                {
                                                    method.Invoke(value, new object[] { objectInstanceBase1.ID });
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A non-collection class receives the first found
                                        // instance, fully reloaded with languageID.
                                        propertyInfo.SetValue(businessClassInstance, GetObjectInstanceBase(daoContext, arrayObjectInstances[0].ID, languageID), null);
                                    }
                                    // Every class-typed target flags the reference as fully
                                    // loaded, overwriting a false set earlier by an int or string
                                    // property. Example: if an int property and then a list
                                    // property both use reference ID 5, entry 5 ends as true. In
                                    // the reverse order it also ends true, since the int branch
                                    // only adds when the entry is absent.
                                    if (BLLCacheManager.Instance.fullReference.ContainsKey((BO.SystemTypes.SystemObjectTypeReferenceID)a.ReferenceID) == false)
                                    {
                                        BLLCacheManager.Instance.fullReference.Add((BO.SystemTypes.SystemObjectTypeReferenceID)a.ReferenceID, true);
                                    }
                                    else
                                    {
                                        BLLCacheManager.Instance.fullReference[(BO.SystemTypes.SystemObjectTypeReferenceID)a.ReferenceID] = true;
                                    }
                                }
                                else
                                {
                                    // Any other property type, such as bool or an enum, is left
                                    // unchanged; only a console message is printed and the
                                    // reference is not flagged.
                                    Console.WriteLine("Unexpected property type for property = {0}; type = {1}; base = {2}; IsArray = {3}", propertyInfo.Name, propertyInfo.PropertyType.FullName, propertyInfo.PropertyType.BaseType.FullName, propertyInfo.PropertyType.IsArray);
                                }
                            }
                        }
                    }
                    #endregion


                    #region System Property Mapping Attribute
                    else if (attribute is BO.SystemPropertyMappingAttribute)
                    {
                        // The attribute's Id is matched against PropertyDefinitionID in the values
                        // fetched at the start, so no extra DAO call is made per property.
                        BO.SystemPropertyMappingAttribute systemPropertyMappingAttribute = (BO.SystemPropertyMappingAttribute)attribute;

                        // retrieve object instance property value (from the cached array of values)
                        BO.Objects.ObjectPropertyValue objectPropertyValue = null;
                        // When several values share the definition ID, only the first is used;
                        // with no match the property keeps its current value.
                        if (arrayObjectPropertiesValues.Any()) objectPropertyValue = arrayObjectPropertiesValues.FirstOrDefault(e => e.PropertyDefinitionID == systemPropertyMappingAttribute.Id);

                        if (objectPropertyValue != null)
                        {
                            // With KeyEnums set, the target is a collection of BO.KeyValuePair and
                            // each stored value becomes one pair.
                            if (systemPropertyMappingAttribute.KeyEnums != null)
                            {
                                var prop = propertyInfo.GetValue(businessClassInstance, null);
                                // A null collection is skipped entirely.
                                if (prop != null)
                                {
                                    MethodInfo method = propertyInfo.PropertyType.GetMethod("Add");
                                    // One localization lookup is made per stored value, keyed by
                                    // that value's Index.
                                    for (int i = 0; i < objectPropertyValue.Values.Count; i++)
                                    {
                                        // Custom enums are handled in special way - Property Definition is also added as localisation
                                        BO.Localization.ObjectLocalization objectLocalization = ObjectDAO.GetObjectLocalization((int)BO.SystemTypes.CommonSystemTypesID.ObjectInstance,
                                            objectPropertyValue.ObjectInstanceID, objectPropertyValue.PropertyDefinitionID, languageID, objectPropertyValue.Values[i].Index, daoContext);
                                        // Key is the name of the enum member at position Index in
                                        // Enum.GetValues, which lists members in ascending value
                                        // order. For example, members Low = 0 and High = 1 with
                                        // Index 1 give Key "High", and an Index past the last
                                        // member throws. Value prefers a non-empty localized Name
                                        // over the raw value's text.
                                        var keyValue = new BO.KeyValuePair()
                                        {
                                            Key = Enum.GetValues(systemPropertyMappingAttribute.KeyEnums).GetValue(objectPropertyValue.Values[i].Index).ToString(),
                                            Value = (objectLocalization != null && string.IsNullOrEmpty(objectLocalization.Name) == false) ? objectLocalization.Name : objectPropertyValue.Values[i].Value.ToString()
                                        };
                                        method.Invoke(prop, new object[] { keyValue });
                                    }
                                }
                            }
                            else
                            {
                                // Only an exact List<T> takes this path; arrays, other generic
                                // collections and scalars go to the else branch.
                                if (propertyInfo.PropertyType.IsGenericType && propertyInfo.PropertyType.GetGenericTypeDefinition() == typeof(List<>))
                                {
                                    MethodInfo method = propertyInfo.PropertyType.GetMethod("Add");
                                    // For a nullable element type such as int?, GetTypeCode
                                    // returns Object, so non-blank values fall through to the
                                    // default case and are added unconverted.
                                    TypeCode typeCode = Type.GetTypeCode(propertyInfo.PropertyType.GetGenericArguments()[0]);
                                    bool isNullable = Nullable.GetUnderlyingType(propertyInfo.PropertyType.GetGenericArguments()[0]) != null;
                                    for (int i = 0; i < objectPropertyValue.Values.Count; i++)
                                    {
                                        // Blank values (null, empty or whitespace text after
                                        // Convert.ToString) become null entries for nullable
                                        // element types; for non-nullable types they still go
                                        // through conversion.
                                        if (isNullable)
                                        {
                                            //If variable isNullable and value is formal empty, than just add empty object and go to next value
                                            if (string.IsNullOrWhiteSpace(Convert.ToString(objectPropertyValue.Values[i].Value)))
                                            {
                                                // The list is read from the property on every add,
                                                // and invoking Add on a null list throws, so the
                                                // list property must already be instantiated.
                                                method.Invoke(propertyInfo.GetValue(businessClassInstance, null), new object[] { null });
                                                continue;
                                            }
                                        }

                                        // Each value is converted with BOUtil.Convert to the
                                        // element's primitive type, so Add receives an argument of
                                        // the element type.
                                        switch (typeCode)
                                        {
                                            case TypeCode.Boolean:
                                                method.Invoke(propertyInfo.GetValue(businessClassInstance, null), new object[] { BO.Util.BOUtil.Convert<bool>(objectPropertyValue.Values[i].Value) });
                                                break;
                                            case TypeCode.Byte:
                                                method.Invoke(propertyInfo.GetValue(businessClassInstance, null), new object[] { BO.Util.BOUtil.Convert<byte>(objectPropertyValue.Values[i].Value) });
                                                break;
                                            case TypeCode.Char:
                                                method.Invoke(propertyInfo.GetValue(businessClassInstance, null), new object[] { BO.Util.BOUtil.Convert<char>(objectPropertyValue.Values[i].Value) });
                                                break;
                                            case TypeCode.Decimal:
                                                method.Invoke(propertyInfo.GetValue(businessClassInstance, null), new object[] { BO.Util.BOUtil.Convert<decimal>(objectPropertyValue.Values[i].Value) });
                                                break;
                                            case TypeCode.Double:
                                                method.Invoke(propertyInfo.GetValue(businessClassInstance, null), new object[] { BO.Util.BOUtil.Convert<double>(objectPropertyValue.Values[i].Value) });
                                                break;
                                            case TypeCode.Int16:
                                                method.Invoke(propertyInfo.GetValue(businessClassInstance, null), new object[] { BO.Util.BOUtil.Convert<short>(objectPropertyValue.Values[i].Value) });
                                                break;
                                            case TypeCode.Int32:
                                                method.Invoke(propertyInfo.GetValue(businessClassInstance, null), new object[] { BO.Util.BOUtil.Convert<int>(objectPropertyValue.Values[i].Value) });
                                                break;
                                            case TypeCode.Int64:
                                                method.Invoke(propertyInfo.GetValue(businessClassInstance, null), new object[] { BO.Util.BOUtil.Convert<long>(objectPropertyValue.Values[i].Value) });
                                                break;
                                            case TypeCode.SByte:
                                                method.Invoke(propertyInfo.GetValue(businessClassInstance, null), new object[] { BO.Util.BOUtil.Convert<sbyte>(objectPropertyValue.Values[i].Value) });
                                                break;
                                            case TypeCode.Single:
                                                method.Invoke(propertyInfo.GetValue(businessClassInstance, null), new object[] { BO.Util.BOUtil.Convert<float>(objectPropertyValue.Values[i].Value) });
                                                break;
                                            case TypeCode.UInt16:
                                                method.Invoke(propertyInfo.GetValue(businessClassInstance, null), new object[] { BO.Util.BOUtil.Convert<UInt16>(objectPropertyValue.Values[i].Value) });
                                                break;
                                            case TypeCode.UInt32:
                                                method.Invoke(propertyInfo.GetValue(businessClassInstance, null), new object[] { BO.Util.BOUtil.Convert<UInt32>(objectPropertyValue.Values[i].Value) });
                                                break;
                                            case TypeCode.UInt64:
                                                method.Invoke(propertyInfo.GetValue(businessClassInstance, null), new object[] { BO.Util.BOUtil.Convert<UInt64>(objectPropertyValue.Values[i].Value) });
                                                break;
                                            case TypeCode.String:
                                                method.Invoke(propertyInfo.GetValue(businessClassInstance, null), new object[] { BO.Util.BOUtil.Convert<string>(objectPropertyValue.Values[i].Value) });
                                                break;
                                            case TypeCode.DateTime:
                                                // DateTime elements are parsed from the value's
                                                // string form with the invariant culture, so the
                                                // result does not depend on the server's culture;
                                                // unparsable text throws FormatException.
                                                method.Invoke(propertyInfo.GetValue(businessClassInstance, null), new object[] { DateTime.Parse(BO.Util.BOUtil.Convert<string>(objectPropertyValue.Values[i].Value), System.Globalization.CultureInfo.InvariantCulture) });
                                                break;
                                            default:
                                                // Element types without a listed type code, for
                                                // example object or a nullable type, receive the
                                                // stored value as is.
                                                method.Invoke(propertyInfo.GetValue(businessClassInstance, null), new object[] { objectPropertyValue.Values[i].Value });
                                                break;
                                        }
                                    }
                                }
                                else
                                {
                                    // set property value
                                    for (int i = 0; i < objectPropertyValue.Values.Count; i++)
                                    {
                                        // retrieve property value
                                        object value = objectPropertyValue.Values[i].Value;

                                        // Name and description are taken from the localisation when available
                                        if (objectPropertyValue.PropertyDefinitionID == (int)BO.Property.CommonSystemPropertyDefinitionsID.Name || objectPropertyValue.PropertyDefinitionID == (int)BO.Property.CommonSystemPropertyDefinitionsID.Description)
                                        {
                                            // Only the Name and Description definitions consult
                                            // localization, with one lookup per value index; a
                                            // non-empty localized Name replaces the stored value.
                                            BO.Localization.ObjectLocalization objectLocalization = ObjectDAO.GetObjectLocalization((int)BO.SystemTypes.CommonSystemTypesID.ObjectInstance,
                                                objectPropertyValue.ObjectInstanceID, objectPropertyValue.PropertyDefinitionID, languageID, objectPropertyValue.Values[i].Index, daoContext);
                                            if (objectLocalization != null && string.IsNullOrEmpty(objectLocalization.Name) == false)
                                            {
                                                value = objectLocalization.Name;
                                            }
                                        }

                                        object[] index;
                                        // An array target gets the loop index, so each stored
                                        // value goes to its own element. Otherwise the index is
                                        // null and every stored value is written to the same
                                        // property in turn.
                                        if (propertyInfo.PropertyType.IsArray)
                                            index = new object[] { i };
                                        else
                                            index = null;

                                        BO.Util.BOUtil.SetValue(businessClassInstance, propertyInfo, value, objectPropertyValue.Values[0], index);
                                    }
                                }

                            }
                        }
                    }
                    #endregion


                    #region System Type Setting Attribute
                    else if (attribute is BO.SystemTypeSettingAttribute)
                    {
                        // Settings are read only when applicationID is given; without it the
                        // property is left unchanged and nothing is logged.
                        if (applicationID != null)
                        {
                            // The setting is looked up by application, the instance's object type
                            // and ID, and the attribute's Key and Version; this call does not take
                            // daoContext.
                            BO.SystemTypeSettingAttribute a = (BO.SystemTypeSettingAttribute)attribute;

                            // retrieve setting            
                            BO.SystemTypes.SystemTypeSetting systemTypeSetting = ObjectDAO.GetSystemTypeSetting((int)applicationID, objectInstanceBase.ObjectTypeID, objectInstanceBase.ID, a.Key, a.Version);

                            if (systemTypeSetting != null)
                            {
                                // The stored setting value is assigned as is, so the property type
                                // must accept it.
                                propertyInfo.SetValue(businessClassInstance, systemTypeSetting.Value, null);
                            }
                            else
                            {
                                // A whitespace-only DefaultValue counts as missing; the property
                                // then keeps its current value and an error is logged.
                                if (string.IsNullOrWhiteSpace(a.DefaultValue) == false)
                                    propertyInfo.SetValue(businessClassInstance, a.DefaultValue, null);
                                else
                                    LOGGER.Error("No value is defined for system type attribute " + propertyInfo.Name + ".");
                            }
                        }
                    }
                    #endregion
                }
            }


        }

        /// <summary>
        /// Returns an entity's localized name for the given system type, property definition (Name
        /// by default) and value index (0 by default), looked up through the caller's DAO context.
        /// </summary>
        private string GetLocalEntityName(IDisposable daoContext, BO.SystemTypes.CommonSystemTypesID systemType, BO.EntityBase entity, int languageID, int propertyDefinitionID = (int)BO.Property.CommonSystemPropertyDefinitionsID.Name, int index = 0)
        {
            BO.Localization.ObjectLocalization objectLocalization = ObjectDAO.GetObjectLocalization((int)systemType, entity.ID, propertyDefinitionID, languageID, index, daoContext);
            // A missing localization or an empty LocalName falls back to entity.Name. This method
            // reads LocalName, while the property-value branches above read Name.
            if (objectLocalization == null || string.IsNullOrEmpty(objectLocalization.LocalName))
            {
                return entity.Name;
            }
            else
            {
                return objectLocalization.LocalName;
            }
        }
    }
}
