/*
 * Checks the Entity Framework data layer without a database server. The compiled queries on
 * EntityObjectDao are translated to SQL through ToTraceString, and each entity set's navigation
 * properties must build their source queries. The embedded SQL scripts are split on GO and matched
 * against the store model's tables, keys and procedures. Two more tests call EntityObjectDao
 * directly: max-length lookups, and calls whose connection fails and return their fallback values.
 * Sample supplies key and argument values, while Translate and its Bind visitor turn single-value
 * compiled queries into sequence queries that can be traced without running.
 */
using System;
using System.Collections.Generic;
using System.Data.Metadata.Edm;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text.RegularExpressions;
using Welrevio.DAL.EntityFramework;
using Xunit;

namespace Welrevio.Tests.DAL
{
    /// <summary>
    /// The entity model, the compiled queries and the schema script, checked against each other
    /// with no database: an ObjectsEntities built from the embedded model on a SqlClient connection
    /// that is never opened translates each query to SQL.
    /// </summary>
    public class EntityModelTests
    {
        // Nothing listens on this port: the DAO paths that do open it must fail over.
        internal const string ConnectionString = "metadata=res://*/EntityFramework.Objects.csdl|res://*/EntityFramework.Objects.ssdl|res://*/EntityFramework.Objects.msl;"
            + "provider=System.Data.SqlClient;provider connection string=\"Data Source=localhost,1;Initial Catalog=DorreLio;Integrated Security=True;MultipleActiveResultSets=True;Connect Timeout=1\"";

        // The compiled-query fields no DAO method calls.
        private static readonly string[] Unassigned =
        {
            "_IsTaskAuthorizedFromUserRolesQuery", "_getObjectInstancesByReferenceIDQuery", "_getObjectInstancesIDsAndObjectTypeIDsByParentIDQuery",
            "_getObjectInstancesNumberByObjectTypeIDAndApplicationIDAndNumPropertyValueQuery", "_getObjectInstancesNumberByObjectTypeIDAndApplicationIDAndStringPropertyValueQuery",
            "_getObjectInstancesNumberByObjectTypeIDAndNameAndApplicationIDQuery", "_getObjectLocalizationsQuery", "_getObjectTypePropertiesByPropertyDefinitionIDQuery",
            "_getObjectTypePropertyQuery", "_getObjectTypeReferencesQuery", "_getPropertyDefinitionsByObjectTypeIDQuery", "_getSystemPropertyDefinitionsByNameQuery",
            "_getSystemPropertyDefinitionsQuery", "_getUnitConversionBySourceUnitIDQuery", "_getUnitConversionByTargetUnitIDQuery", "_getUnitConversionsQuery"
        };

        /// <summary>
        /// The registration runs before any context is built in each test, because xUnit constructs
        /// this class anew for every test.
        /// </summary>
        public EntityModelTests()
        {
            EF4Resources.MonoEntityFrameworkResources.Register();
        }

        [Fact]
        public void EveryCompiledQueryTheDaoCallsTranslatesAgainstTheModel()
        {
            // Selects the static non-public fields whose generic type has ObjectsEntities as its
            // first type argument. These are the query delegates that take the context first.
            IEnumerable<FieldInfo> fields = typeof(EntityObjectDao).GetFields(BindingFlags.NonPublic | BindingFlags.Static)
                .Where(f => f.FieldType.IsGenericType && f.FieldType.GetGenericArguments()[0] == typeof(ObjectsEntities));
            List<string> failures = new List<string>();
            int translated = 0;
            using (ObjectsEntities context = new ObjectsEntities(ConnectionString))
            {
                foreach (FieldInfo field in fields)
                {
                    Delegate query = (Delegate)field.GetValue(null);
                    // A null field is allowed only when it is listed in Unassigned; any other null
                    // field is reported as a failure.
                    if (query == null)
                    {
                        if (!Unassigned.Contains(field.Name)) failures.Add(field.Name + " is not assigned");
                        continue;
                    }
                    try
                    {
                        // Each exception is collected with its base message, so one run reports
                        // every query that fails to translate.
                        string sql = Translate(context, field.FieldType.GetGenericArguments(), query);
                        Assert.Contains("FROM", sql);
                        translated++;
                    }
                    catch (Exception e)
                    {
                        failures.Add(field.Name + ": " + e.GetBaseException().Message);
                    }
                }
            }
            Assert.Empty(failures);
            // The count pins exactly 89 translated queries, so adding or removing a query changes
            // this expectation.
            Assert.Equal(89, translated);
        }

        [Fact]
        public void EveryNavigationPropertyLoadsThroughTheModel()
        {
            List<string> failures = new List<string>();
            using (ObjectsEntities context = new ObjectsEntities(ConnectionString))
            {
                // Every ObjectSet<> property of the context, that is, every entity set.
                foreach (PropertyInfo set in typeof(ObjectsEntities).GetProperties().Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(ObjectSet<>)))
                {
                    Type entityType = set.PropertyType.GetGenericArguments()[0];
                    EntityObject entity = (EntityObject)Activator.CreateInstance(entityType);
                    // Each property marked as an entity key gets a Sample value before the entity
                    // is attached under its set name.
                    foreach (PropertyInfo key in entityType.GetProperties().Where(p => p.GetCustomAttributes(typeof(EdmScalarPropertyAttribute), false).Cast<EdmScalarPropertyAttribute>().Any(a => a.EntityKeyProperty)))
                    {
                        key.SetValue(entity, Sample(key.PropertyType), null);
                    }
                    context.AttachTo(set.Name, entity);
                    foreach (PropertyInfo navigation in entityType.GetProperties().Where(p => p.IsDefined(typeof(EdmRelationshipNavigationPropertyAttribute), false)))
                    {
                        try
                        {
                            // A collection navigation is itself a related end. A single-entity
                            // navigation is reached through the generated <Name>Reference
                            // property.
                            object end = typeof(IRelatedEnd).IsAssignableFrom(navigation.PropertyType)
                                ? navigation.GetValue(entity, null)
                                : entityType.GetProperty(navigation.Name + "Reference").GetValue(entity, null);
                            // The source query is obtained by reflection and cast to ObjectQuery.
                            // ToTraceString renders its SQL without running it.
                            ObjectQuery source = (ObjectQuery)end.GetType().GetMethod("CreateSourceQuery").Invoke(end, null);
                            Assert.Contains("FROM", source.ToTraceString());
                        }
                        catch (Exception e)
                        {
                            failures.Add(entityType.Name + "." + navigation.Name + ": " + e.GetBaseException().Message);
                        }
                    }
                }
            }
            Assert.Empty(failures);
        }

        [Fact]
        public void SchemaScriptsSplitIntoBatchesThatCreateEveryMappedTableAndProcedure()
        {
            Assembly dal = typeof(ObjectsEntities).Assembly;
            List<string> batches = new List<string>();
            foreach (string name in dal.GetManifestResourceNames().Where(n => n.Contains(".sql")))
            {
                using (StreamReader reader = new StreamReader(dal.GetManifestResourceStream(name)))
                {
                    // The database-name and %PATH% placeholders are filled, so the batches read as
                    // the SQL that would be executed.
                    string script = reader.ReadToEnd().Replace("DATABASE_NAME", "DorreLio").Replace("%PATH%", string.Empty);
                    // the split SQLUtil.ExecuteScript makes
                    batches.AddRange(Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline).Where(b => !string.IsNullOrWhiteSpace(b)));
                }
            }
            // Exactly two batches switch to the DorreLio database.
            Assert.Equal(2, batches.Count(b => b.Contains("USE [DorreLio]")));
            using (ObjectsEntities context = new ObjectsEntities(ConnectionString))
            {
                MetadataWorkspace workspace = ((System.Data.EntityClient.EntityConnection)context.Connection).GetMetadataWorkspace();
                // The single storage-model container. Its 23 base entity sets are the mapped
                // tables.
                EntityContainer store = workspace.GetItems<EntityContainer>(DataSpace.SSpace).Single();
                Assert.Equal(23, store.BaseEntitySets.Count);
                foreach (EntitySet table in store.BaseEntitySets.OfType<EntitySet>())
                {
                    // Single requires exactly one batch to create each table and throws on none or
                    // several.
                    string create = batches.Single(b => b.Contains("CREATE TABLE [dbo].[" + table.Name + "] ("));
                    foreach (EdmMember column in table.ElementType.Members)
                    {
                        Assert.Contains("[" + column.Name + "] ", create);
                    }
                    foreach (EdmMember key in table.ElementType.KeyMembers)
                    {
                        // Each key column must appear inside the PRIMARY KEY CLUSTERED column
                        // list.
                        Assert.Matches(@"PRIMARY KEY CLUSTERED \([^)]*\[" + key.Name + @"\]", create);
                    }
                }
                // Functions in the ObjectsModel.Store namespace are the stored procedures the
                // model maps.
                foreach (EdmFunction procedure in workspace.GetItems<EdmFunction>(DataSpace.SSpace).Where(f => f.NamespaceName == "ObjectsModel.Store"))
                {
                    // CREATE PROCEDURE must be the first statement of its batch
                    string create = batches.Single(b => b.Contains("CREATE PROCEDURE [dbo].[" + procedure.Name + "]"));
                    // Comment lines are stripped before checking that the batch starts with CREATE
                    // PROCEDURE.
                    Assert.StartsWith("CREATE PROCEDURE", Regex.Replace(create, @"^\s*--.*$", string.Empty, RegexOptions.Multiline).Trim());
                    foreach (FunctionParameter parameter in procedure.Parameters)
                    {
                        // Each parameter must appear as @name followed by a space, so a name that
                        // is only a prefix of a longer parameter does not count.
                        Assert.Contains("@" + parameter.Name + " ", create);
                    }
                }
            }
        }

        [Fact]
        public void GetMaxLengthReadsTheModelFacetsAndFallsBackToTheStringValueColumn()
        {
            EntityObjectDao dao = new EntityObjectDao(ConnectionString);

            // Name gives 255 for ObjectType and also for a type name the model does not hold.
            Assert.Equal(255, dao.GetMaxLength("ObjectType", "Name"));
            Assert.Equal(255, dao.GetMaxLength("AnyOtherType", "Name"));
            // a type without a Name, and any property other than Name, read the string value column
            Assert.Equal(1000, dao.GetMaxLength("ObjectPropertyValue", "Name"));
            Assert.Equal(1000, dao.GetMaxLength("ObjectInstance", "Description"));
        }

        [Fact]
        public void QueriesOnAnUnreachableServerFallBackAsTheDaoDeclares()
        {
            EntityObjectDao dao = new EntityObjectDao(ConnectionString);

            Assert.Equal("0.0.0.0", dao.GetCurrentDBVersion());
            Assert.Equal(-1, dao.GetCurrentDBVersionID());
            Assert.Empty(dao.GetArchiveDatabases());
            Assert.Null(dao.GetArchiveDatabase(1));
        }

        private static object Sample(Type type)
        {
            // Fixed sample values per CLR type; any other type gets the boxed int 1.
            if (type == typeof(string)) return "x";
            if (type == typeof(bool)) return true;
            if (type == typeof(double)) return 1.5;
            if (type == typeof(DateTime)) return new DateTime(2020, 1, 1);
            return 1;
        }

        /// <summary>
        /// A query of a sequence is invoked and traced as it is; a query of one value (Any, Count,
        /// Max) would run at once, so the sequence it aggregates is traced instead.
        /// </summary>
        private static string Translate(ObjectsEntities context, Type[] types, Delegate query)
        {
            // The delegate's type arguments are its parameter types followed by its result type.
            // The context slot gets the live context, and every other parameter a Sample of its
            // underlying non-nullable type.
            object[] arguments = types.Take(types.Length - 1).Select(t => t == typeof(ObjectsEntities) ? context : Sample(Nullable.GetUnderlyingType(t) ?? t)).ToArray();
            // A result assignable to IEnumerable means a sequence query, and invoking it only
            // builds the ObjectQuery.
            if (typeof(System.Collections.IEnumerable).IsAssignableFrom(types[types.Length - 1]))
            {
                return ((ObjectQuery)query.DynamicInvoke(arguments)).ToTraceString();
            }
            // For a single-value query, the expression tree is read from the private _query field
            // of the delegate's target. Bind then replaces its parameters with the arguments as
            // constants.
            LambdaExpression lambda = (LambdaExpression)query.Target.GetType().GetField("_query", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(query.Target);
            MethodCallExpression aggregate = (MethodCallExpression)new Bind(lambda.Parameters, arguments).Visit(lambda.Body);
            Expression source = aggregate.Arguments[0];
            // If the aggregate has a lambda argument, Max(x => ...) becomes Select(x => ...) and
            // any other aggregate becomes Where(x => ...). Either way the traced query is the
            // sequence the aggregate would consume. With no lambda, the source alone is traced.
            if (aggregate.Arguments.Count == 2)
            {
                LambdaExpression function = (LambdaExpression)((UnaryExpression)aggregate.Arguments[1]).Operand;
                Type element = function.Parameters[0].Type;
                source = aggregate.Method.Name == "Max"
                    ? Expression.Call(typeof(Queryable), "Select", new[] { element, function.ReturnType }, source, Expression.Quote(function))
                    : Expression.Call(typeof(Queryable), "Where", new[] { element }, source, Expression.Quote(function));
            }
            // The provider behind context.Versions turns the rewritten expression into an
            // ObjectQuery; the Versions set itself plays no part in the query.
            return ((ObjectQuery)((IQueryable)context.Versions).Provider.CreateQuery(source)).ToTraceString();
        }

        /// <summary>
        /// Replaces each outer lambda parameter with a constant of its argument, typed as the
        /// parameter. Any parameter not in the map, such as an inner lambda's parameter, is left as
        /// it is.
        /// </summary>
        private class Bind : ExpressionVisitor
        {
            private readonly Dictionary<ParameterExpression, object> values = new Dictionary<ParameterExpression, object>();

            public Bind(IList<ParameterExpression> parameters, object[] arguments)
            {
                for (int i = 0; i < parameters.Count; i++) values[parameters[i]] = arguments[i];
            }

            protected override Expression VisitParameter(ParameterExpression node)
            {
                object value;
                return values.TryGetValue(node, out value) ? Expression.Constant(value, node.Type) : node;
            }
        }
    }
}
