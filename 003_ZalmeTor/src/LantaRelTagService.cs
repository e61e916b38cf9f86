/*
 * Exposes the LANTAREL Tag calls over WCF, creating a new service instance for each call and
 * letting calls run concurrently; this works because the class keeps no fields. Every method
 * passes its arguments to the Tag call of the same name and returns that call's result as is.
 * Where a method has out parameters, it first fills ref locals with starting values so the outs
 * can be assigned afterwards. Gates are read and written as numbers or strings with a seconds and
 * milliseconds pair. Object properties are reached by decoding a path into a station id and a
 * CmObjPropRef, then getting or setting through that reference.
 */
using Welrevio.BO;
using Welrevio.BO.CMDefinitions;
using Welrevio.BO.Interfaces;
using System.ComponentModel.Composition;
using System.Dynamic;
using System.ServiceModel;

namespace ZalmeTor
{
    [ServiceBehavior(
        InstanceContextMode = InstanceContextMode.PerCall,
        ConcurrencyMode = ConcurrencyMode.Multiple,
        Namespace = "http://maker.example/services/")]
    [Export(typeof(IServiceCM))]
    public class LantaRelTagService : ILantaRelTagService, IServiceCM
    {
        public int Order { get { return 9; } }

        public ResultInfo CMGetGateIdEx(string longGateName, out uint pgateId)
        {

            // The local exists because an unassigned out parameter cannot be passed as ref; if the
            // call does not set it, the caller gets 0.
            uint local_pgateId = 0;

            var factoryResult = Welrevio.LANTAREL.Tag.GetGateIdEx(longGateName, ref local_pgateId);

            pgateId = local_pgateId;

            return factoryResult;

        }

        public ResultInfo CMGetGateName(uint gateId, out string longGateName)
        {
            string local_pstr = string.Empty;

            var factoryResult = Welrevio.LANTAREL.Tag.GetGateName(gateId, ref local_pstr);

            longGateName = local_pstr;

            return factoryResult;

        }

        public ResultInfo CMGetGateFormat(uint gateId, out uint pFormat)
        {

            uint local_pval = 0;

            var factoryResult = Welrevio.LANTAREL.Tag.GetGateFormat(gateId, ref local_pval);

            pFormat = local_pval;

            return factoryResult;

        }

        public ResultInfo CMGetGateLimits(uint gateId, out double upper, out double lower)
        {

            double lcl_upper = 0;
            double lcl_lower = 0;

            var factoryResult = Welrevio.LANTAREL.Tag.GetGateLimits(gateId, ref lcl_upper, ref lcl_lower);

            upper = lcl_upper;
            lower = lcl_lower;

            return factoryResult;

        }


        /// <summary>
        /// Here mode comes before gateId, while CMPutGateStr and CMPutGateVal take gateId first, so
        /// keep the argument order straight when calling these methods.
        /// </summary>
        public ResultInfo CMGetGateStr(ushort mode, uint gateId, out string pstr, out uint pseconds, out ushort pmili)
        {

            string local_pstr = string.Empty;
            uint local_pseconds = 0;
            ushort local_pmili = 0;

            var factoryResult = Welrevio.LANTAREL.Tag.GetGateStr(mode, gateId, ref local_pstr, ref local_pseconds, ref local_pmili);

            pstr = local_pstr;
            pseconds = local_pseconds;
            pmili = local_pmili;

            return factoryResult;
        }

        public ResultInfo CMGetGateVal(ushort mode, uint gateId, out double pval, out uint pseconds, out ushort pmili)
        {

            double local_pval = 0;
            uint local_pseconds = 0;
            ushort local_pmili = 0;

            var factoryResult = Welrevio.LANTAREL.Tag.GetGateVal(mode, gateId, ref local_pval, ref local_pseconds, ref local_pmili);

            pval = local_pval;
            pseconds = local_pseconds;
            pmili = local_pmili;

            return factoryResult;
        }


        public ResultInfo CMPutGateStr(uint gateId, ushort mode, string str, uint seconds, ushort mili)
        {

            var factoryResult = Welrevio.LANTAREL.Tag.PutGateStr(gateId, mode, str, seconds, mili);

            return factoryResult;
        }


        public ResultInfo CMPutGateVal(uint gateId, ushort mode, double val, uint seconds, ushort mili)
        {

            var factoryResult = Welrevio.LANTAREL.Tag.PutGateVal(gateId, mode, val, seconds, mili);

            return factoryResult;
        }


        /// <summary>
        /// The wrapper takes formula before leftGateId, but EvaluateFormula expects leftGateId
        /// second and formula third, so the call reorders them. value starts as a new CmValue,
        /// which is what the caller receives if the call does not fill it.
        /// </summary>
        public ResultInfo CMEvaluateFormula(uint gateId, string formula, out uint leftGateId, out CmValue value)
        {
            uint local_leftGateId = 0;
            CmValue local_value = new CmValue();

            var factoryResult = Welrevio.LANTAREL.Tag.EvaluateFormula(gateId, ref local_leftGateId, formula, ref local_value);

            leftGateId = local_leftGateId;
            value = local_value;

            return factoryResult;
        }


        /// <summary>
        /// Decodes a property path into the station id and the CmObjPropRef that
        /// CMObjectGetPropValW and CMObjectSetPropValW take as input.
        /// </summary>
        public ResultInfo CMObjectDecodeObjPropPathW(string objPropPath, out ushort stnId, out CmObjPropRef objPropRef)
        {
            ushort local_stnId = 0;
            CmObjPropRef local_objPropRef = new CmObjPropRef();

            var factoryResult = Welrevio.LANTAREL.Tag.ObjectDecodeObjPropPathW(objPropPath, ref local_stnId, ref local_objPropRef);

            stnId = local_stnId;
            objPropRef = local_objPropRef;
            return factoryResult;
        }


        /// <summary>
        /// objPropRef is passed straight through by ref, so any change the call makes to it reaches
        /// the caller's variable.
        /// </summary>
        public ResultInfo CMObjectGetPropValW(ushort stnId, ref CmObjPropRef objPropRef, out CmObjPropValW objPropVal)
        {
            CmObjPropValW local_objPropVal = new CmObjPropValW();

            var factoryResult = Welrevio.LANTAREL.Tag.ObjectGetPropValW(stnId, ref objPropRef, ref local_objPropVal);

            objPropVal = local_objPropVal;

            return factoryResult;
        }



        public ResultInfo CMObjectSetPropValW(ushort stnId, ref CmObjPropRef objPropRef, ref CmObjPropValW objPropVal)
        {

            var factoryResult = Welrevio.LANTAREL.Tag.ObjectSetPropValW(stnId, ref objPropRef, ref objPropVal);

            return factoryResult;
        }


        public ResultInfo CMChangeContext(ushort vpId, uint contextId)
        {
            var factoryResult = Welrevio.LANTAREL.Tag.ChangeContext(vpId, contextId);
            return factoryResult;
        }

        public ResultInfo CMGetContext(ushort vpId, out uint contextId)
        {
            uint local_contextId = 0;

            var factoryResult = Welrevio.LANTAREL.Tag.GetContext(vpId, ref local_contextId);

            contextId = local_contextId;

            return factoryResult;

        }

        /// <summary>
        /// Returns the call's bool rather than a ResultInfo and hands local_subLevel over without
        /// ref; the out value is that same local after the call.
        /// </summary>
        public bool CMGetSubLevelByName(string subLevelName, out CmSubLevelEx subLevel)
        {
            CmSubLevelEx local_subLevel = new CmSubLevelEx();

            var factoryResult = Welrevio.LANTAREL.Tag.GetSubLevelByName(subLevelName, local_subLevel);

            subLevel = local_subLevel;

            return factoryResult;
        }

        public bool CMGetSubLevelById(int subLevelId, out CmSubLevelEx subLevel)
        {
            CmSubLevelEx local_subLevel = new CmSubLevelEx();

            var factoryResult = Welrevio.LANTAREL.Tag.GetSubLevelById(subLevelId, local_subLevel);

            subLevel = local_subLevel;

            return factoryResult;
        }


        /// <summary>
        /// Although filter is a ref parameter, it is passed on without ref, so the caller's
        /// variable is never reassigned here.
        /// </summary>
        public ResultInfo CMGetTagFilterDef(ref CmTagFilterDef filter)
        {
            var factoryResult = Welrevio.LANTAREL.Tag.CMGetTagFilterDef(filter);
            return factoryResult;
        }
    }

}
