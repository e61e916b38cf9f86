/*
 * Names one property item of an object. The constructor creates ObjId, so a new instance never
 * holds a null ObjId.
 */
namespace Welrevio.BO.CMDefinitions
{
    public class CmObjPropRef
    {
        public CmObjPropRef()
        {
            ObjId = new CmObjId();
        }

        public CmObjId ObjId { get; set; }

        public ushort PropId { get; set; }

        public ushort PropItemInd { get; set; }
    }
}
