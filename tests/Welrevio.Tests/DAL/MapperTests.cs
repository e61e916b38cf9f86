/*
 * Exercises the static Mapper that converts Entity Framework entities into business objects and
 * back, using only entities built in memory. The tests cover grouping property-value rows, the
 * parent link of archive databases, the name and type of archived properties, unit conversions in
 * both directions, object-instance round trips and a cleared numeric value.
 */
using System;
using System.Linq;
using Welrevio.BO.Archiving;
using Welrevio.BO.Objects;
using Welrevio.DAL.EntityFramework;
using Xunit;

namespace Welrevio.Tests.DAL
{
    /// <summary>
    /// The Mapper between entity rows and business objects, on entities built in memory.
    /// </summary>
    public class MapperTests
    {
        public MapperTests()
        {
            // xUnit creates a new class instance for each test, so this registration runs before
            // every test.
            EF4Resources.MonoEntityFrameworkResources.Register();
        }

        [Fact]
        public void PropertyValueRowsGroupByInstanceAndPropertyKeepingIndexesAndTheLatestChange()
        {
            DateTime earlier = new DateTime(2020, 1, 1), later = new DateTime(2020, 1, 2);
            // Instance 1 has two indexed numeric rows for property 10 and one string row for
            // property 11. Instance 2 has a property 10 row that carries neither kind of value.
            ObjectPropertyValueEntity[] rows =
            {
                new ObjectPropertyValueEntity { ObjectInstanceID = 1, PropertyDefinitionID = 10, Index = 0, Value = 1.5, LastChange = earlier, TimestampGMT = earlier },
                new ObjectPropertyValueEntity { ObjectInstanceID = 1, PropertyDefinitionID = 10, Index = 1, Value = 2.5, LastChange = later, TimestampGMT = later },
                new ObjectPropertyValueEntity { ObjectInstanceID = 1, PropertyDefinitionID = 11, Index = 0, StringValue = "open", LastChange = earlier, TimestampGMT = earlier },
                // neither a number nor a string: no value
                new ObjectPropertyValueEntity { ObjectInstanceID = 2, PropertyDefinitionID = 10, Index = 0, LastChange = earlier, TimestampGMT = earlier },
            };

            ObjectPropertyValue[] values = Mapper.Map(rows.AsQueryable());

            // The result is expected to hold one value per instance and property pair that has
            // data. Instance 2's empty row yields none, which is why the Single lookup below finds
            // exactly one entry for property 10.
            Assert.Equal(2, values.Length);
            ObjectPropertyValue numbers = values.Single(v => v.PropertyDefinitionID == 10);
            // Both rows for instance 1 and property 10 fold into one object whose Values keep the
            // row indexes 0 and 1 in order.
            Assert.Equal(new[] { 0, 1 }, numbers.Values.Select(v => v.Index));
            Assert.Equal(new object[] { 1.5, 2.5 }, numbers.Values.Select(v => v.Value));
            // The group's LastChange is the later of its two rows' LastChange values.
            Assert.Equal(later, numbers.LastChange);
            // A row with only StringValue set maps to a value holding that string.
            Assert.Equal("open", values.Single(v => v.PropertyDefinitionID == 11).Values.Single().Value);
        }

        [Fact]
        public void ArchiveDatabaseWithoutParentMapsToNullParentAndBack()
        {
            // A ParentID of -1 on the entity stands for no parent and is expected to map to a null
            // ParentID.
            ArchiveDatabaseEntity root = new ArchiveDatabaseEntity { ID = 4, Name = "Archive2020", ParentID = -1, Type = (int)ArchiveDatabase.ArchiveType.DATA };
            ArchiveDatabaseEntity child = new ArchiveDatabaseEntity { ID = 5, Name = "Archive2021", ParentID = 4, Type = (int)ArchiveDatabase.ArchiveType.DATA };

            ArchiveDatabase mapped = Mapper.Map(root);
            Assert.Null(mapped.ParentID);
            Assert.Equal(-50, mapped.ObjectTypeID);
            Assert.Equal(4, Mapper.Map(child).ParentID);

            // Mapping the business object back onto a fresh entity copies the parent and the name.
            // It also sets LastChange to the current UTC time, which the next check allows a
            // one-minute margin for.
            ArchiveDatabaseEntity back = Mapper.Map(new ArchiveDatabaseEntity(), Mapper.Map(child));
            Assert.Equal(4, back.ParentID);
            Assert.Equal("Archive2021", back.Name);
            Assert.True(back.LastChange > DateTime.UtcNow.AddMinutes(-1));
        }

        [Fact]
        public void ArchivedPropertyTakesItsNameAndTypeFromTheRelatedInstanceAndProperty()
        {
            // RecordRate is null here to check the default the mapper uses when no rate is stored.
            ArchivedObjectPropertyEntity entity = new ArchivedObjectPropertyEntity
            {
                ID = 7, ObjectInstanceID = 1, PropertyDefinitionID = 10, ArchiveDatabaseID = 4, RecordMode = (byte)RecordModes.OnChange, RecordRate = null,
                ObjectInstance = new ObjectInstanceEntity { ID = 1, ObjectTypeID = 3, Name = "Pump" },
                PropertyDefinition = new PropertyDefinitionEntity { ID = 10, Name = "Speed" }
            };

            ArchivedObjectProperty property = Mapper.Map(entity);

            // The name joins the related instance's name and the property's name with an
            // underscore, giving "Pump" and "Speed" as "Pump_Speed".
            Assert.Equal("Pump_Speed", property.Name);
            Assert.Equal(3, property.ObjectInstanceTypeID);
            Assert.Equal(RecordModes.OnChange, property.RecordMode);
            // A null RecordRate comes out as 0.
            Assert.Equal(0, property.RecordRate);
        }

        [Fact]
        public void UnitListsItsConversionsBothWaysNamedAfterTheirUnits()
        {
            UnitEntity celsius = new UnitEntity { ID = 1, Name = "Celsius", Abbr = "C" };
            UnitEntity kelvin = new UnitEntity { ID = 2, Name = "Kelvin", Abbr = "K" };
            // No variable keeps this conversion. The test relies on setting Unit and Unit1 to
            // attach it to the Celsius and Kelvin entities' conversion collections.
            new UnitConversionEntity { SourceUnitID = 1, TargetUnitID = 2, Factor = 1, Offset = 273.15, Unit = celsius, Unit1 = kelvin };

            Welrevio.BO.Units.Unit mapped = Mapper.Map(celsius);

            // The conversion name is built from the source and target abbreviations. UnitID on a
            // source conversion is the other unit's ID, here 2 for Kelvin.
            Assert.Equal("Conversion from unit C to K", mapped.SourceConversion.Single().Name);
            Assert.Equal(2, mapped.SourceConversion.Single().UnitID);
            // Celsius is the target of no conversion, so TargetConversion is expected to be null
            // rather than an empty list.
            Assert.Null(mapped.TargetConversion);
            // Seen from Kelvin, the same conversion appears as a target conversion whose UnitID
            // points back to Celsius.
            Assert.Equal(1, Mapper.Map(kelvin).TargetConversion.Single().UnitID);
        }

        [Fact]
        public void ObjectInstanceMapsBothWays()
        {
            ObjectInstanceBase instance = new ObjectInstanceBase { ID = 8, ObjectTypeID = 3, ApplicationID = 2, Name = "Pump", TimezoneID = 5 };

            ObjectInstanceEntity entity = Mapper.Map(new ObjectInstanceEntity(), instance);
            // The business property TimezoneID maps to the entity property TimeZoneID, which is
            // spelled with a capital Z.
            Assert.Equal(5, entity.TimeZoneID);
            Assert.True(entity.LastChange > DateTime.UtcNow.AddMinutes(-1));

            // Starts from null to check that the ref overload creates the ObjectInstance itself.
            ObjectInstance back = null;
            Mapper.Map(entity, ref back);
            // Compares all five mapped fields in one assertion by boxing them into arrays.
            Assert.Equal(new object[] { 8, 3, 2, "Pump", 5 }, new object[] { back.ID, back.ObjectTypeID, back.ApplicationID, back.Name, back.TimezoneID });
        }

        [Fact]
        public void ClearedNumericalValueMapsToNoValue()
        {
            DateTime now = DateTime.UtcNow;
            // The constructor stores 1.5 as Values[0]; setting it to null afterwards models a
            // value that has been cleared.
            ObjectPropertyValue cleared = new ObjectPropertyValue(1, 10, now, now, 1.5);
            cleared.Values[0].Value = null;

            // Index 0 selects which entry of Values is written to the row.
            ObjectPropertyValueEntity row = Mapper.Map(new ObjectPropertyValueEntity(), cleared, 0);

            // A null value is expected to set neither the numeric column nor the string column.
            Assert.Null(row.Value);
            Assert.Null(row.StringValue);
        }
    }
}
