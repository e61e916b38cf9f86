/*
 * Defines the WCF contract for gate operations: mapping names to IDs, reading format and limits,
 * and reading or writing string and numeric values with second and millisecond timestamps. It also
 * covers evaluating formulas, object property access by path, contexts, sub-levels and tag
 * filters.
 */
using System.ServiceModel;
using Welrevio.BO.CMDefinitions;

namespace Welrevio.BO.Interfaces
{
    [ServiceContract]
    [ServiceWelrevio("LantaRelTag", typeof(ILantaRelTagService), 8053, false)]
    public interface ILantaRelTagService
    {
        [OperationContract]
        ResultInfo CMGetGateIdEx(string longGateName, out uint gateId);

        [OperationContract]
        ResultInfo CMGetGateName(uint gateId, out string longGateName);

        [OperationContract]
        ResultInfo CMGetGateFormat(uint gateId, out uint pFormat);

        [OperationContract]
        ResultInfo CMGetGateLimits(uint gateId, out double upper, out double lower);

        [OperationContract]
        ResultInfo CMGetGateStr(ushort mode, uint gateId, out string str, out uint seconds, out ushort mili);

        /// <summary>
        /// Mirrors CMGetGateStr with a double instead of a string. The put calls take gateId before
        /// mode, while the get calls take mode first.
        /// </summary>
        [OperationContract]
        ResultInfo CMGetGateVal(ushort mode, uint gateId, out double val, out uint seconds, out ushort mili);

        [OperationContract]
        ResultInfo CMPutGateStr(uint gateId, ushort mode, string str, uint seconds, ushort mili);

        [OperationContract]
        ResultInfo CMPutGateVal(uint gateId, ushort mode, double val, uint seconds, ushort mili);

        [OperationContract]
        ResultInfo CMEvaluateFormula(uint gateId, string formula, out uint leftGateId, out CmValue value);

        /// <summary>
        /// The station ID and reference produced here match the parameter types that
        /// CMObjectGetPropValW and CMObjectSetPropValW take.
        /// </summary>
        [OperationContract]
        ResultInfo CMObjectDecodeObjPropPathW(string objPropPath, out ushort stnId, out CmObjPropRef objPropRef);

        /// <summary>
        /// objPropRef is ref, so the reference travels in both the request and the reply.
        /// </summary>
        [OperationContract]
        ResultInfo CMObjectGetPropValW(ushort stnId, ref CmObjPropRef objPropRef, out CmObjPropValW objPropVal);

        [OperationContract]
        ResultInfo CMObjectSetPropValW(ushort stnId, ref CmObjPropRef objPropRef, ref CmObjPropValW objPropVal);

        [OperationContract]
        ResultInfo CMChangeContext(ushort vpId, uint contextId);

        [OperationContract]
        ResultInfo CMGetContext(ushort vpId, out uint contextId);

        /// <summary>
        /// These two return a bool next to the out sub-level rather than a ResultInfo.
        /// </summary>
        [OperationContract]
        bool CMGetSubLevelByName(string subLevelName, out CmSubLevelEx subLevel);

        [OperationContract]
        bool CMGetSubLevelById(int subLevelId, out CmSubLevelEx subLevel);

        [OperationContract]
        ResultInfo CMGetTagFilterDef(ref CmTagFilterDef filter);
    }
}
