using Welrevio.BO.Property;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Welrevio.BO.Property
{
    public partial class PropertyDefinitionsLibrary
    {
        private Dictionary<int, PropertyDefinition> _propertyDefinitions;

        private static Logger logger = LogManager.GetCurrentClassLogger();

        private static volatile PropertyDefinitionsLibrary _instance;
        public static PropertyDefinitionsLibrary Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new PropertyDefinitionsLibrary();
                }

                return _instance;
            }
        }
        //Indexer for the PropertyDefinition
        public PropertyDefinition this[int index]
        {
            get
            {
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
