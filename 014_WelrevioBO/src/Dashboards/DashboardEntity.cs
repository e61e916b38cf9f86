using System;
using System.Runtime.Serialization;
using Welrevio.BO.Objects;

namespace Welrevio.BO.Dashboards
{
    /// <summary>
    /// An entity shown on a dashboard.
    /// </summary>
    [DataContract]
    public class DashboardEntity : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.Dashboards.DashboardEntity";

        /// <summary>
        /// Gets this class correspondent system object type ID.
        /// </summary>
        public override Int32 ObjectTypeID { get { return -1308; } }
    }
}
