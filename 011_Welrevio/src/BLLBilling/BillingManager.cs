/*
 * Builds one bill grid per contract of an object for a date range, or returns a result code when
 * authorization, lookup or evaluation fails. The public CalculateBill checks the caller, loads the
 * localized "Bill" grid definition and keeps only contracts whose dates overlap the range. For
 * each contract it calls the private CalculateBill on that contract's tariff. That method selects
 * seasonal periods, charges and special periods, then turns each charge into a row through
 * CalculateChargeAmount, EvaluateFormula and CalcBillData. Every formula or condition goes through
 * EvaluateComputedData and counts only when exactly one value comes back. The single shared
 * instance keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Welrevio.BLLCore;
using Welrevio.BO.Billing;
using Welrevio.BO.Objects;
using Welrevio.BO.UI.Grid;
using Welrevio.BO.Util;
using Welrevio.BO.CustomDataSources;
using Welrevio.BO.SystemTypes;
using Welrevio.BO;
using Welrevio.BO.CustomGrids;
using Welrevio.BLLCustomGrid;
using Welrevio.BO.Security.Maestro;
using Welrevio.BO.Security;
using Welrevio.BO.CustomPeriods;
using System.Runtime.CompilerServices;

namespace Welrevio.BLLBilling
{
	/// <summary>
	/// BillingManager class. Contains all billing functions
	/// </summary>
	public class BillingManager
	{

		protected static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Created on the first GetManager call and then reused by every caller.
		/// </summary>
		private static BillingManager _instance = null;

		/// <summary>
		/// Original Constructor, has no use, because BillingManager is a Singleton
		/// </summary>
		protected BillingManager()
		{
		}

		/// <summary>
		/// Gets the instance of this manager.
		/// Do NOT use the constructor!
		/// </summary>
		/// <returns>Manager</returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static BillingManager GetManager()
		{
			if (BillingManager._instance == null)
			{
				BillingManager._instance = new BillingManager();
			}
			return BillingManager._instance;
		}

		/// <summary>
		/// Calculate the bill for the given object (grid)
		/// </summary>
		/// <param name="userGuid">User that wants to calculate the bill</param>
		/// <param name="objectInstanceId">Object for wich to compute the bill</param>
		/// <param name="startDate">Start date</param>
		/// <param name="endDate">End date</param>
		/// <returns>Success</returns>
		public GridResultInfo<CustomGrid> CalculateBill(Guid userGuid, int objectInstanceId, DateTime startDate, DateTime endDate)
		{
			GridResultInfo<CustomGrid> result = null;
			// Refused access and an unknown user both return NOT_AUTHORIZED before any billing
			// data is read.
			if (!BLLManager.GetManager().IsAuthorized(objectInstanceId, userGuid, TaskTypes.Get))
			{
				BillingManager.logger.Error(String.Concat(new object[]
				{
					"Unauthorized attempt from user '", 
					userGuid, 
					"' to calculate bill on object '", 
					objectInstanceId, 
					"'."
				}));
				return new GridResultInfo<CustomGrid>(null, Results.NOT_AUTHORIZED, 0u, 0u);
			}
			// The user's LanguageID selects the language of the grid definition fetched for each
			// contract.
			UserMaestro userMaestro = BLLManager.GetManager().GetUserMaestro(userGuid, -1);
			if (userMaestro == null)
			{
				BillingManager.logger.Error(String.Concat(new object[]
				{
					"Unauthorized attempt from user '", 
					userGuid, 
					"' to calculate bill on object '", 
					objectInstanceId, 
					"'."
				}));
				return new GridResultInfo<CustomGrid>(null, Results.NOT_AUTHORIZED, 0u, 0u);
			}
			int languageID = userMaestro.LanguageID ?? -1;
			// The "Bill" grid is looked up once, and its ID later selects the definition copied
			// into every contract's grid; if it is missing, the whole call fails with NOT_FOUND.
			EntityBase entityBase = BLLManager.GetManager().Get(-1, -1, CommonSystemTypesID.CustomGrid, -2, "Bill");
			if (entityBase == null)
			{
				BillingManager.logger.Error("No custom Grid named 'Bill' found");
				return new GridResultInfo<CustomGrid>(null, Results.NOT_FOUND, 0u, 0u);
			}
			BLLManager.GetManager().GetObjectInstanceBase(objectInstanceId, languageID);
			CustomGrid customGrid = new CustomGrid();
			// Asks for contracts that have the object as a child and an Organization reference.
			FilterBase filterBase = new FilterBase
			{
				CommonSystemTypesID = new CommonSystemTypesID?(CommonSystemTypesID.BillingContract),
				ChildObjectInstanceId = new int?(objectInstanceId),
				ReferenceId = new SystemObjectTypeReferenceID?(SystemObjectTypeReferenceID.Organization)
			};
			GridResultInfo<EntityBase> byFilters = BLLManager.GetManager().GetByFilters(userGuid, filterBase);
			if (byFilters.IsSuccessful)
			{
				List<BillingContract> list = new List<BillingContract>();
				foreach (BillingContract current in from e in byFilters.ResultArray
				select (BillingContract)e)
				{
					// Overlap test, also used for charges: keep the item when it starts in [start,
					// end), ends in (start, end], or covers the whole range, and treat a missing
					// date as open-ended. For example, with a range of Jan 1 to Feb 1, a contract
					// from Dec 15 to Jan 10 is kept because it ends in the range, while one ending
					// exactly on Jan 1 is dropped.
					DateTime? contractStart = current.StartDate;
					DateTime? contractEnd = current.EndDate;
					bool startsInRange = contractStart.HasValue && contractStart.Value >= startDate && contractStart.Value < endDate;
					bool endsInRange = contractEnd.HasValue && contractEnd.Value <= endDate && contractEnd.Value > startDate;
					bool coversRange = (!contractStart.HasValue || contractStart.Value <= startDate) && (!contractEnd.HasValue || contractEnd.Value >= endDate);
					if (!startsInRange && !endsInRange && !coversRange)
					{
						continue;
					}
					list.Add(current);
				}
				// A successful query with no overlapping contract gives its own code, which is
				// kept apart from a failed query.
				if (list.Count == 0)
				{
					return new GridResultInfo<CustomGrid>(Results.Billing.OBJECT_HAS_NO_CONTRACT);
				}
				List<CustomGrid> list2 = new List<CustomGrid>();
				foreach (BillingContract current2 in list)
				{
					// A contract whose tariff cannot be loaded is skipped and adds no grid.
					Tariff tariff = BLLManager.GetManager().Get(current2.TariffId, -1, CommonSystemTypesID.Tariff, null, null) as Tariff;
					if (tariff != null)
					{
						ResultInfo resultInfo = this.CalculateBill(tariff, current2, startDate, endDate, userGuid);
						// The first contract that fails aborts the whole call, and grids already
						// built for earlier contracts are dropped.
						if (!resultInfo.IsSuccessful)
						{
							return new GridResultInfo<CustomGrid>(null, 0u, 0u, resultInfo.ResultCode, resultInfo.Message, resultInfo.TextKey);
						}
						// A definition is fetched for each contract so that each grid can carry
						// its own DisplayName and Rows.
						CustomGrid customGridDefinition = BLLCustomGridManager.GetManager().GetCustomGridDefinition(new FilterCustomGrid
						{
							CustomGridIdentifier = string.Concat(entityBase.ID),
							UserGuid = userGuid,
							LanguageId = languageID
						});
						customGridDefinition.Columns = customGridDefinition.CustomGridColumns;
						// Only applies when there are at least five columns. CalcBillData fills
						// row values as Name, Amount, UnitPrice, Price, VAT, so indices 2 to 4 are
						// the money columns and take the tariff currency.
						if (customGridDefinition.Columns.Count > 4)
						{
							customGridDefinition.Columns[2].UnitID = tariff.CurrencyId;
							customGridDefinition.Columns[3].UnitID = tariff.CurrencyId;
							customGridDefinition.Columns[4].UnitID = tariff.CurrencyId;
						}
						customGridDefinition.DisplayName = current2.Name;
						customGridDefinition.Rows = (resultInfo.Object as List<CustomGridRow>);
						list2.Add(customGridDefinition);
					}
				}
				// The total count is the number of grids built, and the result code is the one
				// from the contract query.
				result = new GridResultInfo<CustomGrid>(list2, (uint)list2.Count, 1u, byFilters.ResultCode, byFilters.Message, byFilters.TextKey);
			}
			else
			{
				result = new GridResultInfo<CustomGrid>(null, 0u, 0u, byFilters.ResultCode, byFilters.Message, byFilters.TextKey);
			}
			return result;
		}

		/// <summary>
		/// Calculates the bill for the specified tariff and contract.
		/// </summary>
		/// <param name="tariff">The tariff.</param>
		/// <param name="contract">The contract.</param>
		/// <param name="startDate">The start date.</param>
		/// <param name="endDate">The end date.</param>
		/// <returns>The result</returns>
		private ResultInfo CalculateBill(Tariff tariff, BillingContract contract, DateTime startDate, DateTime endDate, Guid userGuid)
		{
			// Each charge's amount result replaces this value, so on success the returned result
			// is the last one from CalculateChargeAmount, with the rows attached as Object.
			ResultInfo resultInfo = Results.SUCCESS;
			List<Period> list = new List<Period>();
			foreach (CustomPeriod current in tariff.Calendar.Seasons)
			{
				foreach (Period current2 in current.Periods)
				{
					// Each season period is resolved against startDate into a from/to pair. A
					// missing bound becomes MinValue or MaxValue, so the overlap rule used for
					// contracts applies here with open ends.
					DateTime?[] array = CustomPeriodHelper.EvaluateToDateTime(current2, current.Selections, startDate);
					DateTime dateTime = array[0].HasValue ? array[0].Value : DateTime.MinValue;
					DateTime dateTime2 = array[1].HasValue ? array[1].Value : DateTime.MaxValue;
					if (((dateTime >= startDate && dateTime < endDate) || (dateTime2 <= endDate && dateTime2 > startDate)) || (dateTime <= startDate && dateTime2 >= endDate))
					{
						list.Add(current2);
					}
				}
			}
			// A charge must overlap the range by its own dates and must have no time of use or a
			// time of use among the periods kept above.
			List<TariffCharge> list2 = new List<TariffCharge>();
			foreach (TariffCharge current3 in tariff.Charges)
			{
				DateTime? chargeStart = current3.StartDate;
				DateTime? chargeEnd = current3.EndDate;
				bool startsInRange = chargeStart.HasValue && chargeStart.Value >= startDate && chargeStart.Value < endDate;
				bool endsInRange = chargeEnd.HasValue && chargeEnd.Value <= endDate && chargeEnd.Value > startDate;
				bool coversRange = (!chargeStart.HasValue || chargeStart.Value <= startDate) && (!chargeEnd.HasValue || chargeEnd.Value >= endDate);
				if (!startsInRange && !endsInRange && !coversRange)
				{
					continue;
				}
				if (current3.TimeOfUse == null || list.Contains(current3.TimeOfUse))
				{
					list2.Add(current3);
				}
			}
			// The object supplies the timezone used by every evaluation below; if it is missing,
			// nothing is billed.
			ObjectInstanceBase objectInstanceBase = BLLManager.GetManager().Get(contract.ObjectInstanceID, -1, CommonSystemTypesID.ObjectInstance, null, null) as ObjectInstanceBase;
			if (objectInstanceBase == null)
			{
				return Results.OBJECT_INSTANCE_ID_DOES_NOT_EXIST;
			}
			// A special period is kept when its condition holds over the full range; a null or
			// inconclusive condition counts as true.
			List<TariffSpecialPeriod> list3 = new List<TariffSpecialPeriod>();
			foreach (TariffSpecialPeriod current4 in tariff.Calendar.SpecialPeriods)
			{
				if (this.CheckCondition(contract.ObjectInstanceID, objectInstanceBase.TimezoneID, current4.Condition, startDate, endDate, userGuid))
				{
					list3.Add(current4);
				}
			}
			List<CustomGridRow> list4 = new List<CustomGridRow>();
			double num = 0.0;
			// Rows follow ascending charge Order.
			foreach (TariffCharge current5 in 
				from e in list2
				orderby e.Order
				select e)
			{
				if (!this.CheckChargeCondition(contract.ObjectInstanceID, objectInstanceBase.TimezoneID, current5, startDate, endDate, userGuid))
				{
					continue;
				}
				// A charge without a time of use is billed over the full range.
				bool flag = current5.TimeOfUse == null;
				DateTime dateTime = startDate;
				DateTime dateTime2 = endDate;
				if (!flag)
				{
					// The time-of-use bounds are evaluated against the range, and a null result
					// falls back to the range bound. The charge applies when its window covers the
					// range or one of its ends falls strictly inside the range, and the billed
					// window is clipped to the range. For example, with a range of Jan 1 to Feb 1,
					// a window from Jan 10 to Mar 1 bills Jan 10 to Feb 1, while a window from Mar
					// 1 to Apr 1 gives no row.
					DateTime altValue = CustomPeriodHelper.Evaluate(current5.TimeOfUse.FromExpression, new DateTime?(startDate)) ?? startDate;
					DateTime altValue2 = CustomPeriodHelper.Evaluate(current5.TimeOfUse.ToExpression, new DateTime?(endDate)) ?? endDate;
					flag = (((altValue <= startDate && altValue2 >= endDate) || (altValue > startDate && altValue < endDate)) || (altValue2 > startDate && altValue2 < endDate));
					dateTime = ((altValue > startDate && altValue < endDate) ? altValue : startDate);
					dateTime2 = ((altValue2 > startDate && altValue2 < endDate) ? altValue2 : endDate);
				}
				if (flag)
				{
					// The amount uses the clipped window, and a failure stops billing for this
					// tariff.
					resultInfo = this.CalculateChargeAmount(contract.ObjectInstanceID, objectInstanceBase.TimezoneID, current5, list3, dateTime, dateTime2, userGuid, out num);
					if (resultInfo.IsFailure)
					{
						return resultInfo;
					}
					// The unit price comes from its formula, then from the charge's fixed
					// UnitPrice, then defaults to 1.0. The tax rate comes from its formula, then
					// from the fixed TaxRate, then defaults to 0.0. Both formulas are evaluated
					// over the full range, not the clipped window.
					double altValue3 = this.EvaluateFormula(contract.ObjectInstanceID, objectInstanceBase.TimezoneID, current5.UnitPriceFormula, startDate, endDate, userGuid) ?? current5.UnitPrice ?? 1.0;
					double altValue4 = this.EvaluateFormula(contract.ObjectInstanceID, objectInstanceBase.TimezoneID, current5.TaxRateFormula, startDate, endDate, userGuid) ?? current5.TaxRate ?? 0.0;
					list4.Add(BillingManager.CalcBillData(num, current5, altValue3, altValue4));
				}
			}
			resultInfo.Object = list4;
			return resultInfo;
		}

		/// <summary>
		/// Returns the first element of the single evaluated value, or null when there is no
		/// formula or the evaluation does not yield exactly one set with one value that has a first
		/// element, so the caller uses its fallback.
		/// </summary>
		private double? EvaluateFormula(int objectInstanceId, int timezoneId, ComputedData formula, DateTime startDate, DateTime endDate, Guid userGuid)
		{
			double? result = null;
			if (formula != null)
			{
				List<EvaluatedValues> evaluatedValues = BLLCustomGridManager.GetManager().EvaluateComputedData(formula.ID, objectInstanceId, null, startDate, endDate, null, false, userGuid, timezoneId);
				if (evaluatedValues.Count == 1 && evaluatedValues.First<EvaluatedValues>().ArchivedValues.Values.Count == 1 && evaluatedValues.First<EvaluatedValues>().ArchivedValues.Values.First<ObjectHistoryValue>().Value[0].HasValue)
				{
					result = new double?(evaluatedValues.First<EvaluatedValues>().ArchivedValues.Values.First<ObjectHistoryValue>().Value[0].Value);
				}
			}
			return result;
		}

		/// <summary>
		/// Price is unitPrice times amount, and VAT is Price times taxRate, so taxRate acts as a
		/// fraction. For example, an amount of 120 at 0.25 with a rate of 0.2 gives a Price of 30
		/// and VAT of 6. The row keeps the named values under "Bill" and the same values in order
		/// in RawValue.
		/// </summary>
		private static CustomGridRow CalcBillData(double amount, TariffCharge charge, double unitPrice, double taxRate)
		{
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add("Name", charge.Name);
			dictionary.Add("Amount", amount);
			dictionary.Add("UnitPrice", unitPrice);
			dictionary.Add("Price", unitPrice * amount);
			dictionary.Add("VAT", unitPrice * amount * taxRate);
			CustomGridRow customGridRow = new CustomGridRow();
			customGridRow.Value.Add("Bill", dictionary);
			customGridRow.RawValue.AddRange(dictionary.Values);
			return customGridRow;
		}

		/// <summary>
		/// Defaults to true and becomes false only when exactly one value comes back and that value
		/// is zero, since Convert.ToBoolean treats any nonzero number as true.
		/// </summary>
		private bool CheckCondition(int objectInstanceId, int timezoneId, ComputedData conditionExpression, DateTime startDate, DateTime endDate, Guid userGuid)
		{
			bool result = true;
			if (conditionExpression != null)
			{
				List<EvaluatedValues> evaluatedValues = BLLCustomGridManager.GetManager().EvaluateComputedData(conditionExpression.ID, objectInstanceId, null, startDate, endDate, null, false, userGuid, timezoneId);
				if (evaluatedValues.Count == 1 && evaluatedValues.First<EvaluatedValues>().ArchivedValues.Values.Count == 1 && evaluatedValues.First<EvaluatedValues>().ArchivedValues.Values.First<ObjectHistoryValue>().Value[0].HasValue)
				{
					result = Convert.ToBoolean(evaluatedValues.First<EvaluatedValues>().ArchivedValues.Values.First<ObjectHistoryValue>().Value[0].Value);
				}
			}
			return result;
		}

		/// <summary>
		/// Same rule as CheckCondition, but the charge's time of use is passed to the evaluation.
		/// </summary>
		private bool CheckChargeCondition(int objectInstanceId, int timezoneId, TariffCharge charge, DateTime startDate, DateTime endDate, Guid userGuid)
		{
			bool result = true;
			if (charge.Condition != null)
			{
				List<EvaluatedValues> evaluatedValues = BLLCustomGridManager.GetManager().EvaluateComputedData(charge.Condition.ID, objectInstanceId, null, startDate, endDate, charge.TimeOfUse, false, userGuid, timezoneId);
				if (evaluatedValues.Count == 1 && evaluatedValues.First<EvaluatedValues>().ArchivedValues.Values.Count == 1 && evaluatedValues.First<EvaluatedValues>().ArchivedValues.Values.First<ObjectHistoryValue>().Value[0].HasValue)
				{
					result = Convert.ToBoolean(evaluatedValues.First<EvaluatedValues>().ArchivedValues.Values.First<ObjectHistoryValue>().Value[0].Value);
				}
			}
			return result;
		}

		/// <summary>
		/// Calculates the charge amount.
		/// </summary>
		/// <param name="objectInstanceId">The object instance id.</param>
		/// <param name="timezoneId">The timezone id.</param>
		/// <param name="charge">The charge.</param>
		/// <param name="specialDays">The special days.</param>
		/// <param name="amount">The amount.</param>
		/// <returns>The result</returns>
		private ResultInfo CalculateChargeAmount(int objectInstanceId, int timezoneId, TariffCharge charge, ICollection<TariffSpecialPeriod> specialDays, DateTime startDate, DateTime endDate, Guid userGuid, out double amount)
		{
			ResultInfo result = Results.SUCCESS;
			amount = 0.0;
			if (charge.Formula != null)
			{
				List<EvaluatedValues> list = BLLCustomGridManager.GetManager().EvaluateComputedData(charge.Formula.ID, objectInstanceId, null, startDate, endDate, charge.TimeOfUse, false, userGuid, timezoneId);
				if (list == null)
				{
					return result;
				}
				if (list.Count == 1 && list.First<EvaluatedValues>().ArchivedValues.Values.Count == 1 && list.First<EvaluatedValues>().ArchivedValues.Values.First<ObjectHistoryValue>().Value == null)
				{
					return Results.Billing.CHARGE_EVALUATION_ERROR.Format(new string[]
					{
						charge.Name, 
						charge.Formula.Formula
					});
				}
				if (list.Count == 1 && list.First<EvaluatedValues>().ArchivedValues.Values.Count == 1 && list.First<EvaluatedValues>().ArchivedValues.Values.First<ObjectHistoryValue>().Value[0].HasValue)
				{
					amount = list.First<EvaluatedValues>().ArchivedValues.Values.First<ObjectHistoryValue>().Value[0].Value;
				}
				// For a time-of-use charge, the formula is evaluated again over each special
				// period's own dates, not clipped to the window. The result is subtracted when the
				// period belongs to another time of use and added when it belongs to this one. For
				// example, 100 over the window, 10 for a period of another time of use and 4 for
				// one of this time of use give 100 - 10 + 4 = 94.
				if (charge.TimeOfUse != null)
				{
					foreach (TariffSpecialPeriod current in specialDays.Where((TariffSpecialPeriod e) => e.TimeOfUseId != charge.TimeOfUse.ID))
					{
						list = BLLCustomGridManager.GetManager().EvaluateComputedData(charge.Formula.ID, objectInstanceId, null, current.StartDate, current.EndDate, null, false, userGuid, timezoneId);
						if (list.Count == 1 && list.First<EvaluatedValues>().ArchivedValues.Values.Count == 1 && list.First<EvaluatedValues>().ArchivedValues.Values.First<ObjectHistoryValue>().Value[0].HasValue)
						{
							amount -= list.First<EvaluatedValues>().ArchivedValues.Values.First<ObjectHistoryValue>().Value[0].Value;
						}
					}
					foreach (TariffSpecialPeriod current2 in specialDays.Where((TariffSpecialPeriod e) => e.TimeOfUseId == charge.TimeOfUse.ID))
					{
						list = BLLCustomGridManager.GetManager().EvaluateComputedData(charge.Formula.ID, objectInstanceId, null, current2.StartDate, current2.EndDate, null, false, userGuid, timezoneId);
						if (list.Count == 1 && list.First<EvaluatedValues>().ArchivedValues.Values.Count == 1 && list.First<EvaluatedValues>().ArchivedValues.Values.First<ObjectHistoryValue>().Value[0].HasValue)
						{
							amount += list.First<EvaluatedValues>().ArchivedValues.Values.First<ObjectHistoryValue>().Value[0].Value;
						}
					}
				}
			}
			else
			{
				amount = 1.0;
			}
			return result;
		}
	}
}
