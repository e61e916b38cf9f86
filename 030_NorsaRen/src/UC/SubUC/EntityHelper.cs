using System;
using System.Reflection;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Data.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.Transactions;

namespace NorsaRen.UC.SubUC
{
	//Helper class for keep track of created entity
    public static class EntityHelper 
	{
		// Keep track of each original entity name
		// ENTITYNAME-KEY HASH = CREATED ENTITY
		private static readonly Dictionary<string, EntityObject> _tracking = new Dictionary<string, EntityObject>();
		// Context the tracked copies belong to
		private static DbContext _trackingContext;
		
		public static List<string> ForeignKeys {get; set;}	
		
		// **************************************
		// CopyEntity method
		//		T entity: entity to copy
		//		bool keepKeys: keep values of entitykey properties
		//      DbContext: the context
		// **************************************
		public static T CopyEntity<T>(this T entity, DbContext context, bool keepKeys = false) 
                                      where T : EntityObject
		{
			//Tracked copies are valid only for the context they were added to
			if (!ReferenceEquals(_trackingContext, context))
			{
				_tracking.Clear();
				_trackingContext = context;
			}

			//Get new entity object (if already created)
			T thisCopy = entity.GetNewEntity();

			//When not found we copy it 
			if(thisCopy == default(T))
			{
				//New context'object creation
				thisCopy = context.Set<T>().Create() as T;
				
				var pInfoCol = entity.GetType().GetProperties();	//Get properties
				foreach (PropertyInfo pInfo in pInfoCol)
				{
					//Get attributes
					var attrs = (EdmScalarPropertyAttribute[])pInfo.GetCustomAttributes(
                        typeof(EdmScalarPropertyAttribute), false);
					foreach (EdmScalarPropertyAttribute attr in attrs)
					{
						//Check if is a primary key property
						if (keepKeys || !attr.EntityKeyProperty
                            || ForeignKeys.Contains(	//Check for removing collision
                                    pInfo.Name.Trim().ToLower()))
						{
							//Set new entity object value
							pInfo.SetValue(thisCopy,
								pInfo.GetValue(entity, null), null);
						}
					}
				}
			
				//Add thisCopy (the new entity) to Context (ObjectContext's operation)
				((IObjectContextAdapter)context).ObjectContext.AddObject(
                            entity.EntityKey.EntitySetName, thisCopy);

   				//Build a key for track the original entity
   				//We need a string for each entity item's primary key(s)
				//(concatenate and sort key with a linq expression) [ key1,key2, key3 ... ]
				// orderby clause is used for avoid ambiguous situations
				var primkeys = entity.EntityKey.EntityKeyValues.OrderBy(
                                e => e.Key);
				//Here we transform each KVP element in a string that has key
				//and value (produce a string like this: "key-value" )
				var primkeynames = primkeys.Select(
                        k => string.Format("{0}-{1}", k.Key,
                                    k.Value.ToString()));
				//Now we have to concatenate that array of strings in a single string		
				// "[key1-value_1],[key2-value_2],[key3-value_3] ... "
				var len = primkeynames.Aggregate((i, j) => i + "," + j)
                            .ToLower();
				//We build the string for track
				var thisKey = string.Concat(
                        entity.EntityKey.EntitySetName,
                        "-", 
                        len);
			
				//We add to tracking the created copy under the original entity's key
				_tracking.Add(thisKey, thisCopy);
			}
			
			return thisCopy;
		}		
		
		// **************************************
		// GetNewEntity method
		//      T entity: Entity object
		// **************************************
		public static T GetNewEntity<T>(this T entityOld) where T : EntityObject
		{
			//New entity object
			T newEntity = null;
			//Do a new key
			var primkeys = entityOld.EntityKey.EntityKeyValues.OrderBy(e => e.Key);
			var primkeynames = primkeys.Select(k => string.Format("{0}-{1}", k.Key, k.Value.ToString()));
			var len = primkeynames.Aggregate((i, j) => i + "," + j).ToLower();
			var thisKey = string.Concat(entityOld.EntityKey.EntitySetName, "-", len);
			
			if (_tracking.ContainsKey(thisKey))
			{
				newEntity = (T)_tracking[thisKey];
			}

			return newEntity;
		}
	}	
}
