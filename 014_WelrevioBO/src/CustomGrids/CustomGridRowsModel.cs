/*
 * Serializable container for a custom grid's list of CustomGridCellsData entries, identified by
 * object type -813. The list is created empty by the constructor. The OnDeserialized hook creates
 * it again whenever loaded data lacks it, so it is non-null after either path.
 */
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Welrevio.BO.CustomGrids
{
    [Serializable]
    [DataContract]
    public class CustomGridRowsModel : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.CustomGrids.CustomGridRowsModel";

        #region Constructor
        public CustomGridRowsModel()
        {
            SetDefaults();
        }
        #endregion

        #region Method
        /// <summary>
        /// The list is replaced only when null. A deserialized list with entries is left as loaded.
        /// </summary>
        private void SetDefaults()
        {
            if(CustomGridCellsData == null)
            {
                CustomGridCellsData = new List<CustomGridCellsData>();
            }

            var toDisableWarning = LastChange;
        }
        [OnDeserialized]
        void DeserializationFinalizer(StreamingContext ctx)
        {
            SetDefaults();
        }
        #endregion

        [DataMember]
        public override int ObjectTypeID
        {
            get { return -813; }
        }

        /// <summary>
        /// Mapped as an object-type reference to CustomGridCellsData.
        /// </summary>
        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.CustomGridCellsData, SystemObjectTypeReferenceID.CustomGridCellDataInCustomGridRowModel, false, true, true)]
        public List<CustomGridCellsData> CustomGridCellsData { get; set; }
    }
}
