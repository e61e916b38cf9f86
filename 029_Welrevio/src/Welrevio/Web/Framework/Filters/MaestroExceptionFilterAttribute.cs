/*
 * Turns an unhandled action exception into an error result. AJAX requests get JSON; other requests
 * get the shared error view, with a ResultInfo placed in its ViewBag. Checks run in order: an
 * exception with a message key returns status 200 and a localized message built from its
 * parameters. One known fault message gives 500, timeouts give 504, other communication failures
 * give 503, and anything else gives 500. Each handled case marks the exception handled and logs
 * it, at Info for the first two cases and at Error for the rest.
 */
namespace Welrevio.Web.Framework.Filters
{
	using System;
	using System.Linq;
	using System.ServiceModel;
	using System.Web;
	using System.Web.Mvc;
	using System.Web.Routing;
	using Welrevio.BO;
	using NLog;
	using Framework.Localization;

	public class MaestroExceptionFilterAttribute : FilterAttribute, IExceptionFilter
	{
		private static Logger Logger = LogManager.GetCurrentClassLogger();

		public void OnException(ExceptionContext filterContext)
		{
			// An earlier filter has already produced a result, so it is left untouched.
			if (filterContext.ExceptionHandled)
			{
				return;
			}

			// Check to see what should be the resulting output
			if (filterContext.Exception is MaestroException)
			{
				var resultInfo = CreateResultInfo(filterContext.Exception as MaestroException);
				// Unlike the other branches, this answers 200, so the caller receives the
				// ResultInfo as an ordinary response.
				CreateResponse(filterContext, 200, resultInfo);
				Logger.LogException(LogLevel.Info, string.Format("Caught 'MaestroException'. The message was '{0}'", filterContext.Exception.Message), filterContext.Exception);
				return;
			}

			// FaultException derives from CommunicationException, so a fault with any other
			// message falls through to the 503 branch below.
			if (filterContext.Exception is FaultException)
			{
				var fex = filterContext.Exception as FaultException;
				switch (fex.Message)
				{
					case "FAIL_RETRIEVE_ALARM_FILTER":
						// This fault results from trying to process an alarm filter that is
						// too old and is trapped at the UI level where we want to remove this 
						// alarm filter reference from the user's list of alarm filters. There is 
						// nothing for an administrator to do or for a customer service rep to 
						// communicate to the user.
						//
						var  resultInfo1 =  new ResultInfo(-1, Localize.GetString(fex.Message),fex.Message);
						CreateResponse(filterContext,500,resultInfo1);
						Logger.LogException(LogLevel.Info, string.Format("Caught 'FaultException'. The message was '{0}'", fex.Message), filterContext.Exception);
						return;
				}
			}

			if (filterContext.Exception is TimeoutException)
			{
				var resultInfo = new ResultInfo(-1, Localize.GetString("SERVICE_TIMED_OUT"), "SERVICE_TIMED_OUT");
				CreateResponse(filterContext, 504, resultInfo);
				Logger.LogException(LogLevel.Error, string.Format("Caught 'TimeoutException'. The message was '{0}'", filterContext.Exception.Message), filterContext.Exception);
			}
			else if (filterContext.Exception is CommunicationException)
			{
				var resultInfo = new ResultInfo(-1, Localize.GetString("SERVICE_UNAVAILABLE"), "SERVICE_UNAVAILABLE");
				CreateResponse(filterContext, 503, resultInfo);
				Logger.LogException(LogLevel.Error, string.Format("Caught 'CommunicationException'. The message was '{0}'", filterContext.Exception.Message), filterContext.Exception);
			}
			else if (filterContext.Exception != null)
			{
				var resultInfo = new ResultInfo(-1, Localize.GetString("HTTP_GENERIC"), "HTTP_GENERIC");
				CreateResponse(filterContext, 500, resultInfo);
				Logger.LogException(LogLevel.Error, string.Format("Caught System.Exception. The message was '{0}'", filterContext.Exception.Message), filterContext.Exception);
			}
		}

		private ResultInfo CreateResultInfo(MaestroException ex)
		{
			// Each parameter is turned into its string form so it can be inserted into the
			// localized message for the key.
			var parameters = ((object[])ex.Params).Select(p => p.ToString()).ToArray();
			var message = string.Empty;

			message = Localize.GetString(
												  ex.MessageKey,
												  parameters);
			var resultInfo = new ResultInfo(ex.ErrorCode, message, ex.MessageKey);
			return resultInfo;
		}

		private void CreateResponse(ExceptionContext filterContext, int statusCode, ResultInfo ri)
		{
			if (filterContext.HttpContext.Request.IsAjaxRequest())
			{
				// AllowGet lets the JSON error also be returned for GET requests.
				filterContext.Result = new JsonResult
				{
					Data = ri,
					JsonRequestBehavior = JsonRequestBehavior.AllowGet
				};
			}
			else
			{
				filterContext.Result = new ViewResult { ViewName = "Welrevio.Web.Framework.Views.Error" };
				((dynamic)((ViewResult)filterContext.Result).ViewBag).ResultInfo = ri;
			}

			// Setting ExceptionHandled keeps the framework from treating the exception as
			// unhandled after this result is chosen.
			filterContext.HttpContext.Response.StatusCode = statusCode;
			filterContext.ExceptionHandled = true;
		}
	}
}
