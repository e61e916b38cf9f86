/*
 * Forwards history file operations to static methods on Vfi. The client opens a tag or alarm file
 * to get a handle, then reads, writes, flushes, reopens with a new filter, queries or closes
 * through that handle. The handle is a plain uint that the client keeps between calls, and this
 * class stores nothing. The two read methods return a null buffer on failure, while the other
 * wrappers copy ref-filled locals into out parameters whatever the result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ServiceModel;
using Welrevio.BO.Interfaces;
using Welrevio.BO;
using Welrevio.BO.CMDefinitions;
using Welrevio.LANTAREL;

namespace ZalmeTor{
    /// <summary>
    /// Only Namespace is set, so the default PerSession instancing and Single concurrency apply.
    /// </summary>
    [ServiceBehavior(Namespace = "http://services.example/services/")]
    [ExportAttribute(typeof(IServiceCM))]
    public class LantaRelHistoryService : ILantaRelHistoryService, IServiceCM
    {

        #region IServiceCM

        public int Order { get { return 11; } }

        #endregion

        #region Logic

        /// <summary>
        /// phvfi starts at 0 and carries the handle from Vfi.OpenTag. The read, write, reopen,
        /// flush and close methods take this value as hvfi.
        /// </summary>
        public ResultInfo CMVfiOpenTag(VfiOpenFlag openFlag, string pszPath, HisFilter pFilter, out uint phvfi)
        {
            uint phndl = 0;
            ResultInfo rslt = Vfi.OpenTag(openFlag, pszPath, pFilter, ref phndl);
            phvfi=phndl;
            return rslt;
        }

        public ResultInfo CMVfiOpenAlarm(VfiOpenFlag openFlag, string pszPath, LrmFilter pFilter, out uint phvfi)
        {
            uint phndl = 0;
            ResultInfo rslt = Vfi.OpenAlarm(openFlag, pszPath, pFilter, ref phndl);
            phvfi = phndl;
            return rslt;
        }

        public ResultInfo CMVfiReopenTag(uint hvfi, HisFilter pFilter)
        {
            return Vfi.ReOpenTag(hvfi, pFilter);
        }

        public ResultInfo CMVfiReopenAlarm(uint hvfi, LrmFilter pFilter)
        {
             return Vfi.ReOpenAlarm(hvfi, pFilter);
        }

        /// <summary>
        /// pulRecs goes in with the caller's value and comes back as Vfi leaves it. The buffer is
        /// passed without ref, so records arrive only by Vfi adding to this list.
        /// </summary>
        public ResultInfo CMVfiReadTag(uint hvfi, ref uint pulRecs, out List<VfiHis> pBuffer)
        {
            List<VfiHis> buffer = new List<VfiHis>();

            ResultInfo rslt = Vfi.ReadTag(hvfi, ref pulRecs, buffer);

            // On failure the caller gets null instead of a partly filled list, so a client must
            // check the result before using pBuffer.
            if(rslt.IsSuccessful)
                pBuffer = buffer;
            else 
                pBuffer = null;

            return rslt;


        }

        public ResultInfo CMVfiReadAlarm(uint hvfi, ref uint pulRecs, out List<VfiLrm> pBuffer)
        {
            
            List<VfiLrm> buffer = new List<VfiLrm>();

            ResultInfo rslt = Vfi.ReadAlarm(hvfi, ref pulRecs, buffer);

            // Same rule as the tag read: a null buffer unless rslt.IsSuccessful.
            if (rslt.IsSuccessful)
                pBuffer = buffer;
            else 
                pBuffer = null;

            return rslt;
        }

        public ResultInfo CMVfiWriteTag(uint hvfi, UInt16 stnId, uint ulRecs, List<VfiHis> pBuffer)
        {
            return Vfi.WriteTag(hvfi, stnId, ulRecs, pBuffer);
        }

        /// <summary>
        /// pulRecNo reports the record number Vfi writes back, or 0 if it is untouched. ulRecs and
        /// pBuffer are forwarded as given.
        /// </summary>
        public ResultInfo CMVfiWriteAlarm(uint hvfi, UInt16 stnId, uint ulRecs, List<VfiLrm> pBuffer, out uint pulRecNo)
        {
            uint recNo =0;
            ResultInfo rslt = Vfi.WriteAlarm(hvfi, stnId, ulRecs, pBuffer, ref recNo);
            pulRecNo = recNo;
            return rslt;
            
        }

        public ResultInfo CMVfiFlush(uint hvfi)
        {
            return Vfi.Flush(hvfi);
        }

        public ResultInfo CMVfiClose(uint hvfi)
        {
            return Vfi.Close(hvfi);
        }

        public ResultInfo CMVfiGetNumOfRecs(uint hvfi, out uint pulLen)
        {
            uint len = 0;
            ResultInfo rslt = Vfi.GetNumOfRecs(hvfi, ref len);
            pulLen = len;
            return rslt;
        }

        /// <summary>
        /// Needs no open handle; both lengths come from Vfi through zero-seeded locals.
        /// </summary>
        public ResultInfo CMVfiGetTagRecLength(out uint pulLenCM, out uint pulLenPriv)
        {
            uint cmLen = 0;
            uint cprivLen = 0;
            ResultInfo rslt = Vfi.GetTagRecLength(ref cmLen, ref cprivLen);
            pulLenCM = cmLen;
            pulLenPriv = cprivLen;
            return rslt;
        
        }

        public ResultInfo CMVfiGetAlarmRecLength(out uint pulLenCM, out uint pulLenPriv)
        {
            uint cmLen = 0;
            uint cprivLen = 0;
            ResultInfo rslt = Vfi.GetAlarmRecLength(ref cmLen, ref cprivLen);
            pulLenCM = cmLen;
            pulLenPriv = cprivLen;
            return rslt;

        }

        /// <summary>
        /// Unlike the tag and alarm length queries, this one takes an open handle.
        /// </summary>
        public ResultInfo CMVfiGetRecLengthEx(uint hvfi, out uint pulLen)
        {
            uint len=0;
            ResultInfo rslt = Vfi.GetRecLengthEx(hvfi, ref len);
            pulLen = len;
            return rslt;
        }

        /// <summary>
        /// major and minor are each 0 if Vfi does not write them, and no handle is needed.
        /// </summary>
        public ResultInfo CMVfiGetTagVersion(out ushort pusMajor, out ushort pusMinor)
        {
            ushort major =0;
            ushort minor=0;
            ResultInfo rslt= Vfi.GetTagVersion(ref major, ref minor);
            pusMajor = major;
            pusMinor = minor;
            return rslt;
        
        }

        public ResultInfo CMVfiGetAlarmVersion(out ushort pusMajor, out ushort pusMinor)
        {
            ushort major = 0;
            ushort minor = 0;
            ResultInfo rslt = Vfi.GetAlarmVersion(ref major, ref minor);
            pusMajor = major;
            pusMinor = minor;
            return rslt;
        }

        #endregion

    }
  
}
