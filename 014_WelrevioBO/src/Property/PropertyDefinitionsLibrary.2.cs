/*
 * Lazily builds, once per process, a lookup of system property definitions keyed by integer id,
 * then serves them by id or by name. Construction first scans the classes named by
 * SystemTypeAttribute on CommonSystemTypesID members to learn which CLR type each mapped property
 * id carries. It then walks the listed enumerations to create one PropertyDefinition per distinct
 * id, typing it through PropertyType.GetPropertyType. The dictionary is filled only in the
 * constructor and afterwards only read by the two indexers.
 */
using Welrevio.BO.Property;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.Util;

namespace Welrevio.BO.Property
{
    public partial class PropertyDefinitionsLibrary
    {
        /// <summary>
        /// Filled only by the private constructor; the first enumeration in SystemPropertyEnums
        /// that declares an id supplies its name.
        /// </summary>
        private Dictionary<int, PropertyDefinition> _propertyDefinitions;

        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// volatile so a thread that sees a non-null reference outside the lock also sees a fully
        /// constructed library.
        /// </summary>
        private static volatile PropertyDefinitionsLibrary _instance;
        private static readonly object _instanceLock = new object();
        public static PropertyDefinitionsLibrary Instance
        {
            get
            {
                // Double-checked locking: the outer test avoids taking the lock once initialized,
                // and the inner test stops two threads that both saw null from building two
                // libraries.
                if (_instance == null)
                {
                    lock (_instanceLock)
                    {
                        if (_instance == null)
                            _instance = new PropertyDefinitionsLibrary();
                    }
                }

                return _instance;
            }
        }
        // The system property enumerations the business layer seeds (BLLManager.CreateSystemTypes)
        private static readonly Type[] SystemPropertyEnums = {
            typeof(CommonSystemPropertyDefinitionsID), typeof(SamplingSystemPropertyDefinitionsID), typeof(SecuritySystemPropertyDefinitionsID),
            typeof(ContactSystemPropertyDefinitionsID), typeof(DataTreatmentSystemPropertyDefinitionsID), typeof(AlarmSystemPropertyDefinitionsID),
            typeof(BillingSystemPropertyDefinitionsID), typeof(GridPropertyDefinitionsID), typeof(ActionPropertyDefinitionsID),
            typeof(StylePropertyDefinitionsID), typeof(ToolbarPropertyDefinitionsID), typeof(AlarmEnginePropertyDefinitionsID),
            typeof(CMSystemPropertyDefinitionsID), typeof(WFSystemPropertyDefinitionsID), typeof(AppEventSummaryID) };

        /// <summary>
        /// One definition per system property: id and name from its enumeration member, type from the class
        /// property a SystemPropertyMapping ties to it in the classes the system types name.
        /// </summary>
        private PropertyDefinitionsLibrary()
        {
            // Maps each property id to the CLR type of the first class property found carrying a
            // SystemPropertyMapping with that id.
            Dictionary<int, Type> mappedTypes = new Dictionary<int, Type>();
            foreach (FieldInfo systemType in typeof(CommonSystemTypesID).GetFields(BindingFlags.Static | BindingFlags.Public))
            {
                foreach (SystemTypeAttribute systemTypeAttribute in systemType.GetCustomAttributes(typeof(SystemTypeAttribute), true))
                {
                    // Classes that BOUtil.GetType cannot resolve are skipped, so they contribute
                    // no mapped types.
                    Type objectTypeClass = BOUtil.GetType(systemTypeAttribute, false);
                    if (objectTypeClass == null)
                        continue;
                    foreach (PropertyInfo property in objectTypeClass.GetProperties())
                    {
                        foreach (SystemPropertyMappingAttribute mapping in property.GetCustomAttributes(typeof(SystemPropertyMappingAttribute), true))
                        {
                            // Only the first mapping for an id is kept, and a later property
                            // mapping the same id is ignored. Nullable types are unwrapped, so an
                            // int? property records int.
                            if (!mappedTypes.ContainsKey(mapping.Id))
                                mappedTypes.Add(mapping.Id, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType);
                        }
                    }
                }
            }
            _propertyDefinitions = new Dictionary<int, PropertyDefinition>();
            foreach (Type enumType in SystemPropertyEnums)
            {
                foreach (FieldInfo field in enumType.GetFields(BindingFlags.Static | BindingFlags.Public))
                {
                    // Unboxing to int requires each listed enumeration to have int as its
                    // underlying type; any other underlying type throws InvalidCastException here.
                    int id = (int)field.GetValue(null);
                    if (_propertyDefinitions.ContainsKey(id))
                        continue;
                    PropertyDefinition propertyDefinition = new PropertyDefinition { ID = id, Name = field.Name };
                    Type mappedType;
                    // Ids with no mapped class property keep PropertyDefinition's default TypeID.
                    // Example: a mapped int? property gives int, which matches only the Int32
                    // entry, so TypeID becomes Int32; a mapped string property gets the fallback
                    // value GetPropertyType returns.
                    if (mappedTypes.TryGetValue(id, out mappedType))
                        propertyDefinition.TypeID = (PropertyTypeID)PropertyType.GetPropertyType(mappedType);
                    _propertyDefinitions.Add(id, propertyDefinition);
                }
            }
        }

        //Indexer for the PropertyDefinition
        public PropertyDefinition this[int index]
        {
            get
            {
                // Unknown ids return null rather than throwing.
                if (_propertyDefinitions.Keys.Contains(index))
                    return _propertyDefinitions[index];
                else
                    return null;
            }
        }
        public int this[string propertyName]
        {
            get
            {
                try
                {
                    // Linear, case-sensitive search over all definitions; First throws when no
                    // name matches, and the catch turns that into -1.
                    return _propertyDefinitions.Values.First(x => x.Name == propertyName).ID;
                }
                catch (Exception)
                {
                    return -1;
                }
            }
        }

        public static PropertyDefinitionsLibrary GetPropertyDefinitionsLibrary()
        {
            return Instance;
        }
    }
}
