/*
 * Binds one property of an object instance, given by instance and property definition IDs, to a
 * data point of a data source, keeping both IDs and names, the source type and a list of handler
 * keys. The constructor sets the IDs to -1, the names to empty strings and the type to None, then
 * calls SetDefaults. SetDefaults runs again after data contract deserialization, because that path
 * does not run the constructor, so HandlerKeys is never left null in either case.
 */
using System;
using System.Collections.Generic;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.DataSources;
using Welrevio.BO.DeviceTypes;
using System.Runtime.Serialization;

namespace Welrevio.BO.Objects
{
	///<Summary>
	///	binds an ObjectProperty to a data source with a datapoint.
	///</Summary>
	[DataContract()]
	public class ObjectPropertyBinding : ObjectInstanceBase
	{
		public const string ClassName = "Welrevio.BO.Objects.ObjectPropertyBinding";

		/// <summary>
		/// Fixed value, the same for every binding, unlike the per-instance IDs below.
		/// </summary>
		public override int ObjectTypeID
		{
			get { return -1100; }
		}

		/// <summary>
		/// A new binding starts with -1 for each ID and empty strings, not null, for both names.
		/// </summary>
		public ObjectPropertyBinding()
		{
			this.ObjectInstanceID = -1;
			this.PropertyDefinitionID = -1;
			this.Type = DataSourceTypes.None;
			this.DataSourceID = -1;
			this.DataSourceName = "";
			this.DataPointID = -1;
			this.DataPointName = "";
			SetDefaults();
		}

		/// <summary>
		/// Only replaces a null HandlerKeys, so a list that was already set or deserialized is kept
		/// as it is.
		/// </summary>
		private void SetDefaults()
		{
			if (HandlerKeys == null) HandlerKeys = new List<DataPointHandlerKey>();
			
		}

		[SystemObjectTypeMapping(CommonSystemTypesID.ObjectInstance, SystemObjectTypeReferenceID.ObjectInstanceInObjectPropertyBinding, false, true, false)]
		[DataMember]
		public Int32 ObjectInstanceID { get; set; }

		[SystemObjectTypeMapping(CommonSystemTypesID.PropertyDefinition, SystemObjectTypeReferenceID.PropertyDefinitionInObjectPropertyBinding, false, true, false)]
		[DataMember]
		public int PropertyDefinitionID { get; set; }

		[SystemPropertyMapping(SamplingSystemPropertyDefinitionsID.DataSourceType, "", true)]
		[DataMember]
		public DataSourceTypes Type { get; set; }

		[SystemObjectTypeMapping(CommonSystemTypesID.DataSource, SystemObjectTypeReferenceID.DataSourceInObjectPropertyBinding, false, true, false)]
		[DataMember]
		public Int32 DataSourceID { get; set; }

		[DataMember]
		[SystemObjectTypeMapping(CommonSystemTypesID.DataSource, SystemObjectTypeReferenceID.DataSourceInObjectPropertyBinding, false, true, false)]
		public string DataSourceName { get; set; }

		[DataMember]
		[SystemObjectTypeMapping(CommonSystemTypesID.DataPoint, SystemObjectTypeReferenceID.DataPointInObjectPropertyBinding, false, true, false)]
		public Int32 DataPointID { get; set; }

		[SystemObjectTypeMapping(CommonSystemTypesID.DataPoint, SystemObjectTypeReferenceID.DataPointInObjectPropertyBinding, false, true, false)]
		[DataMember]
		public string DataPointName { get; set; }

		/// <summary>
		/// Starts as an empty list rather than null, from both the constructor and the
		/// deserialization hook.
		/// </summary>
		[SystemObjectTypeMapping(CommonSystemTypesID.DataPointHandlerKey, SystemObjectTypeReferenceID.DataPointHandlerKeyInObjectPropertyBinding, false, true, false)]
		[DataMember]
		public List<DataPointHandlerKey> HandlerKeys { get; set; }

        /// <summary>
        /// DataContractSerializer does not call constructors, so a payload without HandlerKeys
        /// would leave it null without this step.
        /// </summary>
        [OnDeserialized]
        public void DeserializationFinalizer(StreamingContext ctx)
        {
            SetDefaults();
        }

	}
}
