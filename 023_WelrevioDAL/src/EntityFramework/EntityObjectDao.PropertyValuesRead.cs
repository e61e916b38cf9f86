/*
 * Reads and writes property values in the ObjectPropertyValues table. Each row is keyed by object
 * instance, property definition and index, and holds a nullable float Value and a nullable string
 * StringValue. SetObjectPropertyValues is the write path: it stages non-empty values in a session
 * temp table with bulk copy, merges them into the table, then deletes the property definitions
 * whose incoming entries had no value at all. Reads come in two styles. One uses an
 * ObjectsEntities context with compiled queries whose results go through Mapper. The other opens a
 * SqlConnection from the provider part of ConnectionString and builds SimpleObjectPropertyValue
 * rows from five columns in a fixed order. The filtered readers join ObjectInstances to skip
 * deleted instances and to restrict by type and application, and ComparisonOperator and
 * InListParameters turn caller operator text and value lists into SQL fragments with numbered
 * parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NLog;
using Welrevio.Utilities;
using Welrevio.BO;
using Welrevio.BO.Objects;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data.EntityClient;
using System.Globalization;


namespace Welrevio.DAL.EntityFramework
{
	public partial class EntityObjectDao : IObjectDao
	{
		/// <summary>
		/// Upserts the given values and deletes the property definitions whose entries carry
		/// neither Value nor StringValue. Any exception is logged and turned into
		/// Results.UNEXPECTED_ERROR; otherwise it returns Results.SUCCESS. Staged rows take their
		/// instance ID from each item, while the delete uses the objectInstanceID argument.
		/// </summary>
		public ResultInfo SetObjectPropertyValues(int objectInstanceID, List<SimpleObjectPropertyValue> simpleObjectPropertyValues)
		{
			ResultInfo result = Results.SUCCESS;
			try
			{
                // ConnectionString is an entity connection string, so the inner provider string is
                // pulled out to open a plain ADO.NET connection for the temp table, bulk copy and
                // MERGE.
                EntityConnectionStringBuilder builder = new EntityConnectionStringBuilder(ConnectionString);
                SqlConnectionStringBuilder sqlBuilder = new SqlConnectionStringBuilder(builder.ProviderConnectionString);

                using (SqlConnection con = new SqlConnection(sqlBuilder.ConnectionString.ToString()))
                {
                    con.Open();

                    // A '#' table exists only in this connection's session, so the bulk copy,
                    // MERGE, delete and drop must all run on this same open connection.
                    string commandText = "CREATE TABLE #__TempObjectPropertyValues__ (\n" +
												"[ObjectInstanceID] [int] NOT NULL,\n" +
												"[PropertyDefinitionID] [int] NOT NULL,\n" +
												"[Index] [int] NOT NULL,\n" +
												"[Value] [float] NULL,\n" +
												"[StringValue] [nvarchar](1000) NULL)";

                    // Set once the first property ID is appended to the delete clause. It also
                    // gates running the delete, because with no IDs commandText2 would end in "and
                    // ()".
                    bool bFirstValue = false;
                    // Example: instance 7 with empty entries for definitions 3 and 5 becomes "...
                    // ObjectInstanceID = 7 and (PropertyDefinitionID = 3 or PropertyDefinitionID =
                    // 5)". This removes every index of those definitions, not just the index
                    // given.
                    string commandText2 = "DELETE FROM [ObjectPropertyValues] WHERE ObjectInstanceID = " + objectInstanceID + " and (";

                    // Column order and types match the temp table (double maps to float), which
                    // matters because SqlBulkCopy without explicit mappings pairs columns by
                    // ordinal.
                    DataTable dt = new DataTable();
                    dt.Columns.Add(new DataColumn("ObjectInstanceID", typeof(int)));
                    dt.Columns.Add(new DataColumn("PropertyDefinitionID", typeof(int)));
                    dt.Columns.Add(new DataColumn("Index", typeof(int)));
                    dt.Columns.Add(new DataColumn("Value", typeof(double)));
                    dt.Columns.Add(new DataColumn("StringValue", typeof(string)));

                    foreach (SimpleObjectPropertyValue SOPV in simpleObjectPropertyValues)
                    {
                        // An entry counts as present if either part is non-null; present entries
                        // are staged for the upsert, and entries with both parts null only feed
                        // the delete list.
                        if ((SOPV.Value != null) || (SOPV.StringValue != null))
                        {
                            DataRow dr = dt.NewRow();
                            dr["ObjectInstanceID"] = SOPV.ObjectInstanceID;
                            dr["PropertyDefinitionID"] = SOPV.PropertyDefinitionID;
                            dr["Index"] = SOPV.Index;

                            if (SOPV.Value != null)
                            {
                                dr["Value"] = (double)SOPV.Value;
                            }
                            else
                            {
                                // DBNull is what a DataRow needs to hold a SQL NULL; a null
                                // double? cannot be stored directly.
                                dr["Value"] = DBNull.Value;
                            }
                            dr["StringValue"] = SOPV.StringValue;
                            dt.Rows.Add(dr);
                        }
                        else
                        {
                            // Only the first ID is appended without a leading "or".
                            if (!bFirstValue)
                            {
                                bFirstValue = true;
                                commandText2 += "PropertyDefinitionID = " + SOPV.PropertyDefinitionID;
                            }
                            else
                            {
                                commandText2 += " or PropertyDefinitionID = " + SOPV.PropertyDefinitionID;
                            }
                        }
                    }

                    commandText2 += ")";

                    // The temp table has to exist before the bulk copy writes into it.
                    SqlCommand cmd = new SqlCommand(commandText, con);
                    cmd.ExecuteNonQuery();

                    // The bulk copy is built on the already open connection so it can see the
                    // session's temp table.
                    using (var bulkCopy = new SqlBulkCopy(con))
                    {
                        bulkCopy.DestinationTableName = "#__TempObjectPropertyValues__";
                        bulkCopy.WriteToServer(dt);
                    }

                    // Rows match on the full three-part key. Matched rows get both value columns
                    // overwritten and LastChange stamped; new rows get TimestampGMT and LastChange
                    // set to the same UTC time. Rows of the instance that are absent from the
                    // source are left as they are.
                    cmd.CommandText = "MERGE INTO [ObjectPropertyValues] AS Target\n" +
									"USING #__TempObjectPropertyValues__ AS Source\n" +
									"ON Target.ObjectInstanceID = Source.ObjectInstanceID\n" +
										"and Target.PropertyDefinitionID = Source.PropertyDefinitionID\n" +
										"and Target.[Index] = Source.[Index]\n" +
									"WHEN MATCHED THEN\n" +
										"UPDATE SET Target.Value = Source.Value, Target.StringValue = Source.StringValue, Target.LastChange = GETUTCDATE()\n" +
									"WHEN NOT MATCHED BY Target THEN\n" +
										"INSERT (ObjectInstanceID,PropertyDefinitionID,[Index],TimestampGMT,LastChange,Value,StringValue) values (Source.ObjectInstanceID,Source.PropertyDefinitionID,Source.[Index],GETUTCDATE(),GETUTCDATE(),Source.Value,Source.StringValue);";
                    cmd.ExecuteNonQuery();

                    // The delete runs after the merge. If one definition appears both with values
                    // and with empty entries, every row of that definition is removed, including
                    // the ones just merged.
                    if (bFirstValue)
                    {
                        cmd.CommandText = commandText2;
                        cmd.ExecuteNonQuery();
                    }

                    // If any earlier step throws, the drop is skipped and control goes straight to
                    // the catch.
                    cmd.CommandText = "drop table #__TempObjectPropertyValues__";
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e)
			{
				logger.ErrorException("SetSimpleObjectPropertyValues failed for object instance: " + objectInstanceID + ": " + e.Message, e);
				return Results.UNEXPECTED_ERROR;
			}
			return result;
		}

        /// <summary>
        /// Returns the single mapped value for the pair. It returns null when no row exists, when
        /// mapping does not yield exactly one value, or on any exception. The context it creates is
        /// disposed in finally.
        /// </summary>
        public ObjectPropertyValue GetObjectPropertyValue(int objectInstanceID, int propertyDefinitionID)
        {
            ObjectsEntities daoContext = null;
            try
            {
                daoContext = new ObjectsEntities(ConnectionString);

                // Execute the query
                var q = _getObjectPropertyValuesByIDQuery.Invoke(daoContext, objectInstanceID, propertyDefinitionID);

                // Get the result
                if (q.Count() < 1)
                {
                    logger.Error("GetObjectPropertyValue failed : Object instance ID '{0}', property definition ID '{1}' does not exist in the database.", objectInstanceID, propertyDefinitionID);
                    return null;
                }

                // The Count() check above runs the query, and mapping enumerates the query result
                // again.
                var tmp = Mapper.Map(q);

                // More than one mapped value also yields null rather than picking one.
                if (tmp.Count() != 1)
                {
                    return null;
                }

                return tmp[0];
            }
            catch (Exception e)
            {
                logger.ErrorException("GetObjectPropertyValue failed for  Object instance ID '" + objectInstanceID + "', property definition ID '" + propertyDefinitionID + "': " + e.Message, e);
                return null;
            }
            finally
            {
                if (daoContext != null)
                {
                    daoContext.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns every property value, or null on failure. The return expression is evaluated
        /// before finally disposes the context, so Mapper.Map must have read the results by then.
        /// </summary>
        public ObjectPropertyValue[] GetObjectPropertyValues()
        {
            ObjectsEntities daoContext = null;
            try
            {
                daoContext = new ObjectsEntities(ConnectionString);
                return Mapper.Map(_getObjectPropertyValuesQuery.Invoke(daoContext));
            }
            catch (Exception e)
            {
                logger.ErrorException("GetObjectPropertyValues failed: " + e.Message, e);
                return null;
            }
            finally
            {
                if (daoContext != null)
                {
                    daoContext.Dispose();
                }
            }
        }

        /// <summary>
        /// Works on a context the caller owns and never disposes it. A context that is not
        /// ObjectsEntities fails the cast, which the catch logs and turns into null.
        /// </summary>
        public ObjectPropertyValue[] GetObjectPropertiesValues(IDisposable daoContext, int objectInstanceID)
        {
            ObjectsEntities nativeDaoContext = null;
            try
            {
                nativeDaoContext = (ObjectsEntities)daoContext;

                return Mapper.Map(_getObjectInstancePropertiesValuesByObjectInstanceIDQuery.Invoke(nativeDaoContext, objectInstanceID));
            }
            catch (Exception e)
            {
                logger.ErrorException("GetObjectPropertyValues failed for  Object instance ID '" + objectInstanceID + "': " + e.Message, e);
                return null;
            }
        }

        /// <summary>
        /// Unlike the entity-based readers, none of the raw SQL readers catch exceptions, so
        /// connection and query errors reach the caller. No matching rows give an empty array.
        /// </summary>
        public SimpleObjectPropertyValue[] GetSimpleObjectPropertiesValues(int objectInstanceID, int? propertyDefinitionId)
        {
            
            List<SimpleObjectPropertyValue> listSimpleObjectPropertyValues = new List<SimpleObjectPropertyValue>();
            EntityConnectionStringBuilder builder = new EntityConnectionStringBuilder(ConnectionString);
            SqlConnectionStringBuilder sqlBuilder = new SqlConnectionStringBuilder(builder.ProviderConnectionString);

			using (SqlConnection con = new SqlConnection(sqlBuilder.ConnectionString.ToString()))
			{

				con.Open();

				string commandText = "SELECT ObjectInstanceID, PropertyDefinitionID, [Index], Value, StringValue\n" +
										"FROM [ObjectPropertyValues]\n" +
										"WHERE ObjectInstanceID = " + objectInstanceID;

                // If a property definition ID is given, only that property is returned
                if (propertyDefinitionId != null)
                {
					// A null propertyDefinitionId returns every property and index of the
					// instance.
					commandText += " and PropertyDefinitionID = " + propertyDefinitionId.Value;
                }

				SqlCommand cmd = new SqlCommand(commandText, con);

				using (SqlDataReader rdr = cmd.ExecuteReader())
				{
					while (rdr.Read())
					{
                        // Ordinals 0–4 follow the SELECT column order. IsDBNull maps NULL Value or
                        // StringValue to null, while the first three columns must be non-null ints
                        // or GetInt32 throws.
                        listSimpleObjectPropertyValues.Add(
                                            new SimpleObjectPropertyValue(rdr.GetInt32(0),
                                                    rdr.GetInt32(1),
                                                    rdr.GetInt32(2),
                                                    (rdr.IsDBNull(3) == false) ? (double?)rdr.GetDouble(3) : null,
                                                    (rdr.IsDBNull(4) == false) ? rdr.GetString(4) : null));
					}
				}
			}
			return listSimpleObjectPropertyValues.ToArray();
        }

        /// <summary>
        /// Reads the whole table with no filter and no ORDER BY, so row order is whatever the
        /// server returns.
        /// </summary>
        public SimpleObjectPropertyValue[] GetSimpleObjectPropertiesValues()
        {

			List<SimpleObjectPropertyValue> listSimpleObjectPropertyValues = new List<SimpleObjectPropertyValue>();
			EntityConnectionStringBuilder builder = new EntityConnectionStringBuilder(ConnectionString);
			SqlConnectionStringBuilder sqlBuilder = new SqlConnectionStringBuilder(builder.ProviderConnectionString);

			using (SqlConnection con = new SqlConnection(sqlBuilder.ConnectionString.ToString()))
			{

				con.Open();

				string commandText = "SELECT ObjectInstanceID, PropertyDefinitionID, [Index], Value, StringValue FROM [ObjectPropertyValues]";

				SqlCommand cmd = new SqlCommand(commandText, con);

				using (SqlDataReader rdr = cmd.ExecuteReader())
				{
					while (rdr.Read())
					{
						listSimpleObjectPropertyValues.Add(
											new SimpleObjectPropertyValue(rdr.GetInt32(0),
													rdr.GetInt32(1),
													rdr.GetInt32(2),
													(rdr.IsDBNull(3) == false) ? (double?)rdr.GetDouble(3) : null,
													(rdr.IsDBNull(4) == false) ? rdr.GetString(4) : null));
					}
				}
			}
			return listSimpleObjectPropertyValues.ToArray();
        }

        /// <summary>
        /// Returns values of non-deleted instances of one type. The first column is oi.ID, which
        /// the join makes equal to op.ObjectInstanceID.
        /// </summary>
        public SimpleObjectPropertyValue[] GetSimpleObjectPropertiesValues(int objectTypeID, int applicationID, int fromObjectInstanceID, int toObjectInstanceID)
        {
            List<SimpleObjectPropertyValue> listSimpleObjectPropertyValues = new List<SimpleObjectPropertyValue>();
            EntityConnectionStringBuilder builder = new EntityConnectionStringBuilder(ConnectionString);
            SqlConnectionStringBuilder sqlBuilder = new SqlConnectionStringBuilder(builder.ProviderConnectionString);

            using (SqlConnection con = new SqlConnection(sqlBuilder.ConnectionString.ToString()))
            {
                con.Open();

                // Added "oi.Deleted = 0 and"
                string commandText = "SELECT oi.ID, op.PropertyDefinitionID, op.[Index], op.Value, op.StringValue\n" +
										"FROM [ObjectInstances] oi\n" +
										"INNER JOIN [ObjectPropertyValues] op\n" +
										"on oi.ID = op.ObjectInstanceID\n" +
										"where oi.Deleted = 0 and oi.ObjectTypeID = " + objectTypeID;

                // -1 means any application. Any other ID also keeps instances whose ApplicationID
                // is NULL.
                if (applicationID != -1)
                {
                    commandText += " and (oi.ApplicationID IS NULL or oi.ApplicationID = " + applicationID + ")";
                }

                // A toObjectInstanceID of -1 leaves the range open-ended. BETWEEN is inclusive, so
                // from 100 to 199 keeps both 100 and 199, and from 100 with -1 gives "oi.ID >=
                // 100".
                if (toObjectInstanceID != -1)
                {
                    commandText += " and oi.ID between " + fromObjectInstanceID + " and " + toObjectInstanceID;
                }
                else
                {
                    commandText += " and oi.ID >= " + fromObjectInstanceID;
                }

                SqlCommand cmd = new SqlCommand(commandText, con);

                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        listSimpleObjectPropertyValues.Add(
                                            new SimpleObjectPropertyValue(rdr.GetInt32(0),
                                                    rdr.GetInt32(1),
                                                    rdr.GetInt32(2),
                                                    (rdr.IsDBNull(3) == false) ? (double?)rdr.GetDouble(3) : null,
                                                    (rdr.IsDBNull(4) == false) ? rdr.GetString(4) : null));
                    }
                }
            }
            return listSimpleObjectPropertyValues.ToArray();

        }

        /// <summary>
        /// op1 supplies the returned rows. op2 is joined only when both queryPropertyId and
        /// queryPropertyValue are given, keeping instances that have that property with exactly
        /// that numeric value. If only one of the two is given, no filter is applied.
        /// </summary>
        public SimpleObjectPropertyValue[] GetSimpleObjectPropertiesValuesByNumericalFilter(int objectTypeID, int applicationID, int? returnedPropertyId = null, int? queryPropertyId = null, double? queryPropertyValue = null)
        {
            List<SimpleObjectPropertyValue> listSimpleObjectPropertyValues = new List<SimpleObjectPropertyValue>();
            EntityConnectionStringBuilder builder = new EntityConnectionStringBuilder(ConnectionString);
            SqlConnectionStringBuilder sqlBuilder = new SqlConnectionStringBuilder(builder.ProviderConnectionString);

            using (SqlConnection con = new SqlConnection(sqlBuilder.ConnectionString.ToString()))
            {
                con.Open();

                string commandText = "SELECT op1.ObjectInstanceID, op1.PropertyDefinitionID, op1.[Index], op1.Value, op1.StringValue\n" +
										"FROM [ObjectPropertyValues] op1\n" +
										"INNER JOIN [ObjectInstances] oi ON oi.ID = op1.ObjectInstanceID";

                // This condition appears three times (join, WHERE, parameter), and the three must
                // stay identical or the SQL would reference a missing alias or parameter.
                if (queryPropertyId != null  && queryPropertyValue != null)
                {
                    commandText += " INNER JOIN [ObjectPropertyValues] op2 on op1.ObjectInstanceID = op2.ObjectInstanceID";
                }

                // Added "oi.Deleted = 0 and"
                commandText += " where oi.Deleted = 0 and oi.ObjectTypeID = " + objectTypeID;

                if (applicationID != -1)
                {
                    commandText += " and (oi.ApplicationID IS NULL or oi.ApplicationID = " + applicationID + ")";
                }

                // Without returnedPropertyId, every property row of each matching instance is
                // returned, unordered.
                if (returnedPropertyId != null)
                {
                    commandText += " and op1.PropertyDefinitionID = " + returnedPropertyId.Value;
                }

                if (queryPropertyId != null && queryPropertyValue != null)
                {
                    commandText += "   and op2.PropertyDefinitionID = " + queryPropertyId.Value + " and op2.Value = @queryPropertyValue";
                }

                if (returnedPropertyId != null)
                {
                    commandText += " ORDER BY op1.Value";
                }

                SqlCommand cmd = new SqlCommand(commandText, con);

                if (queryPropertyId != null && queryPropertyValue != null)
                {
                    // The value goes in as a parameter and is compared with '=', so it must match
                    // the stored float exactly.
                    cmd.Parameters.AddWithValue("@queryPropertyValue", queryPropertyValue.Value);
                }

                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        listSimpleObjectPropertyValues.Add(
                                            new SimpleObjectPropertyValue(rdr.GetInt32(0),
                                                    rdr.GetInt32(1),
                                                    rdr.GetInt32(2),
                                                    (rdr.IsDBNull(3) == false) ? (double?)rdr.GetDouble(3) : null,
                                                    (rdr.IsDBNull(4) == false) ? rdr.GetString(4) : null));
                    }
                }
            }
            return listSimpleObjectPropertyValues.ToArray();
        }

        /// <summary>
        /// Same shape as the numerical variant, but it matches StringValue with LIKE, so the
        /// caller's % and _ act as wildcards. Results are ordered by StringValue when a returned
        /// property is set.
        /// </summary>
        public SimpleObjectPropertyValue[] GetSimpleObjectPropertiesValuesByStringFilter(int objectTypeID, int applicationID, int? returnedPropertyId = null, int? queryPropertyId = null, string queryPropertyValue = null)
        {
            List<SimpleObjectPropertyValue> listSimpleObjectPropertyValues = new List<SimpleObjectPropertyValue>();
            EntityConnectionStringBuilder builder = new EntityConnectionStringBuilder(ConnectionString);
            SqlConnectionStringBuilder sqlBuilder = new SqlConnectionStringBuilder(builder.ProviderConnectionString);

			using (SqlConnection con = new SqlConnection(sqlBuilder.ConnectionString.ToString()))
			{
				con.Open();

				string commandText = "SELECT op1.ObjectInstanceID, op1.PropertyDefinitionID, op1.[Index], op1.Value, op1.StringValue\n" +
										"FROM [ObjectPropertyValues] op1\n" +
										"INNER JOIN [ObjectInstances] oi ON oi.ID = op1.ObjectInstanceID";

				if (queryPropertyId != null && queryPropertyValue != null)
				{
					commandText += " INNER JOIN [ObjectPropertyValues] op2 on op1.ObjectInstanceID = op2.ObjectInstanceID";
				}

				commandText += " where oi.Deleted = 0 and oi.ObjectTypeID = " + objectTypeID;

				if (applicationID != -1)
				{
					commandText += " and (oi.ApplicationID IS NULL or oi.ApplicationID = " + applicationID + ")";
				}

				if (returnedPropertyId != null)
				{
					commandText += " and op1.PropertyDefinitionID = " + returnedPropertyId.Value;
				}

				if (queryPropertyId != null && queryPropertyValue != null)
				{
					commandText += "   and op2.PropertyDefinitionID = " + queryPropertyId.Value + " and op2.StringValue like @queryPropertyValue";
				}

				if (returnedPropertyId != null)
				{
					commandText += " ORDER BY op1.StringValue";
				}

				SqlCommand cmd = new SqlCommand(commandText, con);

				if (queryPropertyId != null && queryPropertyValue != null)
				{
					cmd.Parameters.AddWithValue("@queryPropertyValue", queryPropertyValue);
				}

				using (SqlDataReader rdr = cmd.ExecuteReader())
				{
					while (rdr.Read())
					{
						listSimpleObjectPropertyValues.Add(
											new SimpleObjectPropertyValue(rdr.GetInt32(0),
													rdr.GetInt32(1),
													rdr.GetInt32(2),
													(rdr.IsDBNull(3) == false) ? (double?)rdr.GetDouble(3) : null,
													(rdr.IsDBNull(4) == false) ? rdr.GetString(4) : null));
					}
				}
			}
			return listSimpleObjectPropertyValues.ToArray();
        }

        /// <summary>
        /// Each filter tuple holds: Item1, a property definition ID or -2 for the instance name;
        /// Item2, a numeric value; Item3, a string value or value list; Item4, operator text or
        /// null. All filters are ANDed. Each non-name filter gets its own join alias op2, op3, … in
        /// list order.
        /// </summary>
        public SimpleObjectPropertyValue[] GetSimpleObjectPropertiesValuesByFilter(int objectTypeID, int applicationID, List<Tuple<int, double?, string, string>> filters, int? returnedPropertyId = null, bool bOrderAsc = true, int? count = null, bool bOrderByInstanceName = false)
        {
            List<SimpleObjectPropertyValue> listSimpleObjectPropertyValues = new List<SimpleObjectPropertyValue>();
            EntityConnectionStringBuilder builder = new EntityConnectionStringBuilder(ConnectionString);
            SqlConnectionStringBuilder sqlBuilder = new SqlConnectionStringBuilder(builder.ProviderConnectionString);

			using (SqlConnection con = new SqlConnection(sqlBuilder.ConnectionString.ToString()))
			{

				con.Open();

				List<SqlParameter> parameters = new List<SqlParameter>();

				string commandText = "SELECT";
				// TOP limits rows, not instances. Without returnedPropertyId, one instance can
				// fill several of the counted rows.
				if (count != null)
					commandText += " TOP " + count.Value;

				// Added oi.Deleted = 0, since all queries join with Instances
				commandText += " op1.ObjectInstanceID, op1.PropertyDefinitionID, op1.[Index], op1.Value, op1.StringValue\n" +
								"FROM [ObjectPropertyValues] op1\n" +
								"INNER JOIN [ObjectInstances] oi ON oi.ID = op1.ObjectInstanceID";


				// In the concatenation, "op" + opNumber is read before opNumber++ increments, so
				// both mentions of the alias in one statement share the same number.
				int opNumber = 2;
				foreach (var filter in filters)
				{
					if (filter.Item1 != -2) // name filter doesn't need joining - it's not part of this table
						commandText += " INNER JOIN [ObjectPropertyValues] op" + opNumber + " on op1.ObjectInstanceID = op" + opNumber++ + ".ObjectInstanceID";
				}

				commandText += " where oi.Deleted = 0 and oi.ObjectTypeID = " + objectTypeID;

				if (applicationID != -1)
				{
					commandText += " and (oi.ApplicationID IS NULL or oi.ApplicationID = " + applicationID + ")";
				}

				if (returnedPropertyId != null)
				{
					commandText += " and op1.PropertyDefinitionID = " + returnedPropertyId.Value;
				}

				// The alias counter restarts at 2 and skips -2 filters exactly as the join loop
				// did, so WHERE clauses line up with joins. Example: filters (10,5.0,null,null),
				// (-2,null,"A%",null), (11,null,"x",">") give "op2.PropertyDefinitionID = 10 and
				// op2.Value = @p0", "oi.Name like @p1", "op3.PropertyDefinitionID = 11 and
				// op3.StringValue > @p2".
				opNumber = 2;
				foreach (var filter in filters)
				{
					if (filter.Item1 != -2)
					{
						if (filter.Item2 != null)
						{
							if (filter.Item4 == null)
							{
								// The parameter name is built from parameters.Count before the
								// Add, so the name and its list position stay in step.
								commandText += " and op" + opNumber + ".PropertyDefinitionID = " + filter.Item1 + " and op" + opNumber++ + ".Value = @p" + parameters.Count;
								parameters.Add(new SqlParameter("@p" + parameters.Count, filter.Item2.Value));
							}
							else if (filter.Item4.Contains("in") && filter.Item3 != null)
							{
								// Reached only when Item2 is non-null, even though Item2's value
								// is unused here; Item3 supplies the list. With one earlier
								// parameter, "(1, 2.5)" becomes "in (@p1, @p2)".
								string inOperator = ComparisonOperator(filter.Item4);
								commandText += " and op" + opNumber + ".PropertyDefinitionID = " + filter.Item1 + " and op" + opNumber++ + ".Value " + inOperator + " " + InListParameters(filter.Item3, parameters);
							}
							else
							{
								commandText += " and op" + opNumber + ".PropertyDefinitionID = " + filter.Item1 + " and op" + opNumber++ + ".Value " + ComparisonOperator(filter.Item4) + " @p" + parameters.Count;
								parameters.Add(new SqlParameter("@p" + parameters.Count, filter.Item2.Value));
							}
						}
						else
						{
							// With Item2 null the filter is on text: LIKE by default, otherwise
							// the given operator. A null Item3 is sent as an empty string.
							if (filter.Item4 == null)
								commandText += " and op" + opNumber + ".PropertyDefinitionID = " + filter.Item1 + " and op" + opNumber++ + ".StringValue like @p" + parameters.Count;
							else
								commandText += " and op" + opNumber + ".PropertyDefinitionID = " + filter.Item1 + " and op" + opNumber++ + ".StringValue " + ComparisonOperator(filter.Item4) + " @p" + parameters.Count;
							parameters.Add(new SqlParameter("@p" + parameters.Count, (object)filter.Item3 ?? string.Empty));
						}
					}
					else
					{
						// Filters on the instance's own Name, so it needs no join and uses no
						// alias number.
						if (filter.Item4 == null)
							commandText += " and oi.Name like @p" + parameters.Count;
						else
							commandText += " and oi.Name " + ComparisonOperator(filter.Item4) + " @p" + parameters.Count;
						parameters.Add(new SqlParameter("@p" + parameters.Count, (object)filter.Item3 ?? string.Empty));
					}
				}
            
                // Ordering by instance name takes precedence whether or not a returned property is
                // set. With neither set there is no ORDER BY, so TOP picks unspecified rows.
                if (returnedPropertyId != null && bOrderByInstanceName == false)
                {
                    if (bOrderAsc)
                        commandText += " ORDER BY op1.Value ASC, op1.StringValue ASC";
                    else
                        commandText += " ORDER BY op1.Value DESC, op1.StringValue DESC";
                }
                else if (bOrderByInstanceName == true)
                {
                    if (bOrderAsc)
                        commandText += " ORDER BY oi.Name ASC";
                    else
                        commandText += " ORDER BY oi.Name DESC";
                }


				SqlCommand cmd = new SqlCommand(commandText, con);
				// Parameters were added in @p0..@pN order while the text was built, so every
				// placeholder has a value.
				cmd.Parameters.AddRange(parameters.ToArray());

				using (SqlDataReader rdr = cmd.ExecuteReader())
				{
					while (rdr.Read())
					{
						listSimpleObjectPropertyValues.Add(
											new SimpleObjectPropertyValue(rdr.GetInt32(0),
													rdr.GetInt32(1),
													rdr.GetInt32(2),
													(rdr.IsDBNull(3) == false) ? (double?)rdr.GetDouble(3) : null,
													(rdr.IsDBNull(4) == false) ? rdr.GetString(4) : null));
					}
				}
			}
			return listSimpleObjectPropertyValues.ToArray();
        }

        /// <summary>
        /// Collapses whitespace runs and lowercases, so " NOT   LIKE " becomes "not like". Only the
        /// listed SQL operators are returned; anything else throws ArgumentException, which reaches
        /// the caller of the filter method.
        /// </summary>
        private static string ComparisonOperator(string op)
        {
            string normalized = string.Join(" ", op.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)).ToLowerInvariant();
            switch (normalized)
            {
                case "=": case "<>": case "!=": case "<": case ">": case "<=": case ">=": case "!<": case "!>":
                case "like": case "not like": case "in": case "not in":
                    return normalized;
                default:
                    throw new ArgumentException("Unsupported comparison operator: " + op);
            }
        }

        /// <summary>
        /// Strips one enclosing pair of parentheses, splits on commas and parses each item as an
        /// invariant-culture double, so '.' is the decimal mark. Each value becomes a new parameter
        /// on the shared list. Any item that fails to parse, including an empty one from "()" or a
        /// trailing comma, throws ArgumentException.
        /// </summary>
        private static string InListParameters(string list, List<SqlParameter> parameters)
        {
            string inner = list.Trim();
            if (inner.StartsWith("(") && inner.EndsWith(")"))
                inner = inner.Substring(1, inner.Length - 2);
            List<string> names = new List<string>();
            foreach (string item in inner.Split(','))
            {
                double value;
                if (!double.TryParse(item.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                    throw new ArgumentException("Invalid value list: " + list);
                string name = "@p" + parameters.Count;
                parameters.Add(new SqlParameter(name, value));
                names.Add(name);
            }
            return "(" + string.Join(", ", names.ToArray()) + ")";
        }

        /// <summary>
        /// Returns the Name of the instance, or null if no row has that ID. Deleted instances are
        /// not filtered out, and a NULL Name makes GetString throw.
        /// </summary>
        public string GetObjectInstanceName(int objectInstanceID)
        {
			EntityConnectionStringBuilder builder = new EntityConnectionStringBuilder(ConnectionString);
			SqlConnectionStringBuilder sqlBuilder = new SqlConnectionStringBuilder(builder.ProviderConnectionString);

			using (SqlConnection con = new SqlConnection(sqlBuilder.ConnectionString.ToString()))
			{

				con.Open();

				string commandText = "SELECT [Name] FROM ObjectInstances WHERE ID = " + objectInstanceID;

				SqlCommand cmd = new SqlCommand(commandText, con);

				using (SqlDataReader rdr = cmd.ExecuteReader())
				{
					// Only the first row is read.
					if (rdr.Read())
					{
						return rdr.GetString(0);
					}
				}
			}
			return null;
        }

    }
}
