namespace Welrevio.BO.CustomGrids
{
    [System.Serializable]
    [System.Runtime.Serialization.DataContract]
    public class CustomGridGroupHeader
    {
        /// <summary>
        /// Gets or sets the start column name.
        /// </summary>
        /// <value>
        /// The start column name.
        /// </value>
        [System.Runtime.Serialization.DataMember]
        public string StartColumnName { get; set; }

        /// <summary>
        /// Gets or sets the number of columns.
        /// </summary>
        /// <value>
        /// The number of columns.
        /// </value>
        [System.Runtime.Serialization.DataMember]
        public int NumberOfColumns { get; set; }

        /// <summary>
        /// Gets or sets the name of the group.
        /// </summary>
        /// <value>
        /// The name of the group.
        /// </value>
        [System.Runtime.Serialization.DataMember]
        public string GroupName { get; set; }
    }
}
