/*
 * Identifies an object by a type id and an instance id.
 */
namespace Welrevio.BO.CMDefinitions
{
    public class CmObjId
    {
        public ushort ObjTypeId { get; set; }

        public uint ObjInstId { get; set; }
    }
}
