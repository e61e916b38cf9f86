/*
 * Holds a TypeId and one slot per value kind: bool, int, real, string, time and object reference.
 * The constructor creates AsObjRef, while AsStr starts null.
 */
namespace Welrevio.BO.CMDefinitions
{
    public class CmObjPropValW
    {
        public CmObjPropValW()
        {
            AsObjRef = new CmObjId();
        }

        public ushort TypeId { get; set; }

        public bool AsBool { get; set; }

        public int AsInt { get; set; }

        public double AsReal { get; set; }

        public string AsStr { get; set; }

        public long AsTime { get; set; }

        public CmObjId AsObjRef { get; set; }
    }
}
