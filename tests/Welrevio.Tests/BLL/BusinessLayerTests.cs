/*
 * Exercises the business-layer managers against in-memory data access. Each test builds a FakeDao
 * whose On calls answer named IObjectDao or IObjectHistoryDao methods with lambdas over the call's
 * argument array. It then installs that fake into the process-wide manager singleton with
 * Managers.InstallSingleton before calling the manager. Because those singletons and BLLManager's
 * static archive field are shared, tests install the fakes they need at their start rather than
 * relying on what an earlier test left. Private members such as IsPathInsideFolder, CalculateBill
 * and FinalizeObjectInstanceImport are reached by reflection, and seeding and Set run on a
 * separate thread that is joined before asserting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Reflection;
using Welrevio.BLLBilling;
using Welrevio.BLLCore;
using Welrevio.BLLCustomGrid;
using Welrevio.BO;
using Welrevio.BO.Billing;
using Welrevio.BO.CustomGrids;
using Welrevio.BO.CustomPeriods;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.Units;
using Welrevio.BLLArchive;
using Welrevio.BO.SystemTypes;
using Welrevio.DAL;
using Welrevio.DALArchive;
using Xunit;

namespace Welrevio.Tests.BLL
{
    /// <summary>
    /// The business layer over its data access, answered in-process (no SQL Server here). The managers are
    /// process-wide singletons, so these tests run one at a time.
    /// </summary>
    [Collection("BLLManager singleton")]
    public class BusinessLayerTests
    {
        /// <summary>
        /// Caller identity for the manager calls that take a user; seeding uses a fresh Guid
        /// instead.
        /// </summary>
        private static readonly Guid User = new Guid("3C0CCFE9-844D-4D8C-81CE-CB22FAFDAFDD");

        /// <summary>
        /// Installs the BLLManager singleton with the fake in its "ObjectDAO" member and returns
        /// it; the billing and custom-grid tests call this too, so a BLLManager over their fake is
        /// in place before those managers run.
        /// </summary>
        private static BLLManager ManagerOver(FakeDao<IObjectDao> dao)
        {
            return Managers.InstallSingleton<BLLManager>(dao.Instance, "ObjectDAO");
        }

        /// <summary>
        /// Any object asked for exists: its ID is the call's last argument and its type the given
        /// one, so asking for 8 gives "object 8" of that type.
        /// </summary>
        private static FakeDao<IObjectDao> ObjectsOfType(int objectTypeID)
        {
            return new FakeDao<IObjectDao>()
                .On("GetObjectInstanceBase", a => new ObjectInstanceBase { ID = (int)a[a.Length - 1], ObjectTypeID = objectTypeID, Name = "object " + a[a.Length - 1] });
        }

        [Fact]
        public void ReferenceChain_FollowsTheReferenceFromTheContextObject()
        {
            // Children 11 and 12 exist only under parent 1 by reference type 7; every other pair
            // has none.
            var dao = ObjectsOfType(5)
                .On("GetChildEntityIDsByParentAndReferenceType", a => (int)a[1] == 1 && (int)a[2] == 7 ? new List<int> { 11, 12 } : new List<int>());
            var manager = ManagerOver(dao);

            // Context object 1 has type 5 from ObjectsOfType, matching the chain's O5 step, and R7
            // then asks for the children of 1 by reference type 7, which gives 11 and 12 keyed by
            // "1".
            Dictionary<string, List<int>> found = manager.GetObjectsFromReferenceChain(User, 9, 1, "O5;R7", false);

            Assert.Equal(new[] { "1" }, found.Keys.ToArray());
            Assert.Equal(new[] { 11, 12 }, found["1"]);
        }

        /// <summary>The data access of a seeding whose writes all succeed.</summary>
        private static FakeDao<IObjectDao> SeedingDao(Dictionary<int, PropertyDefinition> created)
        {
            // Every IObjectDao method returning ResultInfo succeeds with ResultInfo(1) unless a
            // later On for the same name answers otherwise, as the failing-step test relies on.
            var dao = new FakeDao<IObjectDao>();
            foreach (var write in typeof(IObjectDao).GetMethods().Where(m => m.ReturnType == typeof(ResultInfo)))
                dao.On(write.Name, a => new ResultInfo(1));
            // Created instances get IDs 1, 2, 3 and so on in creation order, written into the
            // instance and returned in the result.
            int lastID = 0;
            // Each created property definition is kept by its ID so the tests can read back the
            // name and type the seeding gave it.
            return dao
                .On("CreateObjectType", a => Results.SUCCESS)
                .On("CreatePropertyDefinition", a => { var definition = (PropertyDefinition)a[1]; created[definition.ID] = definition; return Results.SUCCESS; })
                .On("CreateObjectInstance", a => { ((ObjectInstanceBase)a[1]).ID = ++lastID; return new ResultInfo(lastID); })
                .On("GetPropertyDefinitionByName", a => new PropertyDefinition())
                .On("GetLanguages", a => new[] { new BO.Localization.Language { ID = 1, Name = "English" } });
        }

        private static Exception Seed(FakeDao<IObjectDao> dao)
        {
            // On a thread of its own: Mono's WCF leaves a completed TransactionScope ambient on a thread
            // that opened a transaction-flow channel, and the seeding opens a scope of its own.
            Exception failure = null;
            // The exception is caught inside the thread, since an unhandled one there would end
            // the process instead of reaching the test; it is handed back through failure.
            var seeding = new Thread(() =>
            {
                try { ManagerOver(dao).CreateSystemEntities(Guid.NewGuid(), false, new MethodInfo[0]); }
                catch (Exception e) { failure = e; }
            });
            seeding.Start();
            // Join makes the thread's write to failure visible before it is returned.
            seeding.Join();
            return failure;
        }

        [Fact]
        public void Seeding_SetsTheSystemPropertiesWithTheTypesOfTheirMappedProperties()
        {
            var created = new Dictionary<int, PropertyDefinition>();

            // Null means CreateSystemEntities ran to its end against the all-succeeding fake.
            Assert.Null(Seed(SeedingDao(created)));

            PropertyDefinition description = created[(int)CommonSystemPropertyDefinitionsID.Description];
            PropertyDefinition currentState = created[(int)WFSystemPropertyDefinitionsID.CurrentStateID];
            Assert.Equal("Description", description.Name);
            Assert.Equal(PropertyTypeID.String, description.TypeID);
            Assert.Equal("CurrentStateID", currentState.Name);
            Assert.Equal(PropertyTypeID.Int32, currentState.TypeID);
        }

        [Fact]
        public void Load_TakesTheHandlersTextDescription()
        {
            // Whatever object is asked for (its ID is a[1]) carries the text "Modbus registers" in
            // its Description system property.
            var dao = new FakeDao<IObjectDao>()
                .On("GetObjectPropertiesValues", a => new[]
                {
                    new ObjectPropertyValue((int)a[1], (int)CommonSystemPropertyDefinitionsID.Description, DateTime.UtcNow, DateTime.UtcNow, "Modbus registers")
                });
            var handler = new BO.DeviceTypes.DataPointHandler();

            ManagerOver(dao).CastObjectInstanceToBusinessClass(null, new ObjectInstanceBase { ID = 4 }, ref handler);

            Assert.Equal<object>("Modbus registers", handler.Description);
        }

        [Fact]
        public void Seeding_AFailingStepReachesTheCaller()
        {
            // Only SetLanguage fails; the test expects the seeding to turn that failed result into
            // an ApplicationException instead of going on.
            var dao = SeedingDao(new Dictionary<int, PropertyDefinition>()).On("SetLanguage", a => new ResultInfo(-1, "no language table", "", false));

            Assert.IsType<ApplicationException>(Seed(dao));
        }

        [Fact]
        public void Filter_OnANumericSystemPropertyQueriesTheNumber()
        {
            // Captures the value argument (a[4]) the manager hands to the property-value query.
            object queried = null;
            var dao = new FakeDao<IObjectDao>()
                .On("GetObjectInstancesByPropertyValue", a => { queried = a[4]; return new ObjectInstance[0]; });
            var filter = new BO.Util.FilterBase { PropertyId = (int)WFSystemPropertyDefinitionsID.CurrentStateID, PropertyValue = "7" };

            ManagerOver(dao).GetAllInstances(User, filter);

            // The filter value is the string "7", but CurrentStateID is an Int32 property, so the
            // query must receive the boxed double 7.0; a string "7" or an int 7 would not equal
            // it.
            Assert.Equal(7.0, queried);
        }

        [Theory]
        [InlineData("X5")]
        [InlineData("R7|")]
        [InlineData("Oabc")]
        public void ReferenceChain_MalformedChainIsRejected(string chain)
        {
            // No data-access answers are configured for these calls.
            var manager = ManagerOver(new FakeDao<IObjectDao>());

            // Against the well-formed "O5;R7", each case breaks one part: a step letter other than
            // O or R, a trailing '|', or a non-numeric ID.
            ResultInfo result = manager.GetLocalizedReferenceChain(chain, 9);

            Assert.True(result.IsFailure);
            Assert.Equal("INVALID_REFERENCE_CHAIN", result.TextKey);
        }

        [Fact]
        public void CloneManager_CopiesTheEntityThroughItsSystemType()
        {
            var unit = new Unit { ID = 3, Name = "kilowatt hour", Abbr = "kWh" };
            unit.SourceConversion.Add(new UnitConversion { Name = "to MWh" });

            // The copy must be a new Unit whose SourceConversion is a new list holding the same
            // conversion's data, not the original list.
            var copy = (Unit)unit.Clone(false);
            var gridCopy = new UnitGrid { ID = 3, Abbr = "kWh" }.Clone(true);

            Assert.NotSame(unit, copy);
            Assert.Equal("kWh", copy.Abbr);
            Assert.NotSame(unit.SourceConversion, copy.SourceConversion);
            Assert.Equal("to MWh", copy.SourceConversion.Single().Name);
            Assert.Equal("kWh", Assert.IsType<UnitGrid>(gridCopy).Abbr);
        }

        [Theory]
        [InlineData("1@5@0@All.rensanix", true)]
        [InlineData("../1@5@0@All.rensanix", false)]
        [InlineData("/etc/1@5@0@All.rensanix", false)]
        public void ImportZip_EntryMustStayInsideTheExtractionFolder(string entryName, bool accepted)
        {
            // IsPathInsideFolder is private static; each temp folder gets a fresh Guid so runs
            // never share a folder.
            MethodInfo check = typeof(BLLManager).GetMethod("IsPathInsideFolder", BindingFlags.NonPublic | BindingFlags.Static);
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "All@1@" + Guid.NewGuid());

            // A plain entry name stays inside; "../" climbs out of the folder and "/etc/" is
            // rooted elsewhere, so both are refused.
            Assert.Equal(accepted, (bool)check.Invoke(null, new object[] { folder, entryName }));
        }

        [Fact]
        public void Billing_ChargesInOrderWithUnitPriceAndTaxFallbacks()
        {
            // Object lookups during billing, such as for contract object 8, answer with type-5
            // objects.
            ManagerOver(ObjectsOfType(5));
            var start = new DateTime(2024, 1, 1);
            var end = new DateTime(2024, 2, 1);
            var tariff = new Tariff
            {
                Calendar = new TariffCalendar { Seasons = new List<CustomPeriod>(), SpecialPeriods = new List<TariffSpecialPeriod>() },
                Charges = new List<TariffCharge>
                {
                    new TariffCharge { Name = "Energy", Order = 2, UnitPrice = 0.25, TaxRate = 0.2 },
                    new TariffCharge { Name = "Subscription", Order = 1 },
                    new TariffCharge { Name = "Expired", Order = 0, UnitPrice = 9, EndDate = new DateTime(2023, 12, 31) },
                }
            };
            var contract = new BillingContract { Name = "Contract", ObjectInstanceID = 8 };

            // CalculateBill is private, so it is invoked by reflection on the billing singleton.
            MethodInfo calculate = typeof(BillingManager).GetMethod("CalculateBill", BindingFlags.NonPublic | BindingFlags.Instance);
            var result = (ResultInfo)calculate.Invoke(BillingManager.GetManager(), new object[] { tariff, contract, start, end, User });

            Assert.True(result.IsSuccessful);
            var rows = ((List<CustomGridRow>)result.Object).Select(r => r.RawValue.ToArray()).ToList();
            // Name, Amount, UnitPrice, Price = UnitPrice x Amount, VAT = Price x TaxRate
            Assert.Equal(new object[] { "Subscription", 1.0, 1.0, 1.0, 0.0 }, rows[0]);
            // Energy with no metered data counts an amount of 1: price 0.25 × 1 = 0.25 and VAT
            // 0.25 × 0.2 = 0.05, while Subscription, with no unit price or tax rate, falls back to
            // unit price 1 and tax 0.
            Assert.Equal(new object[] { "Energy", 1.0, 0.25, 0.25, 0.25 * 0.2 }, rows[1]);
            Assert.Equal(2, rows.Count);
        }

        [Fact]
        public void CustomGrid_ComputedFormulaIsEvaluatedWithItsMacro()
        {
            // Any object read is a ComputedData object whose formula tests the number of days in
            // the period.
            var dao = ObjectsOfType((int)BO.SystemTypes.CommonSystemTypesID.ComputedData)
                .On("GetObjectPropertiesValues", a => new[]
                {
                    new ObjectPropertyValue((int)a[1], (int)DataTreatmentSystemPropertyDefinitionsID.Formula, DateTime.UtcNow, DateTime.UtcNow,
                        "IF(#NUMBER_OF_DAYS# > 2, 10 / 4, 0)")
                });
            ManagerOver(dao);
            var start = new DateTime(2024, 3, 1);

            // From March 1 to March 4 is 3 days, so 3 > 2 picks 10 / 4 = 2.5, given as one value
            // stamped with the period start.
            var series = BLLCustomGridManager.GetManager().EvaluateComputedData(42, 8, null, start, start.AddDays(3), null, false, User, 1);

            ObjectHistoryValue value = series.Single().ArchivedValues.Values.Single();
            Assert.Equal(2.5, value.Value[0]);
            Assert.Equal(start, value.Timestamp);
        }

        [Fact]
        public void CustomGrid_FormulaTakesTheValuesOfItsSourceData()
        {
            var start = new DateTime(2024, 3, 1);
            // Object 42 is the computed data, 7 the source data its formula names as @7@, and 8 an
            // ordinary type-5 object.
            var types = new Dictionary<int, int> { { 42, (int)CommonSystemTypesID.ComputedData }, { 7, (int)CommonSystemTypesID.SourceData }, { 8, 5 } };
            var dao = new FakeDao<IObjectDao>()
                .On("GetObjectInstanceBase", a => new ObjectInstanceBase { ID = (int)a[a.Length - 1], ObjectTypeID = types[(int)a[a.Length - 1]] })
                .On("GetObjectPropertiesValues", a => (int)a[1] == 42
                    ? new[] { new ObjectPropertyValue(42, (int)DataTreatmentSystemPropertyDefinitionsID.Formula, start, start, "@7@ * 2 + 1") }
                    : new[] { new ObjectPropertyValue(7, (int)DataTreatmentSystemPropertyDefinitionsID.TargetType, start, start, (double)BO.DataManipulators.TargetType.FROM_ITEM_ANCHOR) })
                // source data 7 reads property 100 of object 8
                .On("GetObjectInstancesByParent", a => (int)a[1] == 7 && (int?)a[3] == (int)SystemObjectTypeReferenceID.ObjectInstanceInSourceData ? new[] { new ObjectInstance { ID = 8 } } : new ObjectInstance[0])
                .On("GetChildEntityIDsByParentAndReferenceType", a => (int)a[1] == 7 && (int)a[2] == (int)SystemObjectTypeReferenceID.PropertyDefinitionInSourceData ? new List<int> { 100 } : new List<int>())
                .On("GetPropertyDefinition", a => new PropertyDefinition { ID = (int)a[a.Length - 1] });
            ManagerOver(dao);
            var archive = new FakeDao<IObjectHistoryDao>()
                .On("GetArchivedValues", a => new[]
                {
                    new ObjectHistoryValue { Timestamp = start, Value = new double?[] { 4 }, StringValue = new string[] { null } },
                    new ObjectHistoryValue { Timestamp = start.AddDays(1), Value = new double?[] { 10 }, StringValue = new string[] { null } }
                });
            // Installs the fake archive, then copies the archive manager's new _instance into
            // BLLManager's static _bLLDataHistory so BLLManager reads through it; swapping the two
            // steps would copy the archive manager left by an earlier test.
            Managers.InstallSingleton<BLLArchiveManager>(archive.Instance, "ObjectDAO", "_instance");
            typeof(BLLManager).GetField("_bLLDataHistory", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, typeof(BLLArchiveManager).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));

            var series = BLLCustomGridManager.GetManager().EvaluateComputedData(42, 8, 0, start, start.AddDays(2), null, false, User, 1);

            // Each archived value v of source 7 becomes v × 2 + 1: 4 gives 9 and 10 gives 21, one
            // result per timestamp.
            Assert.Equal(new double?[] { 9, 21 }, series.Single().ArchivedValues.Values.Select(v => v.Value[0]).ToArray());
        }

        [Theory]
        [InlineData(12, true)]
        [InlineData(-1, false)]
        public void Set_WithOnlyTheCreateRightAnExistingEntityIsNotUpdated(int id, bool refused)
        {
            const string creationTask = "a848042f-5d23-4030-974d-87f3079866be"; // ObjectGroup's creation task
            // The user lookup gives ID 7, the creation task ID 1 and every other task ID 2, and
            // only task 1 is authorized, so the user may create an ObjectGroup but holds no other
            // right.
            var dao = new FakeDao<IObjectDao>()
                .On("GetObjectInstanceIDFromObjectTypeIDAndStringPropertyValue", a => new List<int> { (int)a[0] == (int)CommonSystemTypesID.User ? 7 : (string)a[3] == creationTask ? 1 : 2 })
                .On("GetObjectPropertyValue", a => new ObjectPropertyValue(7, (int)a[1], DateTime.UtcNow, DateTime.UtcNow, 0.0))
                .On("IsTaskAuthorizedForUserQuery", a => (int)a[1] == 1);
            var manager = ManagerOver(dao);

            ResultInfo result = null;
            var setting = new Thread(() => result = manager.Set(new BO.Security.ObjectGroup { ID = id, Name = "Boiler room" }, User));
            setting.Start();
            setting.Join();

            // An existing group (ID 12) must be refused with the shared NOT_AUTHORIZED instance
            // itself; a new one (ID -1) must not be refused.
            Assert.Equal(refused, ReferenceEquals(Results.NOT_AUTHORIZED, result));
        }
        [Fact]
        public void ArrayValues_AreHandedBackWithTheirTimestamp()
        {
            var changed = new DateTime(2024, 3, 1, 8, 0, 0);
            // Property 100 is a float array and 101 a string array, both holding 1.0 and 2.0
            // stamped at changed.
            var dao = new FakeDao<IObjectDao>()
                .On("GetObjectPropertyValue", a => new ObjectPropertyValue(3, (int)a[1], changed, new List<TimedValue> { new TimedValue(0, 1.0, changed), new TimedValue(1, 2.0, changed) }))
                .On("GetPropertyDefinition", a => new PropertyDefinition { ID = (int)a[1], TypeID = (int)a[1] == 100 ? PropertyTypeID.Float_Array : PropertyTypeID.String_Array });
            var manager = ManagerOver(dao);

            double[] numbers = null;
            DateTime? at = null;
            Assert.True(manager.GetNumericalArrayValues(3, 100, ref numbers, ref at).IsSuccessful);
            Assert.Equal(new[] { 1.0, 2.0 }, numbers);
            Assert.Equal(changed, at);

            string[] texts = null;
            at = null;
            Assert.True(manager.GetStringArrayValues(3, 101, ref texts, ref at).IsSuccessful);
            // The same numeric entries come back as the strings "1" and "2", with the time of the
            // stored value.
            Assert.Equal(new[] { "1", "2" }, texts);
            Assert.Equal(changed, at);
        }
        [Fact]
        public void ArchivedValues_KeepOnlyTheHoursOfTheDayFilter()
        {
            var day = new DateTime(2024, 3, 1);
            ManagerOver(new FakeDao<IObjectDao>().On("GetPropertyDefinition", a => new PropertyDefinition { ID = (int)a[a.Length - 1] }));
            var archive = new FakeDao<IObjectHistoryDao>()
                .On("GetArchivedValues", a => new[]
                {
                    new ObjectHistoryValue { Timestamp = day.AddHours(8), Value = new double?[] { 4 } },
                    new ObjectHistoryValue { Timestamp = day.AddHours(20), Value = new double?[] { 10 } }
                });
            Managers.InstallSingleton<BLLArchiveManager>(archive.Instance, "ObjectDAO", "_instance");
            typeof(BLLManager).GetField("_bLLDataHistory", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, typeof(BLLArchiveManager).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
            // TimeMin and TimeMax count minutes from midnight: 420 to 1080 is 07:00 to 18:00, so
            // 08:00 (480) is kept and 20:00 (1200) dropped.
            var officeHours = new Period { TimeMin = 7 * 60, TimeMax = 18 * 60 };

            var archived = BLLManager.GetManager().GetArchivedValues(User, 8, 100, 1, -1, day, day.AddDays(1), officeHours, 0, true);

            Assert.Equal(new[] { day.AddHours(8) }, archived.Values.Select(v => v.Timestamp).ToArray());
        }
        [Fact]
        public void ImportedGrid_ColumnChooserEntriesTakeTheIDsOfTheImportedColumns()
        {
            var grid = new CustomGrid { Name = "Meters", CustomGridCustomizableParameters = new CustomGridCustomizableParameters() };
            grid.CustomGridColumns.Add(new CustomGridColumn { ID = 42, Name = "Energy" });
            // The chooser entry shares the name Energy with column 42 but carries Value 7.
            grid.CustomGridCustomizableParameters.CheckedListBoxColumns.Add("{\"Name\":\"Energy\",\"Value\":7,\"IsChecked\":true,\"Width\":80}");
            var finalize = typeof(BLLManager).GetMethod("FinalizeObjectInstanceImport", BindingFlags.NonPublic | BindingFlags.Instance);

            finalize.Invoke(ManagerOver(new FakeDao<IObjectDao>()), new object[] { grid });

            var column = BO.Util.BOUtil.Deserialize<BO.WebControls.CheckedListBoxColumn.CheckedListBoxColumn>(grid.CustomGridCustomizableParameters.CheckedListBoxColumns.Single());
            // After the import its Value must be 42, the ID of the same-named imported column,
            // while name, checked state and width are kept.
            Assert.Equal(new object[] { "Energy", 42, true, 80 }, new object[] { column.Name, column.Value, column.IsChecked, column.Width });
        }
    }
}
