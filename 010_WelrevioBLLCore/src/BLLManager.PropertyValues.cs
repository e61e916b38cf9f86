using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Text.RegularExpressions;
using System.Transactions;
using Welrevio.BLLArchive;
using Welrevio.BO;
using Welrevio.BO.CustomDataSources;
using Welrevio.BO.CustomGrids;
using Welrevio.BO.Dashboards;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.Util;
using Welrevio.BO.WebControls.CheckedListBoxColumn;
using Welrevio.BLLEventLog;
using Welrevio.DAL;
using Welrevio.Utilities;
using NLog;

namespace Welrevio.BLLCore
{
  /// <summary>
  /// Business logic layer manager class
  /// </summary>
  /// <remarks>
  /// Business logic layer (BLL) manager class in MV(P) design pattern
  /// </remarks>
  public sealed partial class BLLManager
  {
    #region Private methods

    private bool FinalizeObjectInstanceImport(EntityBase objectInstance)
    {
      var ret = false;

      switch ((CommonSystemTypesID)objectInstance.ObjectTypeID)
      {
        #region CustomGrid

        case CommonSystemTypesID.CustomGrid:
        case CommonSystemTypesID.CustomPivotGrid:
        case CommonSystemTypesID.CustomChart:
          ret = true;

          var customGrid = (CustomGrid)objectInstance;

          if (!String.IsNullOrWhiteSpace(customGrid.ObjectGroupName))
            customGrid.ObjectGroupID = GetAllInstances(CoreServiceUserGuid,
                                                       new FilterBase
                                                         {
                                                           CommonSystemTypesID =
                                                             CommonSystemTypesID.ObjectGroup,
                                                           ObjectName = customGrid.ObjectGroupName
                                                         }).Select(x => x.ID).FirstOrDefault();

          foreach (var customGridColumn in customGrid.CustomGridColumns)
            if (!String.IsNullOrWhiteSpace(customGrid.ObjectGroupName))
              customGridColumn.ObjectGroupID = GetAllInstances(CoreServiceUserGuid,
                                                               new FilterBase
                                                                 {
                                                                   CommonSystemTypesID =
                                                                     CommonSystemTypesID
                                                                     .ObjectGroup,
                                                                   ObjectName = customGrid.ObjectGroupName
                                                                 }).Select(x => x.ID).FirstOrDefault();

          if (customGrid.CustomGridRowsModel != null && customGrid.CustomGridRowsModel.Count > 0)
            foreach (var customGridRowModel in customGrid.CustomGridRowsModel)
            {
              if (customGridRowModel.CustomGridCellsData != null && customGridRowModel.CustomGridCellsData.Count > 0)
              {
                #region Row cells import

                foreach (var cell in customGridRowModel.CustomGridCellsData)
                {
                  cell.ColumnModel =
                    customGrid.CustomGridColumns.Where(x => x.Name == cell.ColumnModelName).Select(x => x.ID).
                      FirstOrDefault();

                  if (String.IsNullOrWhiteSpace(customGrid.FunctionDrivenDatasource))
                  {
                    #region If a literal datasource

                    var customDataSource =
                      (CustomDataSource)Get(customGrid.CustomDataSource, -1, CommonSystemTypesID.CustomDataSource);

                    cell.SourceData =
                      String.IsNullOrWhiteSpace(cell.SourceDataName)
                        ? default(int?)
                        : customDataSource.SourceData.Where(x => x.Name == cell.SourceDataName).Select(x => x.ID).
                            FirstOrDefault();

                    cell.ComputedData =
                      String.IsNullOrWhiteSpace(cell.ComputedDataName)
                        ? default(int?)
                        : customDataSource.ComputedData.Where(x => x.Name == cell.ComputedDataName).Select(x
                                                                                                                  =>
                                                                                                                  x.ID).
                            FirstOrDefault();

                    #endregion
                  }
                }

                #endregion
              }
            }

          #region Conditional cell styles import

          foreach (var conditionalCellStyle in customGrid.CustomGridCustomizableParameters.CustomGridConditionalCellStyle)
          {
            if (conditionalCellStyle.ColumnsModelNames != null && conditionalCellStyle.ColumnsModelNames.Count > 0)
              foreach (var columnModelName in conditionalCellStyle.ColumnsModelNames)
                conditionalCellStyle.ColumnsModel.Add(customGrid.CustomGridColumns.Where(x => x.Name == columnModelName).
                                                        Select(x => x.ID).FirstOrDefault());

            // find a string tag between two @ signs ~> '@(?<name>\w+)@'
            if (conditionalCellStyle.ConditionName != null && !String.IsNullOrWhiteSpace(conditionalCellStyle.ConditionName))
            {
              var regex = new Regex(@"@(?<name>\w+)@");

              /*
               * in the format: "@column@ > '10000' and @anotherColumnname@ <= '500'"
               */

              var matches = regex.Matches(conditionalCellStyle.ConditionName);

              conditionalCellStyle.Condition = conditionalCellStyle.ConditionName;

              foreach (Match match in matches)
              {
                var groups = match.Groups;

                // replace the value which has been found with the column id
                conditionalCellStyle.Condition = conditionalCellStyle.Condition.Replace("@" + groups["name"].Value + "@",
                                                                                      "@" +
                                                                                      customGrid.CustomGridColumns.Where(x => x.Name == groups["name"].Value).
                                                                                        Select(x => x.ID).
                                                                                        FirstOrDefault() + "@");
              }
            }
          }

          #endregion

          #region Checkbox list box column import

          var checkedListBoxColumns = new List<CheckedListBoxColumn>();

          // [ColumnModelName1, [groupName, boolColumnName]; [ColumnModelName2, [groupName, boolColumnName]] then,
          //                                                 [ColumnModelName1ID, [groupName, boolColumnName]; [ColumnModelName2ID, [groupName, boolColumnName]]
          customGrid.CustomGridCustomizableParameters.CheckedListBoxColumns.ForEach(column =>
            checkedListBoxColumns.Add(BOUtil.Deserialize<CheckedListBoxColumn>(column)));

          // select from each CheckedListBoxColumn in each CustomGrid
          foreach (var checkedListBoxColumn in checkedListBoxColumns)
          {
            var columns = customGrid.CustomGridColumns;
            // get the value of the column ID of the column which has been named with the column model name
            checkedListBoxColumn.Value =
              columns.Where(x => x.Name == checkedListBoxColumn.Name).Select(
                x => x.ID).FirstOrDefault();
          }

          customGrid.CustomGridCustomizableParameters.CheckedListBoxColumns = checkedListBoxColumns.Select(x => x.Serialize()).ToList();

          #endregion

          break;

        #endregion

        default:
          // do nothing
          break;
      }

      return ret;
    }

    /// <summary>
    /// Resolves the <see cref="BO.SystemTypeAttribute">system type definition attribute</see> of
    /// the <see cref="T:Welrevio.BO.EntityBase"/>
    /// </summary>
    /// <param name="objectTypeID">the id of the type</param>
    /// <returns>The <see cref="System.Type">.NET business object system type</see></returns>
    Type GetBOType(int objectTypeID)
    {
      // Get the rule type definition attribute - it determines the class type of the preferences - that are user business rules for this error object instance 
      var arrayTypeDefinitionAttribute = typeof(CommonSystemTypesID).GetField(
                                           Enum.GetName(typeof(CommonSystemTypesID), objectTypeID))
                                       .GetCustomAttributes(typeof(SystemTypeAttribute), true);

      Object typeDefinitionAttribute = null;

      if (arrayTypeDefinitionAttribute == null || arrayTypeDefinitionAttribute.Length == 0 ||
          arrayTypeDefinitionAttribute[0] == null)
        return null; // "Type attribute definition not found."

      // the first type attribute in the array is the desired one
      typeDefinitionAttribute = arrayTypeDefinitionAttribute[0];

      var attr = (SystemTypeAttribute)typeDefinitionAttribute;

      if (string.IsNullOrEmpty(attr.DllName) || string.IsNullOrEmpty(attr.FullyQualifiedClassName) ||
          attr.DllName.ToLower() == "empty" || attr.FullyQualifiedClassName.ToLower() == "empty")
        return null; // "Type attribute not defined for this type."

      var type = BOUtil.GetType(attr, true);

      return type; // type ready to be loaded
    }

    #endregion

    #region Public methods

    #region Methods set

    /// <summary>
    /// Sets the numerical <see cref="BO.Objects.ObjectPropertyValue"/> for an <see cref="BO.EntityBase"/> object instance
    /// </summary>
    /// <param name="objectInstanceID">the unique id of the object instance</param>
    /// <param name="propertyDefinitionID">the id of the <see cref="T:BO.Property.PropertyDefinition"/></param>
    /// <param name="value">the set value to be upheld</param>
    /// <param name="datetime">optionally, a time marker</param>
    /// <returns>The <see cref="ResultInfo"/> giving the result status.</returns>
    public ResultInfo SetNumericalValue(int objectInstanceID, int propertyDefinitionID, double value, DateTime? datetime = null)
    {
      IDisposable context = null;

      try
      {
        context = ObjectDAO.GetDaoContext();

        var propertyDefinition = ObjectDAO.GetPropertyDefinition(context, propertyDefinitionID);

        var propertyType = PropertyType.GetPropertyType(propertyDefinition.TypeID);

        // validate the value - can it be set or not
        if (!propertyType.IsNumerical())
        {
          LOGGER.Error("Set numerical value failed : the property definition id '{0}' is of type string - SetStringValue method should be called!", propertyDefinitionID);

          return Results.Objects.INVALID_VALUE_TYPE;
        }

        if (propertyType.IsArray())
        {
          LOGGER.Error("Set numerical value failed : the property definition id '{0}' is of type array - SetNumericalArrayValues method should be called!", propertyDefinitionID);

          return Results.Objects.INVALID_VALUE_TYPE;
        }

        if (propertyType.IsValidValue(value, propertyDefinition.Rule).IsFailure)
        {
          LOGGER.Error("Set numerical value failed :  Value '{0}' is out of range, min = {1}, max = {2}", value, propertyDefinition.Rule.Min, propertyDefinition.Rule.Max);

          return Results.Objects.VALUE_OUT_OF_RANGE;
        }

        return SetValue(new ObjectPropertyValue(objectInstanceID, propertyDefinitionID, datetime ?? DateTime.UtcNow, datetime ?? DateTime.UtcNow, value));
      }
      finally
      {
        if (context != null)
        {
          context.Dispose();
        }
      }
    }

    /// <summary>
    /// Sets the numerical array <see cref="BO.Objects.ObjectPropertyValue"/> for an <see cref="BO.EntityBase"/> object instance
    /// </summary>
    /// <param name="objectInstanceID">the unique id of the object instance</param>
    /// <param name="propertyDefinitionID">the id of the <see cref="T:BO.Property.PropertyDefinition"/></param>
    /// <param name="values">the set value array to be upheld</param>
    /// <param name="datetime">optionally, a time marker</param>
    /// <returns>The <see cref="ResultInfo"/> giving the result status.</returns>
    public ResultInfo SetNumericalArrayValues(int objectInstanceID, int propertyDefinitionID, Double[] values, DateTime? datetime = null)
    {
      IDisposable context = null;

      try
      {
        context = ObjectDAO.GetDaoContext();

        var propertyDefinition = ObjectDAO.GetPropertyDefinition(context, propertyDefinitionID);

        var propertyType = PropertyType.GetPropertyType(propertyDefinition.TypeID);

        // validate the value - can it be set or not
        if (!propertyType.IsNumerical())
        {
          LOGGER.Error("Set numerical array value failed : the property definition id '{0}' is of type string array - SetStringArrayValues method should be called!", propertyDefinitionID);

          return Results.Objects.INVALID_VALUE_TYPE;
        }

        if (!propertyType.IsArray())
        {
          LOGGER.Error("Set numerical array value failed : the property definition id '{0}' is not of type array - SetNumericalValue method should be called!", propertyDefinitionID);

          return Results.Objects.INVALID_VALUE_TYPE;
        }

        if (propertyType.IsValidValue(values, propertyDefinition.Rule).IsFailure)
        {
          LOGGER.Error("Set numerical array value failed : Some values in the array are out of range, min = {0}, max = {1}", propertyDefinition.Rule.Min, propertyDefinition.Rule.Max);

          return Results.Objects.VALUE_OUT_OF_RANGE;
        }

        return SetValue(new ObjectPropertyValue(objectInstanceID, propertyDefinitionID, datetime ?? DateTime.UtcNow, datetime ?? DateTime.UtcNow, values));
      }
      finally
      {
        if (context != null)
        {
          context.Dispose();
        }
      }
    }

    /// <summary>
    /// Sets the string <see cref="BO.Objects.ObjectPropertyValue"/> for an <see cref="BO.EntityBase"/> 
    /// object instance
    /// </summary>
    /// <param name="objectInstanceID">the unique id of the object instance</param>
    /// <param name="propertyDefinitionID">the id of the <see cref="T:BO.Property.PropertyDefinition"/></param>
    /// <param name="value">the set value to be upheld</param>
    /// <param name="datetime">optionally, a time marker</param>
    /// <returns>The <see cref="ResultInfo"/> giving the result status.</returns>
    public ResultInfo SetStringValue(int objectInstanceID, int propertyDefinitionID, string value, DateTime? datetime = null)
    {
      IDisposable context = null;

      try
      {
        context = ObjectDAO.GetDaoContext();

        var propertyDefinition = ObjectDAO.GetPropertyDefinition(context, propertyDefinitionID);

        var propertyType = PropertyType.GetPropertyType(propertyDefinition.TypeID);

        // validate the value
        if (!propertyType.IsString())
        {
          LOGGER.Error("Set string value failed : the property definition id '{0}' is of type numerical - SetNumericalValue method should be called!", propertyDefinitionID);

          return Results.Objects.INVALID_VALUE_TYPE;
        }

        if (propertyType.IsArray())
        {
          LOGGER.Error("Set string value failed : the property definition id '{0}' is of type array - SetStringArrayValues method should be called!", propertyDefinitionID);

          return Results.Objects.INVALID_VALUE_TYPE;
        }

        if (propertyType.IsValidValue(value, propertyDefinition.Rule).IsFailure)
        {
          LOGGER.Error("Set string value failed :  Value '{0}' is out of range, min length = {1}, max length = {2}", value, propertyDefinition.Rule.Min, propertyDefinition.Rule.Max);

          return Results.Objects.VALUE_OUT_OF_RANGE;
        }

        return SetValue(new ObjectPropertyValue(objectInstanceID, propertyDefinitionID, datetime ?? DateTime.UtcNow, datetime ?? DateTime.UtcNow, value));
      }
      finally
      {
        if (context != null)
        {
          context.Dispose();
        }
      }
    }

    /// <summary>
    /// Sets the string array <see cref="BO.Objects.ObjectPropertyValue"/> for an <see cref="BO.EntityBase"/> object instance
    /// </summary>
    /// <param name="objectInstanceID">the unique id of the object instance</param>
    /// <param name="propertyDefinitionID">the id of the <see cref="T:BO.Property.PropertyDefinition"/></param>
    /// <param name="values">the set value array to be upheld</param>
    /// <param name="datetime">optionally, a time marker</param>
    /// <returns>The <see cref="ResultInfo"/> giving the result status.</returns>
    public ResultInfo SetStringArrayValues(int objectInstanceID, int propertyDefinitionID, string[] values, DateTime? datetime = null)
    {
      IDisposable context = null;

      try
      {
        context = ObjectDAO.GetDaoContext();

        var propertyDefinition = ObjectDAO.GetPropertyDefinition(context, propertyDefinitionID);

        var propertyType = PropertyType.GetPropertyType(propertyDefinition.TypeID);

        // validate the value - can it be set or not
        if (!propertyType.IsString())
        {
          LOGGER.Error("Set string array value failed : the property definition id '{0}' is of type numerical array - SetNumericalArrayValues method should be called!", propertyDefinitionID);

          return Results.Objects.INVALID_VALUE_TYPE;
        }

        if (!propertyType.IsArray())
        {
          LOGGER.Error("Set string array value failed : the property definition id '{0}' is not of type array - SetStringValue method should be called!", propertyDefinitionID);

          return Results.Objects.INVALID_VALUE_TYPE;
        }

        if (propertyType.IsValidValue(values, propertyDefinition.Rule).IsFailure)
        {
          LOGGER.Error("Set string array value failed : Some values in the array are out of range, min length = {0}, max length = {1}", propertyDefinition.Rule.Min, propertyDefinition.Rule.Max);

          return Results.Objects.VALUE_OUT_OF_RANGE;
        }

        return SetValue(new ObjectPropertyValue(objectInstanceID, propertyDefinitionID, datetime ?? DateTime.UtcNow, datetime ?? DateTime.UtcNow, values));
      }
      finally
      {
        if (context != null)
        {
          context.Dispose();
        }
      }
    }

    /// <summary>
    /// Resets the <see cref="BO.Objects.ObjectPropertyValue"/> for an <see cref="BO.EntityBase"/> object instance
    /// </summary>
    /// <param name="objectInstanceID">the unique id of the object instance</param>
    /// <param name="propertyDefinitionID">the id of the <see cref="T:BO.Property.PropertyDefinition"/></param>
    /// <returns>The <see cref="ResultInfo"/> giving the result status.</returns>
    public ResultInfo ResetValue(int objectInstanceID, int propertyDefinitionID)
    {
      // reset means - create the property but with the type of the value left null (saved thus on the mapping level as well)
      return SetValue(new ObjectPropertyValue(objectInstanceID, propertyDefinitionID, default(DateTime?)));
    }

    /// <summary>
    /// The set <see cref="BO.Objects.ObjectPropertyValue"/> method
    /// </summary>
    /// <param name="objectPropertyValue">the object property value to set</param>
    /// <returns>The <see cref="ResultInfo"/> object giving the result.</returns>
    ResultInfo SetValue(ObjectPropertyValue objectPropertyValue)
    {
      var result = ObjectDAO.SetObjectPropertyValue(objectPropertyValue);

      if (result.IsSuccessful)
      {
        // needed to reflect the change - a new value has been set but earlier the current object instance was cached
        var objectType = GetObjectTypeIDByInstanceID(objectPropertyValue.ObjectInstanceID);

        BLLCacheManager.Instance.Clear((CommonSystemTypesID)objectType, objectPropertyValue.ObjectInstanceID);
      }

      return result;
    }

    #endregion

    #region Methods get

    /// <summary>
    /// Gets the last numerical <see cref="BO.Objects.ObjectPropertyValue"/> for an <see cref="BO.EntityBase"/> object instance, with a timestamp
    /// </summary>
    /// <param name="objectInstanceID">the unique id of the object instance</param>
    /// <param name="propertyDefinitionID">the id of the <see cref="T:BO.Property.PropertyDefinition"/></param>
    /// <param name="value">the returned value by reference</param>
    /// <param name="datetime">the returned datetime as updated - by reference</param>
    /// <returns>The negotiated <see cref="ResultInfo"/> with the last value.</returns>
    public ResultInfo GetNumericalValue(int objectInstanceID, int propertyDefinitionID, ref Double value, ref DateTime datetime)
    {
      IDisposable context = null;

      try
      {
        context = ObjectDAO.GetDaoContext();

        var objectPropertyValue = ObjectDAO.GetObjectPropertyValue(objectInstanceID, propertyDefinitionID);

        if (objectPropertyValue != null)
        {
          var propertyDefinition = ObjectDAO.GetPropertyDefinition(context, propertyDefinitionID);

          var propertyType = PropertyType.GetPropertyType(propertyDefinition.TypeID);

          // validate
          if (!propertyType.IsNumerical())
          {
            LOGGER.Error("Get numerical value failed : the property definition id '{0}' is of type string - GetStringValue method should be called!", propertyDefinitionID);

            return Results.Objects.INVALID_VALUE_TYPE;
          }

          if (propertyType.IsArray())
          {
            LOGGER.Error("Get numerical value failed : the property definition id '{0}' is of type array - GetNumericalArrayValues method should be called!", propertyDefinitionID);

            return Results.Objects.INVALID_VALUE_TYPE;
          }

          if (objectPropertyValue.Values.Count > 0)
          {
            value = Convert.ToDouble(objectPropertyValue.Values[0].Value);

            datetime = objectPropertyValue.LastChange ?? DateTime.UtcNow; // in UTC
            
            return Results.SUCCESS;
          }
        }

        LOGGER.Warn("Get numerical value failed : no value found for object instance id '{0}' and property definition id '{1}'", objectInstanceID, propertyDefinitionID);

        return Results.NOT_FOUND;
      }
      finally
      {
        if (context != null)
        {
          context.Dispose();
        }
      }
    }

    /// <summary>
    /// Gets the numerical array <see cref="BO.Objects.ObjectPropertyValue"/> for an <see cref="BO.EntityBase"/> object instance
    /// </summary>
    /// <param name="objectInstanceID">the unique id of the object instance</param>
    /// <param name="propertyDefinitionID">the id of the <see cref="T:BO.Property.PropertyDefinition"/></param>
    /// <param name="values">the returned value array by reference</param>
    /// <param name="datetime">the returned timestamp by reference</param>
    /// <returns>The negotiated <see cref="ResultInfo"/> with the value array.</returns>
    public ResultInfo GetNumericalArrayValues(int objectInstanceID, int propertyDefinitionID, ref Double[] values, ref DateTime? datetime)
    {
      IDisposable context = null;

      try
      {
        context = ObjectDAO.GetDaoContext();

        var objectPropertyValue = ObjectDAO.GetObjectPropertyValue(objectInstanceID, propertyDefinitionID);

        if (objectPropertyValue != null)
        {
          var propertyDefinition = ObjectDAO.GetPropertyDefinition(context, propertyDefinitionID);

          var propertyType = PropertyType.GetPropertyType(propertyDefinition.TypeID);

          // validate
          if (!propertyType.IsNumerical())
          {
            LOGGER.Error("Get numerical array value failed : the property definition id '{0}' is of type string array - GetStringArrayValues method should be called!", propertyDefinitionID);

            return Results.Objects.INVALID_VALUE_TYPE;
          }

          if (!propertyType.IsArray())
          {
            LOGGER.Error("Get numerical array value failed : the property definition id '{0}' is not of type array - GetNumericalValue method should be called!", propertyDefinitionID);

            return Results.Objects.INVALID_VALUE_TYPE;
          }

          if (objectPropertyValue.Values.Count > 0)
          {
            values = new Double[objectPropertyValue.Values.Count];

            for (var i = 0; i < objectPropertyValue.Values.Count; i++)
              values[i] = Convert.ToDouble(objectPropertyValue.Values[i].Value);

            datetime = objectPropertyValue.LastChange ?? DateTime.UtcNow; // in UTC

            return Results.SUCCESS;
          }
        }

        LOGGER.Warn("Get numerical array value failed : no value found for object instance id '{0}' and property definition id '{1}'", objectInstanceID, propertyDefinitionID);

        return Results.NOT_FOUND;
      }
      finally
      {
        if (context != null)
        {
          context.Dispose();
        }
      }
    }

    /// <summary>
    /// Gets the last string <see cref="BO.Objects.ObjectPropertyValue"/> for an <see cref="BO.EntityBase"/> 
    /// object instance
    /// </summary>
    /// <param name="objectInstanceID">the unique id of the object instance</param>
    /// <param name="propertyDefinitionID">the id of the <see cref="T:BO.Property.PropertyDefinition"/></param>
    /// <param name="value">the returned value by reference</param>
    /// <param name="datetime">the returned datetime as updated - by reference</param>
    /// <returns>The negotiated <see cref="ResultInfo"/> with the last value.</returns>
    public ResultInfo GetStringValue(int objectInstanceID, int propertyDefinitionID, ref string value, ref DateTime datetime)
    {
      IDisposable context = null;

      try
      {
        context = ObjectDAO.GetDaoContext();

        var objectPropertyValue = ObjectDAO.GetObjectPropertyValue(objectInstanceID, propertyDefinitionID);

        if (objectPropertyValue != null)
        {
          var propertyDefinition = ObjectDAO.GetPropertyDefinition(context, propertyDefinitionID);

          var propertyType = PropertyType.GetPropertyType(propertyDefinition.TypeID);

          // validate
          if (!propertyType.IsString())
          {
            LOGGER.Error("Get string value failed : the property definition id '{0}' is of type numerical - GetNumericalValue method should be called!", propertyDefinitionID);

            return Results.Objects.INVALID_VALUE_TYPE;
          }

          if (propertyType.IsArray())
          {
            LOGGER.Error("Get string value failed : the property definition id '{0}' is of type array - GetStringArrayValues method should be called!", propertyDefinitionID);

            return Results.Objects.INVALID_VALUE_TYPE;
          }

          if (objectPropertyValue.Values.Count > 0)
          {
            value = objectPropertyValue.Values[0].ToString();

            datetime = objectPropertyValue.LastChange ?? DateTime.UtcNow; // in UTC
            
            return Results.SUCCESS;
          }
        }

        LOGGER.Warn("Get string value failed : no value found for object instance id '{0}' and property definition id '{1}'", objectInstanceID, propertyDefinitionID);

        return Results.NOT_FOUND;
      }
      finally
      {
        if (context != null)
        {
          context.Dispose();
        }
      }
    }

    /// <summary>
    /// Gets the last string array <see cref="BO.Objects.ObjectPropertyValue"/> for an <see cref="BO.EntityBase"/> object instance
    /// </summary>
    /// <param name="objectInstanceID">the unique id of the object instance</param>
    /// <param name="propertyDefinitionID">the id of the <see cref="T:BO.Property.PropertyDefinition"/></param>
    /// <param name="values">the returned value array by reference</param>
    /// <param name="datetime">the returned datetime by reference</param>
    /// <returns>The negotiated <see cref="ResultInfo"/> with the last array of values.</returns>
    public ResultInfo GetStringArrayValues(int objectInstanceID, int propertyDefinitionID, ref string[] values, ref DateTime? datetime)
    {
      IDisposable context = null;

      try
      {
        context = ObjectDAO.GetDaoContext();

        var objectPropertyValue = ObjectDAO.GetObjectPropertyValue(objectInstanceID, propertyDefinitionID);

        if (objectPropertyValue != null)
        {
          var propertyDefinition = ObjectDAO.GetPropertyDefinition(context, propertyDefinitionID);

          var propertyType = PropertyType.GetPropertyType(propertyDefinition.TypeID);

          // validate
          if (!propertyType.IsString())
          {
            LOGGER.Error("Get string array value failed : the property definition id '{0}' is of type numerical array - GetNumericalArrayValues method should be called!", propertyDefinitionID);

            return Results.Objects.INVALID_VALUE_TYPE;
          }

          if (!propertyType.IsArray())
          {
            LOGGER.Error("Get string array value failed : the property definition id '{0}' is not of type array - GetStringValue method should be called!", propertyDefinitionID);

            return Results.Objects.INVALID_VALUE_TYPE;
          }

          if (objectPropertyValue.Values.Count > 0)
          {
            values = new string[objectPropertyValue.Values.Count];

            for (var i = 0; i < objectPropertyValue.Values.Count; i++)
              values[i] = objectPropertyValue.Values[i].Value.ToString();

            datetime = objectPropertyValue.LastChange ?? DateTime.UtcNow;

            return Results.SUCCESS;
          }
        }

        LOGGER.Warn("GetStringArrayValues : no value found for object instance id '{0}' and property definition id '{1}'", objectInstanceID, propertyDefinitionID);

        return Results.NOT_FOUND;
      }
      finally
      {
        if (context != null)
        {
          context.Dispose();
        }
      }
    }

    #endregion

    #region Methods general

    /// <summary>
    /// Object type id existence flag
    /// </summary>
    /// <param name="objectTypeID">the unique id of an <see cref="T:BO.ObjectType">object type</see></param>
    /// <returns>The answer to the query</returns>
    public bool ObjectTypeExists(int objectTypeID)
    {
      var objectType = ObjectDAO.GetObjectType(objectTypeID);

      return objectType != null;
    }

    /// <summary>
    /// Object instance existence flag
    /// </summary>
    /// <param name="objectID">the unique id of the desired object instance</param>
    /// <returns>The answer to the query</returns>
    public bool ObjectInstanceExists(int objectID)
    {
      IDisposable context = null;

      try
      {
        context = ObjectDAO.GetDaoContext();

        var objectType = ObjectDAO.GetObjectInstanceBase(context, objectID);

        return objectType != null;
      }
      finally
      {
        if (context != null)
        {
          context.Dispose();
        }
      }
    }

    #endregion

    #endregion
  }
}
