using System;
using System.Collections.Generic;
using Welrevio.BO.CustomGrids;
using Welrevio.BO.Util;

namespace Welrevio.BLLCustomGrid
{
    /// <summary>
    /// A custom-grid data source exported by a plug-in (MEF) and looked up by its "Name" metadata.
    /// </summary>
    public interface IBLLCustomGridFunctionsDatasource
    {
        Dictionary<string, string> GetProperties();

        Dictionary<string, string> GetResults(FilterCustomGrid filterCustomGrid, ref uint totalRecords, ref uint totalPages, ref CustomGrid customGrid);

        void StopEvents(Guid controlId);
    }
}
