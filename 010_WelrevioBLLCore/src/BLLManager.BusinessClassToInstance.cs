/*
 * Turns a business-class instance into stored object data: property values, references to other
 * objects and child objects. For a few known types, a type-specific helper builds flat property
 * values. Every other type is walked by reflection over attributed properties. Scalar, date and
 * array values are gathered as timed values and written in one batch at the end. References and
 * child objects are written as each property is reached. Child lists are first compared with the
 * stored object so that removed children are deleted before the current children are added or
 * updated and linked in order.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using Welrevio.BO;
using Welrevio.DAL;
using Welrevio.BLLArchive;
using NLog;
using System.Transactions;
using Welrevio.Utilities;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.Objects;
using Welrevio.BLLEventLog;
using Welrevio.BO.Util;
using Welrevio.BO.CMDefinitions;
using System.Net.Sockets;
using System.Globalization;
using System.Xml.Serialization;
using System.Runtime.Caching;



namespace Welrevio.BLLCore
{
  /// <summary>
  /// Business logic manager.
  /// Entity and objet instance generic business operations should be implemented in this class.
  /// To avoid code duplication all particular business operations should be implemented elsewhere.
  /// Particular entity business or other business methods should be implemented in separate classes.
  /// This class should remain independent of particular entity business methods / classes.
  /// </summary>
  public sealed partial class BLLManager
  {
    /// <summary>
    /// Sets an object instances' properties.
    /// This is a generic method that works independently of the object type.
    /// </summary>
    /// <param name="daoContext">The DAO context.</param>
    /// <param name="instance">The object instance to be updated.</param>
    /// <param name="bNew">Whether the object instance is new.</param>
    /// <returns>Operation result.</returns>
    private ResultInfo SetObjectInstanceProperties(IDisposable daoContext, EntityBase instance, bool bNew = false)
    {
      // Starts as a result carrying the instance ID; each write overwrites it. If no write
      // happens, this initial result is returned with the deleted-ID map attached.
      ResultInfo result = new ResultInfo(instance.ID);
      List<ObjectPropertyValue> propValues = new List<ObjectPropertyValue>();
      List<SimpleObjectPropertyValue> simplePropValues = new List<SimpleObjectPropertyValue>();

      // Collects the entries that Delete reports for list children removed during the comparison
      // step. It is handed back to the caller on the final result, whether or not the last write
      // succeeded.
      Dictionary<int, int> objectDeletedIDs = new Dictionary<int, int>();

      // When this flag is set, the reflection walk is skipped entirely. Only the type-specific
      // helper's values are written.
      bool simplePropertiesSet = false;

      // An exact runtime type match is required for every case except CMMultiState. A subclass of
      // CMTag, for example, fails the check and falls through to the reflection path.
      switch ((CommonSystemTypesID)instance.ObjectTypeID)
      {
        case CommonSystemTypesID.Tag:
          if (instance.GetType() == typeof(CMTag))
          {
            simplePropValues = CMTag.GetSimpleObjectPropertyValues((CMTag)instance);
            simplePropertiesSet = true;
          }
          break;
        case CommonSystemTypesID.CMUM_Users_T:
          if (instance.GetType() == typeof(CMUM_Users_T))
          {
            simplePropValues = CMUM_Users_T.GetSimpleObjectPropertyValues((CMUM_Users_T)instance);
            simplePropertiesSet = true;
          }
          break;
        case CommonSystemTypesID.CMUM_TimetableProfil_T:
          if (instance.GetType() == typeof(CMUM_TimetableProfil_T))
          {
            simplePropValues = CMUM_TimetableProfil_T.GetSimpleObjectPropertyValues((CMUM_TimetableProfil_T)instance);
            simplePropertiesSet = true;
          }
          break;
        case CommonSystemTypesID.Alarm:
          if (instance.GetType() == typeof(CMAlarms))
          {
            simplePropValues = CMAlarms.GetSimpleObjectPropertyValues((CMAlarms)instance);
            simplePropertiesSet = true;
          }
          break;
        case CommonSystemTypesID.CMAlarmLevels:
          if (instance.GetType() == typeof(CMAlarmLevels))
          {
            simplePropValues = CMAlarmLevels.GetSimpleObjectPropertyValues((CMAlarmLevels)instance);
            simplePropertiesSet = true;
          }
          break;
        case CommonSystemTypesID.CMMultiState:
          simplePropValues = CMMultiState.GetSimpleObjectPropertyValues((CMMultiState)instance);
          simplePropertiesSet = true;
          break;
        case CommonSystemTypesID.CMObjPropTbl:
          if (instance.GetType() == typeof(CMObjPropTbl))
          {
            simplePropValues = CMObjPropTbl.GetSimpleObjectPropertyValues((CMObjPropTbl)instance);
            simplePropertiesSet = true;
          }
          break;
      }

      // The reflection path: every public property is inspected, and each of its attributes
      // decides how the property is stored.
      if (!simplePropertiesSet)
      {
        // The stored version of the object is loaded once, before the loop. Its list properties
        // are compared with the new ones to find children that must be deleted.
        EntityBase currentObject = this.Get(instance.ID, -1, (CommonSystemTypesID)instance.ObjectTypeID);

        foreach (PropertyInfo pi in instance.GetType().GetProperties())
        {
          object[] atts = pi.GetCustomAttributes(true);

          foreach (Attribute att in atts)
          {
            if (att is SystemPropertyMappingAttribute)
            {
              try
              {
                SystemPropertyMappingAttribute attSys = (SystemPropertyMappingAttribute)att;

                // Enum-keyed collections need a Count property and an indexer, and each element
                // must be a KeyValuePair. The key text is parsed as a member name of KeyEnums, and
                // its integer value becomes the timed value's index. For example, a key whose enum
                // member equals 3 is stored at index 3. A null value or one without Count writes
                // nothing and deletes nothing.
                if (attSys.KeyEnums != null)
                {
                  // enum keyed values
                  object arr = pi.GetValue(instance, null);

                  List<TimedValue> tVals = new List<TimedValue>();

                  if (arr != null && arr.GetType().GetProperties().Count(e => e.Name == "Count") == 1)
                  {
                    int iCount = (int)arr.GetType().GetProperty("Count").GetValue(arr, null);

                    MethodInfo method = arr.GetType().GetMethod("get_Item");

                    for (int i = 0; i < iCount; i++)
                    {
                      var kvp = (KeyValuePair)method.Invoke(arr, new object[] { i });
                      tVals.Add(new TimedValue(Convert.ToInt32(Enum.Parse(attSys.KeyEnums, kvp.Key)), kvp.Value, instance.LastChange));
                    }

                    propValues.Add(new ObjectPropertyValue(instance.ID, attSys.Id, instance.LastChange, tVals, false));
                  }

                }
                else if ((!pi.PropertyType.IsGenericType && !pi.PropertyType.IsArray) ||
                           (pi.PropertyType.IsGenericType && pi.PropertyType.GetGenericTypeDefinition() != typeof(List<>)))
                {
                  // scalar or temporal value
                  bool isNumeric = BOUtil.IsNumeric(pi.PropertyType);

                  List<TimedValue> tVals = new List<TimedValue>();
                  if (isNumeric)
                    tVals.Add(new TimedValue(0, Convert.ToDouble(pi.GetValue(instance, null)), instance.LastChange));
                  else if (typeof(Nullable<DateTime>).IsAssignableFrom(pi.PropertyType) && pi.GetValue(instance, null) == null)
                    tVals.Add(new TimedValue(0, null, instance.LastChange));
                  else if (typeof(DateTime).IsAssignableFrom(pi.PropertyType) || typeof(Nullable<DateTime>).IsAssignableFrom(pi.PropertyType))
                    tVals.Add(new TimedValue(0, Convert.ToDateTime(pi.GetValue(instance, null)).ToString(CultureInfo.InvariantCulture), instance.LastChange));
                  else
                    tVals.Add(new TimedValue(0, Convert.ToString(pi.GetValue(instance, null)), instance.LastChange));

                  propValues.Add(new ObjectPropertyValue(instance.ID, attSys.Id, instance.LastChange, tVals, isNumeric));
                }
                else
                {
                  // This branch covers List<> properties and arrays. A null or empty value does
                  // not reach the batch; it deletes the stored property immediately in the else
                  // branch below.
                  object list = pi.GetValue(instance, null);
                  if (list != null && (int)pi.PropertyType.GetProperty("Count").GetValue(list, null) > 0)
                  {
                    // Lists are turned into arrays first so a single loop handles both. Numeric
                    // lists become double[], and any other list is cast to List<string>.
                    if (pi.PropertyType.IsGenericType && pi.PropertyType.GetGenericTypeDefinition() == typeof(List<>))
                    {
                      if (BOUtil.IsNumeric(pi.PropertyType.GetGenericArguments()[0]))
                        list = ((System.Collections.IEnumerable)list).Cast<object>().Select(o => Convert.ToDouble(o)).ToArray();
                      else
                        list = ((List<string>)list).ToArray();
                    }
                    Array arr = (Array)list;

                    List<TimedValue> tVals = new List<TimedValue>();
                    int index = 0;

                    // isNullable is only consulted for date arrays, where a null element is stored
                    // as a null value rather than a formatted date.
                    bool isNumeric = BOUtil.IsNumeric(arr.GetType().GetElementType());
                    bool isNullable = Nullable.GetUnderlyingType(arr.GetType().GetElementType()) != null;
                    if (isNumeric)
                    {
                      // Each element's array position becomes its index. For example, the array
                      // [2.5, 7] yields timed values (0, 2.5) and (1, 7.0).
                      foreach (double var in arr)
                      {
                        tVals.Add(new TimedValue(index, var, instance.LastChange));
                        ++index;
                      }
                    }
                    else if (typeof(DateTime).IsAssignableFrom(arr.GetType().GetElementType()) ||
                             typeof(Nullable<DateTime>).IsAssignableFrom(arr.GetType().GetElementType()))
                    {
                      foreach (object var in arr)
                      {
                        if (isNullable && var == null)
                        {
                          tVals.Add(new TimedValue(index, null, instance.LastChange));
                        }
                        else
                        {
                          tVals.Add(new TimedValue(index, Convert.ToDateTime(var).ToString(CultureInfo.InvariantCulture), instance.LastChange));
                        }
                        ++index;
                      }
                    }
                    else
                    {
                      foreach (string var in arr)
                      {
                        tVals.Add(new TimedValue(index, var, instance.LastChange));
                        ++index;
                      }
                    }

                    propValues.Add(new ObjectPropertyValue(instance.ID, attSys.Id, instance.LastChange, tVals, isNumeric));
                  }
                  else
                  {
                    // delete property if it has an array of length 0 or is null
                    result = ObjectDAO.SetObjectPropertyValue(new ObjectPropertyValue(instance.ID, attSys.Id));
                  }
                }

                // A failed immediate deletion returns here. Any exception thrown while handling
                // this attribute becomes a failure result with object ID -1 and the exception
                // message.
                if (result.IsFailure)
                  return result;
              }
              catch (Exception e)
              {
                return new ResultInfo(-1, e.Message, e.Message, false);
              }
            }
            else if (att is SystemObjectTypeMappingAttribute)
            {
              SystemObjectTypeMappingAttribute attSys = (SystemObjectTypeMappingAttribute)att;

              int sysTypeId = attSys.EnumValue;
              int instanceTypeId = instance.ObjectTypeID;
              // An int or int? property holds the ID of a referenced object. Null is read as -1,
              // and both -1 and 0 mean no reference, so the existing link for this ReferenceID is
              // removed. The removal's result is not assigned, so result keeps its earlier value.
              if (pi.PropertyType == typeof(int) || pi.PropertyType == typeof(int?))
              {
                int refID = Convert.ToInt32(pi.GetValue(instance, null) ?? -1);
                if (refID != -1 && refID != 0)
                {
                  // The type passed to the existence check is -20 whenever EnumValue is positive,
                  // and EnumValue otherwise. A referenced object that does not exist yields
                  // NULL_OBJECT instead of a link.
                  bool refExists = ObjectInstanceExists(daoContext, refID, (CommonSystemTypesID)(sysTypeId > 0 ? -20 : sysTypeId));
                  if (refExists)
                    result = ObjectDAO.SetObjectInstanceReference(daoContext, instance.ID, refID, attSys.ReferenceID, null, attSys.InvertedRelation);
                  else
                    result = Results.NULL_OBJECT;

                }
                else
                  ObjectDAO.RemoveObjectInstanceReference(daoContext, instance.ID, null, attSys.ReferenceID, attSys.InvertedRelation);
              }
              else if (pi.PropertyType.IsArray)
              {
                Array arr = (Array)pi.GetValue(instance, null);

                // A null or empty array moves on to the next attribute of the same property;
                // nothing is linked or removed.
                if (arr == null || arr.Length < 1)
                  continue;

                // The indexer and Count are read from the first element's type and reused for
                // every element. This assumes all collection elements share that type.
                MethodInfo method = arr.GetValue(0).GetType().GetMethod("get_Item");
                PropertyInfo gPI = arr.GetValue(0).GetType().GetProperty("Count");

                foreach (object element in arr)
                {
                  object elArr = element;
                  // An element that has a Count property is treated as a nested collection, and
                  // each of its items becomes a child. A plain ObjectInstanceBase element becomes
                  // a child directly. Anything else aborts with PROPERTY_TYPE_ID_DOES_NOT_EXIST.
                  if (elArr.GetType().GetProperties().Count(e => e.Name == "Count") == 1) // is 2D array?
                  {
                    int iCount = (int)gPI.GetValue(elArr, null);

                    for (int i = 0; i < iCount; i++)
                    {
                      ObjectInstanceBase elInstance = (ObjectInstanceBase)method.Invoke(elArr, new object[] { i });
                      result = SetChild(daoContext, instance, elInstance, attSys.ReferenceID, attSys.InvertedRelation);
                      if (result.IsFailure)
                        return result;
                    }
                  }
                  else if (typeof(ObjectInstanceBase).IsAssignableFrom(elArr.GetType()))
                  {
                    ObjectInstanceBase elInstance = (ObjectInstanceBase)elArr;
                    result = SetChild(daoContext, instance, elInstance, attSys.ReferenceID, attSys.InvertedRelation);
                    if (result.IsFailure)
                      return result;
                  }
                  else
                    return Results.Objects.PROPERTY_TYPE_ID_DOES_NOT_EXIST;
                }
              }
              else if (pi.PropertyType.IsClass)
              {
                object list = pi.GetValue(instance, null);
                if (list == null)
                  continue;

                // A value with exactly one property named Count is treated as a list of children
                // or child IDs. Other class values are handled as a single entity further down.
                if (list.GetType().GetProperties().Count(e => e.Name == "Count") == 1) // is list?
                {
                  // propInstanceTypeId is set only in the linking loop further down. During the
                  // comparison step it is still -1, so Delete receives -1 as the type.
                  int propInstanceTypeId = -1;
                  int iCount = 0;

                  try
                  {
                    // Each stored list element is resolved to an ID. Text that parses as an int is
                    // used directly; otherwise an ObjectInstanceReference gives
                    // ReferenceObjectInstanceID and an ObjectInstanceBase gives ID. Any other
                    // element type returns an error.
                    object currentObjectList = pi.GetValue(currentObject, null);
                    List<int> currentObjectReferencesID = new List<int>();

                    int currentCount = (int)currentObjectList.GetType().GetProperty("Count").GetValue(currentObjectList, null);

                    MethodInfo mInforef = currentObjectList.GetType().GetMethod("get_Item");

                    for (int i = 0; i < currentCount; i++)
                    {
                      int refID = 0;
                      var elref = mInforef.Invoke(currentObjectList, new object[] { i });
                      if (!int.TryParse(elref.ToString(), out refID))
                      {
                        if (typeof(ObjectInstanceReference).IsAssignableFrom(elref.GetType()))
                        {
                          ObjectInstanceReference elInstanceref = (ObjectInstanceReference)elref;
                          refID = elInstanceref.ReferenceObjectInstanceID;
                        }
                        else if (typeof(ObjectInstanceBase).IsAssignableFrom(elref.GetType()))
                        {
                          ObjectInstanceBase elInstanceref = (ObjectInstanceBase)elref;
                          refID = elInstanceref.ID;
                        }
                        else
                          return Results.Objects.WRONG_TYPE_FOR_LIST_REFERENCED_OBJECT;
                      }
                      currentObjectReferencesID.Add(refID);
                    }

                    List<int> referencesID = new List<int>();
                    // The new list is resolved to IDs by the same rules so the two lists can be
                    // compared.
                    iCount = (int)list.GetType().GetProperty("Count").GetValue(list, null);

                    MethodInfo mInfoList = list.GetType().GetMethod("get_Item");

                    for (int i = 0; i < iCount; i++)
                    {
                      int refID = 0;
                      var elList = mInfoList.Invoke(list, new object[] { i });
                      if (!int.TryParse(elList.ToString(), out refID))
                      {
                        if (typeof(ObjectInstanceReference).IsAssignableFrom(elList.GetType()))
                        {
                          ObjectInstanceReference elInstanceList = (ObjectInstanceReference)elList;
                          refID = elInstanceList.ReferenceObjectInstanceID;
                        }
                        else if (typeof(ObjectInstanceBase).IsAssignableFrom(elList.GetType()))
                        {
                          ObjectInstanceBase elInstanceList = (ObjectInstanceBase)elList;
                          refID = elInstanceList.ID;
                        }
                        else
                          return Results.Objects.WRONG_TYPE_FOR_LIST_REFERENCED_OBJECT;
                      }
                      referencesID.Add(refID);
                    }

                    List<int> removedObjects = new List<int>();
                    // Removal is skipped for new objects. Otherwise, stored IDs missing from the
                    // new list are deleted; for example, stored [4, 9, 12] and new [9, 15] delete
                    // 4 and 12.
                    removedObjects = currentObjectReferencesID.Where(y => !bNew && !referencesID.Contains(y)).Select(y => y).ToList<int>();

                    foreach (int removedObjectID in removedObjects)
                    {
                      Dictionary<int, int> objectDict = new Dictionary<int, int>();
                      // Delete is given the parent ID and a per-call map. A successful call's
                      // entries are merged into objectDeletedIDs, and a failure is returned
                      // immediately.
                      result = this.Delete(removedObjectID, (CommonSystemTypesID)propInstanceTypeId, true, currentObject.ID, ref objectDict);
                      if (result.IsSuccessful)
                      {
                        var enumv = objectDict.ToList();
                        enumv.ForEach(x => objectDeletedIDs.Add(x.Key, x.Value));
                      }
                      else
                        return result;
                    }
                  }
                  catch (Exception e)
                  {
                    // An exception during the comparison is only logged. Processing continues with
                    // linking the new list, while the return statements inside the try still end
                    // the method.
                    LOGGER.ErrorException("SetObjectInstanceProperties: unable to cast reference for property " + pi.Name + " of object " + instance.ID + " (type:" + instance.ObjectTypeID + ") to object instance base object.", e);
                  }

                  // Each new element is linked by its list position, which is passed as the
                  // reference order. Position 0 is linked first.
                  iCount = (int)list.GetType().GetProperty("Count").GetValue(list, null);

                  MethodInfo mInfo = list.GetType().GetMethod("get_Item");

                  for (int i = 0; i < iCount; i++)
                  {


                    int refId = 0;
                    var el = mInfo.Invoke(list, new object[] { i });
                    if (!int.TryParse(el.ToString(), out refId))
                    {
                      if (typeof(ObjectInstanceReference).IsAssignableFrom(el.GetType()))
                      {
                        ObjectInstanceReference elInstance = (ObjectInstanceReference)el;
                        refId = elInstance.ReferenceObjectInstanceID;
                      }
                      else if (typeof(ObjectInstanceBase).IsAssignableFrom(el.GetType()))
                      {
                        ObjectInstanceBase elInstance = (ObjectInstanceBase)el;

                        // check if instance ID is greater than 0, if so set the object, otherwise add the object
                        result = elInstance.ID > 0 ? Update(daoContext, elInstance, instance.ID) : Add(daoContext, elInstance, instance.ID);

                        refId = result.ObjectID;
                        propInstanceTypeId = elInstance.ObjectTypeID;
                      }
                      else
                        return Results.Objects.WRONG_TYPE_FOR_LIST_REFERENCED_OBJECT;
                    }

                    // For elements that are plain IDs or references, no write happens before this
                    // check, so it tests the result left by the previous step.
                    if (result.IsSuccessful)
                    {
                      result = SetObjectInstanceReference(daoContext, instance.ID, refId, attSys.ReferenceID, i, attSys.InvertedRelation);
                    }
                    else
                      return result;

                  }



                }
                else if (typeof(EntityBase).IsAssignableFrom(list.GetType()))
                {
                  // A single entity value is updated or added without a parent ID, then linked
                  // with no order. Its failure returns here.
                  ObjectInstanceBase elInstance = (ObjectInstanceBase)list;
                  // check if instance ID is greater than 0, if so set the object, otherwise add the object
                  result = elInstance.ID > 0 ? Update(daoContext, elInstance) : Add(daoContext, elInstance);

                  if (result.IsSuccessful)
                    result = SetObjectInstanceReference(daoContext, instance.ID, result.ObjectID, attSys.ReferenceID, null, attSys.InvertedRelation);

                  if (result.IsFailure)
                    return result;
                }
                else if (!typeof(string).IsAssignableFrom(list.GetType()))
                  return Results.Objects.PROPERTY_TYPE_ID_DOES_NOT_EXIST;
              }
              else
              {
                // Any other property type, such as a non-int value type, is only reported on the
                // console and does not stop processing.
                string msg = "Unexpected property type for property = {0}; type = {1}; base = {2}; IsArray = {3}";
                Console.WriteLine(msg, pi.Name, pi.PropertyType.FullName, pi.PropertyType.BaseType.FullName, pi.PropertyType.IsArray);
              }

              // A failed reference write returns immediately. Property values gathered so far in
              // propValues are then never written.
              if (result.IsFailure)
                return result;
            }
          }
        }
      }

      // Only one of these two batches can be non-empty, because the simple path skips the
      // reflection walk. The final result therefore comes from a single batch write. The reflected
      // batch uses the shared DAO context and the bNew flag; the simple batch uses neither.
      if (propValues.Count > 0)
        result = ObjectDAO.SetObjectPropertyValues(daoContext, instance.ID, propValues, bNew);

      if (simplePropValues.Count > 0)
        result = ObjectDAO.SetObjectPropertyValues(instance.ID, simplePropValues);

      result.ObjectDeletedIDs = objectDeletedIDs;

      return result;
    }



    /// <summary>
    /// Opens a DAO context, passes it to the overload that accepts one, and disposes it when that
    /// call returns or throws. The application and language arguments are forwarded unchanged.
    /// </summary>
    public void CastObjectInstanceToBusinessClass<T>(EntityBase objectInstanceBase, ref T businessClassInstance, int? applicationID = null, int languageID = -1)
    {
      using (IDisposable daoContext = this.ObjectDAO.GetDaoContext())
      {
        this.CastObjectInstanceToBusinessClass<T>(daoContext, objectInstanceBase, ref businessClassInstance, applicationID, languageID);
      }
    }
  }
}
