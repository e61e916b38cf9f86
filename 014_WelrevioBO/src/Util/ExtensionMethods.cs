using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Welrevio.BO.Util
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// Creates deep copy (clone) of any object that can be serialized using BinarySerializer. 
        /// </summary>
        public static T DeepClone<T>(this T source)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(stream, source);
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }
    }
}
