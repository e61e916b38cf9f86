/*
 * The error report a controller hands back when an action fails.
 */
using System;

namespace Welrevio.Models {
    public class ReportErrorModel {
        public bool IsSuccessful { get; set; }
        public int Status { get; set; }
        public string Message { get; set; }
        public Exception Exception { get; set; }
    }
}
