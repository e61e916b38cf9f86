using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Welrevio.BO.CustomGrids
{
    /// <summary>
    /// The rows of CustomGrid which is the holder/view of the data of a single row
    /// </summary>
    [Serializable]
    [DataContract]
    public class CustomGridRow
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomGridRow"/> class.
        /// </summary>
        public CustomGridRow()
        {
            this.SetDefaults();
        }
        /// <summary>
        /// Gets or sets the raw value.
        /// </summary>
        /// <value>
        /// The raw value.
        /// </value>
        [DataMember]
        public List<Object> RawValue { get; set; }

        /// <summary>
        /// Gets or sets the name of the row model.
        /// </summary>
        /// <value>
        /// The name of the row model.
        /// </value>
        [DataMember]
        public string RowModelName { get; set; }

        /// <summary>
        /// Gets or sets the FS path identifier.
        /// </summary>
        /// <value>
        /// The FS path identifier.
        /// </value>
        [DataMember]
        public string FullPathIdentifier { get; set; }
        /// <summary>
        /// The value of the row cell
        /// </summary>
        public Dictionary<string, Dictionary<string, Object>> Value { get; set; }

        /// <summary>
        /// Gets or sets the json.
        /// </summary>
        /// <value>
        /// The json.
        /// </value>
        [DataMember]
        public string Json { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="CustomGridRow"/> is deleted.
        /// </summary>
        /// <value>
        ///   <c>true</c> if deleted; otherwise, <c>false</c>.
        /// </value>
        public bool Deleted { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [live event to manage].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [live event to manage]; otherwise, <c>false</c>.
        /// </value>
        public bool LiveEventToManage { get; set; }
        /// <summary>
        /// Sets the defaults.
        /// </summary>
        private void SetDefaults()
        {
            if (RawValue == null)
                RawValue = new List<object>();

            if (this.Value == null)
                this.Value = new Dictionary<string, Dictionary<string, object>>();
        }

        /// <summary>
        /// Deserializations the finalizer.
        /// </summary>
        /// <param name="ctx">The CTX.</param>
        [OnDeserialized]
        private void DeserializationFinalizer(StreamingContext ctx)
        {
            this.SetDefaults();
        }
    }
}
