/*
 * Plain classes without data contract attributes that describe an object by its ID, type, name and
 * property list, and each property by its unit and flags.
 */
using System;
using System.Collections.Generic;

namespace Welrevio.BO.Objects
{
    public class  ContextObject
    {
        public int Id { get; set; }
        public int TypeId { get; set; }
        public String Name { get; set; }
        public List<ContextObjectProperty> Properties { get; set; }        
    }

    public class ContextObjectProperty
    {
        public int ID { get; set; }
        public String Name { get; set; }
        public int UnitID { get; set; }
        public String UnitRaw { get; set; }
        public int FavoriteOrder { get; set; } 
        /// <summary>
        /// Derived from UnitID alone: a UnitID of 102 gives true, and any other ID, such as 101,
        /// gives false.
        /// </summary>
        public Boolean IsString
        {
            get
            {
                return UnitID == 102;
            }
        }
        public Boolean HasValue { get; set; }
    }

}
