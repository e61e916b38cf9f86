/*
 * Deep-copies business objects by writing them with DataContractSerializer into a memory stream
 * and reading them back. Both extension methods take the serializer's root type from
 * BLLCacheManager.GetBOGridType, using the source's ObjectTypeID and the grid flag. That type must
 * be resolvable and serializable for the copy to work. BLLCacheManager relies on these copies to
 * keep cached entities apart from caller-held ones.
 */
using Welrevio.BO;
using Welrevio.BO.SystemTypes;
using System;
using System.IO;
using System.Runtime.Serialization;

namespace Welrevio.BLLCore
{
    #region DeepCopy Extensions
    public static class CloneManager
    {
        public static Welrevio.BO.Objects.ObjectInstanceBase Clone(this Welrevio.BO.Objects.ObjectInstanceBase source, bool loadGridType)
        {
            //Don't serialize a null object, simply return the default for that object
            if (Object.ReferenceEquals(source, null))
            {
                return null;
            }

            // When loadGridType is true, a matching Grid class is preferred if one exists, and
            // positive IDs resolve to ObjectInstance.
            Type tmpObjectType = BLLCacheManager.GetBOGridType((CommonSystemTypesID)source.ObjectTypeID, loadGridType);

            DataContractSerializer ser = new DataContractSerializer(tmpObjectType);
            Stream stream = new MemoryStream();

            using (stream)
            {
                ser.WriteObject(stream, source);
                // Rewinds so ReadObject starts at the data just written.
                stream.Seek(0, SeekOrigin.Begin);
                return (Welrevio.BO.Objects.ObjectInstanceBase)ser.ReadObject(stream);
            }
        }

        public static EntityBase Clone(this EntityBase source, bool loadGridType)
        {
            //Don't serialize a null object, simply return the default for that object
            if (Object.ReferenceEquals(source, null))
            {
                return null;
            }

            // Same type resolution as the ObjectInstanceBase overload, so Get, GetStartsWith and
            // Set copy through the type chosen for their grid flag.
            Type tmpObjectType = BLLCacheManager.GetBOGridType((CommonSystemTypesID)source.ObjectTypeID, loadGridType);

            DataContractSerializer ser = new DataContractSerializer(tmpObjectType);
            Stream stream = new MemoryStream();

            using (stream)
            {
                ser.WriteObject(stream, source);
                stream.Seek(0, SeekOrigin.Begin);
                return (EntityBase)ser.ReadObject(stream);
            }
        }
    }
    #endregion
}
