/*
 * A JsonResult for large data (whole grids, filter lists): the serializer's length and recursion
 * limits are raised to the largest values, where JsonResult keeps JavaScriptSerializer's defaults.
 */
using System;
using System.Web.Mvc;
using System.Web.Script.Serialization;

namespace Welrevio.Web.Framework.Controllers {
    public class LargeJsonResult : JsonResult {
        /// <summary>
        /// Follows JsonResult's own steps (null check, GET check, content type, encoding) but
        /// serializes with its own JavaScriptSerializer so that the limits can be raised.
        /// </summary>
        public override void ExecuteResult(ControllerContext context) {
            if (context == null) {
                throw new ArgumentNullException("context");
            }
            // A GET is refused unless JsonRequestBehavior is AllowGet; other methods pass.
            if (JsonRequestBehavior == JsonRequestBehavior.DenyGet && string.Equals(context.HttpContext.Request.HttpMethod, "GET", StringComparison.OrdinalIgnoreCase)) {
                throw new InvalidOperationException("This request has been blocked because sensitive information could be disclosed to third party web sites when this is used in a GET request. To allow GET requests, set JsonRequestBehavior to AllowGet.");
            }
            var response = context.HttpContext.Response;
            // An empty ContentType falls back to application/json. ContentEncoding is set only
            // when one is given.
            response.ContentType = string.IsNullOrEmpty(ContentType) ? "application/json" : ContentType;
            if (ContentEncoding != null) {
                response.ContentEncoding = ContentEncoding;
            }
            // Null Data writes an empty body with the headers set above.
            if (Data != null) {
                // Both limits are set to int.MaxValue, where the defaults throw for longer or
                // deeper output.
                var serializer = new JavaScriptSerializer { MaxJsonLength = int.MaxValue, RecursionLimit = int.MaxValue };
                response.Write(serializer.Serialize(Data));
            }
        }
    }
}
