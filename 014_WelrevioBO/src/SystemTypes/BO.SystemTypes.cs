/*
 * Assigns each kind of business object a fixed negative int ID and, through SystemTypeAttribute on
 * the member, ties that ID to one shared assembly-name constant and a class name, so reflection
 * over the enum's fields can map IDs to classes. Attributed members use one of three argument
 * shapes: assembly and class name only; those plus a TaskGroupEnumeration value, an editor name
 * and four GUID-format strings; or those plus another member of this enum, which links a dependent
 * kind to a lead kind, as Task and TaskGroup link to PermissionSet. AllTargetType and CMTargetType
 * sort members into two marked sets, and some members carry neither. None, 0, is the enum's
 * default value, while Block and the -3000 series carry no attributes, so attribute lookups on
 * them come back empty.
 */
using System;
using Welrevio.BO.Configuration;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Welrevio.BO.Security;

namespace Welrevio.BO.SystemTypes
{
    /// <summary>
    /// BO projektu.
    /// </summary>
    public enum CommonSystemTypesID
    {
        /// <summary>
        /// Typ Aplikace.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Applications.Application.ClassName, TaskGroupEnumeration.Portal, "ApplicationEditor",
            "76055665-C921-4896-83FE-FAB3576613B4", "8668F31A-7D4E-4046-8B7F-10D06579E21F",
            "6266D877-0927-49FF-BCC5-4965EF890EB3", "F3E54EB1-DD13-4B2B-A45E-0BF10311E2BB")]
        Application = -2,

        /// <summary>
        /// Typ jazyka.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Localization.Language.ClassName)]
        [AllTargetType]
        Language = -3,

        /// <summary>
        /// Typ definované třídy Objektu.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Objects.ObjectType.ClassName, TaskGroupEnumeration.ObjectType, "ObjectTypeEditor",
            "EC601ACF-DDC3-4710-AC2B-B918CA683EAA", "0B1454BA-E67F-4B74-B243-8EF5E7F4A31D",
            "6990472F-8B8F-4205-A82F-BD71C27ECB52", "8EAE8A8B-BB9A-4B55-8E8B-60BA8A948F48")]
        [AllTargetType]
        ObjectType = -10,

        /// <summary>
        /// Typ Úlohy.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Security.Task.ClassName, TaskGroupEnumeration.PermissionSet, "PermissionSetEditor", CommonSystemTypesID.PermissionSet)]
        [AllTargetType]
        Task = -11,

        /// <summary>
        /// Typ Množiny úloh.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Security.TaskGroup.ClassName, TaskGroupEnumeration.PermissionSet, "PermissionSetEditor", CommonSystemTypesID.PermissionSet)]
        [AllTargetType]
        TaskGroup = -12,

        /// <summary>
        /// Typ Množiny práv.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Security.PermissionSet.ClassName, TaskGroupEnumeration.PermissionSet, "PermissionSetEditor",
            "7DBF48AC-318B-48DE-8FDA-20C86CB45A0A", "3A64B2A5-E709-4F3C-9158-8F66374A3728",
            "4557F98C-9DAD-4ADD-9AB9-813218E1411A", "67FD7344-5AA8-437D-82B7-EF9A71FE8D22")]
        [AllTargetType]
        PermissionSet = -13,

        /// <summary>
        /// Typ Uživatele.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Security.Maestro.UserMaestro.ClassName, TaskGroupEnumeration.User, "UserEditor",
            "06022581-920C-4648-A2B6-1334588D7CAF", "8E399159-805D-4066-9254-F54155FC1EB0",
            "4E31F300-ACD8-4452-9689-45A8AA1F8663", "ED010876-ABD0-4375-8E32-09BA1B083377")]
        User = -14,

        /// <summary>
        /// Typ Role.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Security.Role.ClassName, TaskGroupEnumeration.Role, "RoleEditor",
            "E182E154-B4A6-4762-9023-E0C98BA923AC", "7B4F8334-419B-4C25-BE5C-1C02889CE585",
            "E3A6151C-9630-4BF5-827A-4D716C703607", "0A5A5938-C4D3-48A8-86B0-F4C1E0CD815B")]
        [AllTargetType]
        Role = -15,

        /// <summary>
        /// Typ Uživatelsky nastavitelné množiny práv.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Security.UserSpecificPermissionSet.ClassName, TaskGroupEnumeration.ObjectGroup, "", CommonSystemTypesID.ObjectGroup)]
        [AllTargetType]
        UserSpecificPermissionSet = -16,

        /// <summary>
        /// Typ Specifické množiny práv pro roli.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Security.RoleSpecificPermissionSet.ClassName, TaskGroupEnumeration.ObjectGroup, "", CommonSystemTypesID.ObjectGroup)]
        RoleSpecificPermissionSet = -17,

        /// <summary>
        /// Typ Skupiny objektů.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Security.ObjectGroup.ClassName, TaskGroupEnumeration.ObjectGroup, "ObjectGroupEditor",
            "16E47F91-2A27-45AD-B914-FD901F538CEB", "A848042F-5D23-4030-974D-87F3079866BE",
            "F7DFF4BB-05D0-4901-B08D-28DD5A351418", "C3087F68-AB9A-4E67-AE53-CCF1E0CBEF35")]
        ObjectGroup = -18,

        /// <summary>
        /// Typ Instance objektu.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Objects.ObjectInstance.ClassName, TaskGroupEnumeration.Object, "ObjectInstanceEditor",
            "61E3D631-2198-4580-A163-61968591A2B0", "CE1CADE7-28AF-4F3B-A5B1-6A93217232E3",
            "B1932A6E-D7A7-4234-80F9-C654B359B677", "1EF25F83-6419-411B-B2A3-96D37E5253E7")]
        ObjectInstance = -20,

        /// <summary>
        /// Typ Číselník.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Objects.Classification.ClassName, TaskGroupEnumeration.Classification, "ClassificationEditor",
            "9D033884-C657-43A8-8B83-BBC6C55CB888", "AF3E5B44-6323-4F4C-8D76-5FA705B2ADC4",
            "5C0FC664-E11C-42A0-BF91-5967C1EAC3D2", "21CF22B1-FB52-4EFB-8B07-B5DAD121DCF5")]
        Classification = -25,

        /// <summary>
        /// Typ Definice vlastnosti.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Property.PropertyDefinition.ClassName, TaskGroupEnumeration.Property, "PropertyDefinitionEditor",
            "B80628C7-1E61-4085-99F7-9357227037DD", "7BF1349C-3E71-447E-803C-5C8DB993BF64",
            "449F826A-1DA1-4C6E-93AD-78CC134BEF1B", "08EF2455-EA0A-4235-9A81-752120D293CD")]
        PropertyDefinition = -30,

        /// <summary>
        /// Typ Jednotky.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Units.Unit.ClassName, TaskGroupEnumeration.Unit, "UnitEditor",
            "2124AD00-07E7-4cc8-9785-BD072598FDEE", "8BDF966C-F43D-43d1-B8F4-905F6BC0C204",
            "CE1A51B7-E172-406c-9B39-58E1AE6BDCB0", "6850A1CB-1C6A-4c2a-B15A-A9C5E7CE5651")]
        [AllTargetType]
        Unit = -40,

        /// <summary>
        /// Typ Převodu jednotek.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Units.UnitConversion.ClassName, TaskGroupEnumeration.Unit, "UnitEditor", CommonSystemTypesID.Unit)]
        UnitConversion = -41,

        /// <summary>
        /// Typ Archivní databáze.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Archiving.ArchiveDatabase.ClassName, TaskGroupEnumeration.Archiving, "ArchiveDatabaseEditor",
            "76E2EB29-14EF-47ce-9FA4-49A575506B66", "D33A21BA-6B60-4fa7-AAE4-3E73F1EB7EF0",
            "C49FDE62-0598-42ff-879A-C0E27CA15783", "4CF33339-E760-4379-BC3D-2F6CA6A9AFBA")]
        ArchiveDatabase = -50,
       
        /// <summary>
        /// Typ Vlastnosti archivovaného objektu.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Archiving.ArchivedObjectProperty.ClassName, TaskGroupEnumeration.Archiving, "ArchivedObjectPropertyEditor", CommonSystemTypesID.ArchiveDatabase)]
        ArchivedObjectProperty = -51,

        /// <summary>
        /// Typ Lokalizovaného Objektu.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Localization.ObjectLocalization.ClassName, TaskGroupEnumeration.Localization, "LocalizationEditor",
            "979F181B-30F9-4ff6-AA0E-0AFBFBA80632", "D281E043-132B-48c0-937E-58A0ED26B0EF",
            "9A210988-8AEA-4944-B9AB-71D61DFFB581", "9E5FF110-EA32-4422-987D-CE07F5F99FD8")]
        ObjectLocalization = -52,

        /// <summary>
        /// Typ Lokalizovaného Textu.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Localization.TextLocalization.ClassName, TaskGroupEnumeration.Localization, "LocalizationEditor", CommonSystemTypesID.ObjectLocalization)]
        TextLocalization = -53,

        /// <summary>
        /// Typ Nastavení systémového typu.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            SystemTypes.SystemTypeSetting.ClassName, TaskGroupEnumeration.Settings, "ApplicationEditor", CommonSystemTypesID.Application)]
        SystemTypeSetting = -60,

        /// <summary>
        /// Typ Šablon vzhledu třídy.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            UI.Style.ClassName, TaskGroupEnumeration.Settings, "Style", CommonSystemTypesID.Application)]
        Style = -61,

        /// <summary>
        /// Typ Ikony.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Objects.Icon.ClassName, TaskGroupEnumeration.Icon, "IconEditor",
            "E8C51F29-57DC-41a9-8A22-4E57FBF50551", "C71A1F42-2007-473a-907A-6BBF1D53B32B",
            "7F712421-E39E-4a29-BB60-362D09875CE7", "9F485C23-3F38-4aec-9543-016EEB62FDDE")]
        Icon = -70,

        /// <summary>
        /// Typ Servisu.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Services.DorreLio.ClassName)]
        DorreLio = -100,

        /// <summary>
        /// Typ Komunikačního ovladače.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Sampling.Driver.ClassName)]
        Driver = -210,

        /// <summary>
        /// Block, -220, sits between Driver and Tag in both number and order but, unlike them, has
        /// no summary, no SystemTypeAttribute and no target-type marker. Reading
        /// SystemTypeAttribute off this field by reflection therefore returns null, and any map
        /// built from those attributes has no class name, assembly or task group for -220. The
        /// value still converts both ways: (CommonSystemTypesID)(-220) is Block, and Enum.IsDefined
        /// reports it as defined.
        /// </summary>
        Block = -220,

        /// <summary>
        /// Typ Tagu.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Sampling.Tag.ClassName)]
        Tag = -300,

        /// <summary>
        /// Typ Alarmu.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Alarms.Alarm.ClassName, TaskGroupEnumeration.Alarms, "AlarmEditor",
            "23FBAE37-2274-4306-8CA5-48D872BC73CF", "4215C026-3BEA-4A3F-A610-9727A1573CC9",
            "F06E1A89-A63C-4794-B964-5F77C1288E5D", "929982FB-0AC7-428F-B47A-A7F63B36135D")]
        Alarm = -400,

        /// <summary>
        /// Typ Události.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Events.Event.ClassName)]
        Event = -500,

        /// <summary>
        /// Typ Definice atributu událostí.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Events.Attribute.ClassName)]
        Attribute = -510,

        /// <summary>
        /// Typ rozšířeného Atributu události.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Events.AttributeEx.ClassName)]
        AttributeEx = -520,


        /// <summary>
        /// Typ definice stavu.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Events.StateInfo.ClassName)]
        StateInfo = -530,

        /// <summary>
        /// Typ Definice adresního formátu.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            DeviceTypes.AddressFormatKey.ClassName, TaskGroupEnumeration.DeviceType, "", CommonSystemTypesID.DeviceType)]
        AddressFormatKey = -601,

        /// <summary>
        /// Typ Definice adresního formátu.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            DeviceTypes.AddressFormat.ClassName, TaskGroupEnumeration.DeviceType, "", CommonSystemTypesID.DeviceType)]
        AddressFormat = -602, //v DeviceType

        /// <summary>
        /// Typ definice Handleru zařízení.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            DeviceTypes.DeviceHandlerType.ClassName, TaskGroupEnumeration.DeviceType, "", CommonSystemTypesID.DeviceType)]
        DeviceHandlerType = -621,

        /// <summary>
        /// Typ definice Datového bodu.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            DeviceTypes.DataPointHandlerKey.ClassName, TaskGroupEnumeration.DeviceType, "", CommonSystemTypesID.DeviceType)]
        DataPointHandlerKey = -622,

        /// <summary>
        /// Typ Typ datového bodu.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            DeviceTypes.DataPointHandler.ClassName, TaskGroupEnumeration.DeviceType, "", CommonSystemTypesID.DeviceType)]
        DataPointHandler = -625,

        /// <summary>
        /// Typ vlastnosti Typu Datového bodu.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            DeviceTypes.DataPointHandlerProperty.ClassName, TaskGroupEnumeration.DeviceType, "", CommonSystemTypesID.DeviceType)]
        DataPointHandlerProperty = -626,

        /// <summary>
        /// Typ Datového bodu.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            DeviceTypes.DataPoint.ClassName, TaskGroupEnumeration.DeviceType, "", CommonSystemTypesID.DeviceType)]
        DataPoint = -630,


        /// <summary>
        /// Typ Typu zařízení.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            DeviceTypes.DeviceType.ClassName, TaskGroupEnumeration.DeviceType, "DeviceTypeEditor",
            "33578378-E517-42BA-9049-29551C100459", "91F6F82B-7508-4E0C-A0C6-A5D49F76F5DE",
            "984FF289-52B6-4100-A31D-E4A64E3A18C8", "2E4844FA-D41F-4D77-A5FA-19531FF60CF3")]
        DeviceType = -700,

        /// <summary>
        /// Typ Zdrojových dat.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CustomDataSources.SourceData.ClassName, TaskGroupEnumeration.Reports, "",CommonSystemTypesID.CustomGrid)]
        SourceData = -801,

        /// <summary>
        /// Typ výpočtu.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CustomDataSources.ComputedData.ClassName, TaskGroupEnumeration.Reports, "", CommonSystemTypesID.CustomGrid)]
        ComputedData = -802,

        /// <summary>
        /// Typ vlastního zdroje dat.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CustomDataSources.CustomDataSource.ClassName, TaskGroupEnumeration.Reports, "CustomDataSourceEditor", CommonSystemTypesID.CustomGrid)]
        CustomDataSource = -803,

        /// <summary>
        /// Typ uživatelské sestavy.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CustomGrids.CustomGrid.ClassName, TaskGroupEnumeration.Reports, "CustomGridEditor",
            "E8A80A5D-8207-4D89-8C6A-1A4CFE96A292", "19C7B2E2-830F-4b97-A278-4DD1CC3FDF15",
            "7D4254BB-9085-42a1-8EB4-8923135A63E7", "453CD9CF-0FF0-4c38-BE4B-8F29272225C6")]
        CustomGrid = -810,

        /// <summary>
        /// Typ definice filtrů uživatelské sestavy.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CustomGrids.CustomGridRowFilter.ClassName, TaskGroupEnumeration.Reports, "", CommonSystemTypesID.CustomGrid)]
        CustomGridRowFilter = -811,

        /// <summary>
        /// Typ definice sloupců uživatelské sestavy.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CustomGrids.CustomGridColumn.ClassName, TaskGroupEnumeration.Reports, "", CommonSystemTypesID.CustomGrid)]
        CustomGridColumn = -812,

        /// <summary>
        /// Typ definice řádů uživatelské sestavy.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CustomGrids.CustomGridRowsModel.ClassName, TaskGroupEnumeration.Reports, "", CommonSystemTypesID.CustomGrid)]
        CustomGridRowsModel = -813,

        /// <summary>
        /// Typ definice načítaných dat uživatelské sestavy.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CustomGrids.CustomGridCellsData.ClassName, TaskGroupEnumeration.Reports, "", CommonSystemTypesID.CustomGrid)]
        CustomGridCellsData = -814, //z važ. důvodů musí být sérializován manuálně, nemůže se obsluhovat jako datová třída

        /// <summary>
        /// Typ definice automatického obnovování uživatelské sestavy.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CustomGrids.CustomGridAutoRefresh.ClassName, TaskGroupEnumeration.Reports, "", CommonSystemTypesID.CustomGrid)]
        CustomGridAutoRefresh = -815,

        /// <summary>
        /// Typ definice omezení počtu načítaných řádků uživatelské sestavy.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CustomGrids.CustomGridSelectTop.ClassName, TaskGroupEnumeration.Reports, "", CommonSystemTypesID.CustomGrid)]
        CustomGridSelectTop = -816,

        /// <summary>
        /// Typ akce (button) uživatelské sestavy.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CustomGrids.CustomGridAction.ClassName, TaskGroupEnumeration.Reports, "", CommonSystemTypesID.CustomGrid)]
        CustomGridAction = -820,

        /// <summary>
        /// Typ definice filtru sloupce uživatelské sestavy.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CustomGrids.CustomGridRowFilterColumn.ClassName, TaskGroupEnumeration.Reports, "", CommonSystemTypesID.CustomGrid)]
        CustomGridRowFilterColumn = -822,

        /// <summary>
        /// Typ definice filtru sloupce uživatelské sestavy typu desetinné číslo.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CustomGrids.CustomGridRowFilterColumnFloatRange.ClassName, TaskGroupEnumeration.Reports, "", CommonSystemTypesID.CustomGrid)]
        CustomGridRowFilterColumnFloatRange = -823,

        /// <summary>
        /// Typ definice filtru sloupce uživatelské sestavy typu text.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CustomGrids.CustomGridRowFilterColumnText.ClassName, TaskGroupEnumeration.Reports, "", CommonSystemTypesID.CustomGrid)]
        CustomGridRowFilterColumnText = -824,

        /// <summary>
        /// Typ definice filtru sloupce uživatelské sestavy typu Objekt.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CustomGrids.CustomGridRowFilterColumnStation.ClassName, TaskGroupEnumeration.Reports, "", CommonSystemTypesID.CustomGrid)]
        CustomGridRowFilterColumnStation = -825,

        /// <summary>
        /// Typ definice filtru sloupce uživatelské sestavy typu textový rozsah.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CustomGrids.CustomGridRowFilterColumnTextRange.ClassName, TaskGroupEnumeration.Reports, "", CommonSystemTypesID.CustomGrid)]
        CustomGridRowFilterColumnTextRange = -826,

        /// <summary>
        /// Typ definice filtru sloupce uživatelské sestavy typu ANO/NE
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CustomGrids.CustomGridRowFilterColumnBoolean.ClassName, TaskGroupEnumeration.Reports, "", CommonSystemTypesID.CustomGrid)]
        CustomGridRowFilterColumnBoolean = -827,

        /// <summary>
        /// CustomGridCustomizableParameters, -828, has the same shape as the row-filter column
        /// members above it: the Reports task group, an empty editor name and a link to CustomGrid
        /// instead of GUID strings of its own. It sits inside the unbroken run -822 to -837.
        /// Numbers -817 to -819 and -821 belong to no member. A new member needs a number not yet
        /// listed, because if two members share a value, which name ToString returns for it is
        /// unspecified.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CustomGrids.CustomGridCustomizableParameters.ClassName, TaskGroupEnumeration.Reports, "", CommonSystemTypesID.CustomGrid)]
        CustomGridCustomizableParameters = -828,

        /// <summary>
        /// Typ definice podmíněného stylu buňky uživatelské sestavy.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CustomGrids.CustomGridConditionalCellStyle.ClassName, TaskGroupEnumeration.Reports, "", CommonSystemTypesID.CustomGrid)]
        [AllTargetType]
        CustomGridConditionalCellStyle = -829,

        /// <summary>
        /// Typ definice přizpůsobené instance uživatelské sestavy.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CustomGrids.CustomGridCustomizedInstance.ClassName, TaskGroupEnumeration.Reports, "", CommonSystemTypesID.CustomGrid)]
        CustomGridCustomizedInstance = -830,

        /// <summary>
        /// Typ definice filtru alarmů pro aplikaci Přehled událostí.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Apps.EventSummary.EventSummaryAlarmFilter.ClassName, TaskGroupEnumeration.Reports, "", CommonSystemTypesID.CustomGrid)]
        EventSummaryAlarmFilter = -831,

        /// <summary>
        /// Typ definice jedné alarmové třídy pro aplikaci Přehled událostí.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Apps.EventSummary.EventSummaryAlarmClass.ClassName, TaskGroupEnumeration.Reports, "", CommonSystemTypesID.CustomGrid)]
        EventSummaryAlarmClass = -832,

        /// <summary>
        /// SerializedType Typ definice filtru alarmů pro aplikaci Přehled událostí.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            "Welrevio.BO.Apps.EventSummary.EventSummaryAlarmFilterOffline_Serialized", TaskGroupEnumeration.Reports, "", CommonSystemTypesID.CustomGrid)]
        EventSummaryAlarmFilterOffline = -833,

        /// <summary>
        /// Typ definice stavu alarmu pro aplikaci Přehled událostí.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Apps.EventSummary.EventSummaryAlarmFilterStatus.ClassName, TaskGroupEnumeration.Reports, "", CommonSystemTypesID.CustomGrid)]
        EventSummaryAlarmFilterStatus = -834,

        /// <summary>
        /// Typ definice filtru alarmů pro aplikaci Přehled událostí.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Apps.EventSummary.EventSummaryConfigure.ClassName, TaskGroupEnumeration.Reports, "", CommonSystemTypesID.CustomGrid)]
        EventSummaryConfigure = -835,

        /// <summary>
        /// Typ definice barvy alarmu pro aplikaci Přehled událostí.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Apps.EventSummary.EventSummaryConfigureColor.ClassName, TaskGroupEnumeration.Reports, "", CommonSystemTypesID.CustomGrid)]
        EventSummaryConfigureColor = -836,

        /// <summary>
        /// Typ definice prahu výstupní barvy alarmu pro aplikaci Přehled událostí.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Apps.EventSummary.EventSummaryConfigureColorThreshold.ClassName, TaskGroupEnumeration.Reports, "", CommonSystemTypesID.CustomGrid)]
        EventSummaryConfigureColorThreshold = -837,

        /// <summary>
        /// Typ Množiny objektů.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            ObjectSets.ObjectSet.ClassName, TaskGroupEnumeration.ObjectSet, "",
            "688C62C9-EBE3-46E7-9B02-B442DE5F39D7", "3D72994E-C8AC-4A90-A998-64C1DBCD8D93",
            "6C23570D-E0FE-4186-9C99-F81A51F2091E", "A84E788E-1370-40D1-A8F3-472463962A0D")]
        ObjectSet = -900,

        /// <summary>
        /// Typ SerializedType Prvku Množiny objektů.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            ObjectSets.ObjectSetObject.ClassName, TaskGroupEnumeration.ObjectSet, "", CommonSystemTypesID.ObjectSet)]
        ObjectSetObject = -901,

        /// <summary>
        /// Typ data mapovaného z adresy zařízení.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            DataSources.DeviceAddressData.ClassName, TaskGroupEnumeration.Device, "ObjectInstanceEditor", CommonSystemTypesID.Device)]
        DeviceAddressData = -1020,

        /// <summary>
        /// Typ Zařízení.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            DataSources.Device.ClassName, TaskGroupEnumeration.Device, "ObjectInstanceEditor", CommonSystemTypesID.Device)]
        Device = -1025,

        /// <summary>
        /// Typ Zdroje integrace.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            DataSources.IntegrationSource.ClassName, TaskGroupEnumeration.Device, "ObjectInstanceEditor",
            "03C3B35F-6464-4B0E-92A5-25E7A5A3A7EF", "1F95011B-B53E-474C-AD87-7B8ED719ADEA",
            "F0E04FFF-B97F-4149-946A-6696EB8C97F6", "B7764C40-95AB-40A5-8F53-60DA01C5BF86")]
        IntegrationSource = -1030,

        /// <summary>
        /// Typ Zdroje dat.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            DataSources.DataSource.ClassName, TaskGroupEnumeration.Device, "ObjectInstanceEditor", CommonSystemTypesID.Device)]
        DataSource = -1090,
        
        /// <summary>
        /// Typ Data source object property bindings;
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Objects.ObjectPropertyBinding.ClassName, TaskGroupEnumeration.Device, "ObjectInstanceEditor", CommonSystemTypesID.Device)]
        ObjectPropertyBinding = -1100,

        /// <summary>
        /// Typ Analýza dat.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            global::Welrevio.BO.DataAnalysis.DataAnalysis.ClassName, TaskGroupEnumeration.DataAnalysis, "DataAnalysis",
            "53FADF33-68DA-4E9F-919F-7390D92A081A", "E0F5866A-49D9-4751-84BF-01CD6E3C73C5",
            "D0F8500C-1E33-4975-B258-13C80F385BB9", "AD24302C-45C9-4AEC-BA7F-B596EE3B7D33")]
        DataAnalysis = -1200,

        /// <summary>
        /// SerializedType Řada analýzy.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            global::Welrevio.BO.DataAnalysis.DataAnalysisSeries.ClassName)]
        DataAnalysisSeries = -1201,

        /// <summary>
        /// SerializedType Konfigurace řady analýzy.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            global::Welrevio.BO.DataAnalysis.DataAnalysisSeriesConfiguration.ClassName)]
        DataAnalysisSeriesConfiguration = -1202,

        /// <summary>
        /// SerializedType Osa analýzy.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            global::Welrevio.BO.DataAnalysis.DataAnalysisAxis.ClassName)]
        DataAnalysisAxis = -1203,

        /// <summary>
        /// Typ Vlastního období.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CustomPeriods.CustomPeriod.ClassName)]
        CustomPeriod = -1210,

        /// <summary>
        /// Typdefinice období.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CustomPeriods.Period.ClassName)]
        Period = -1211,

        /// <summary>
        /// Typ Definice Energetického hodnocení.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            EnergyEfficiencies.EnergyEfficiencyDefinition.ClassName)]
        EnergyEfficiencyDefinition = -1250,

        /// <summary>
        /// Typ Třída energetického hodnocení.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            EnergyEfficiencies.EnergyEfficiencyClass.ClassName)]
        EnergyEfficiencyClass = -1251,

        /// <summary>
        /// Typdefinice nástěnky.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Dashboards.Dashboard.ClassName, TaskGroupEnumeration.Dashboard, "Dashboard",
            "307C4F2B-3834-4479-BD3B-7E3C41877E8B", "98F758E6-2184-4A3D-8B7E-8F4508FC0107",
            "E3B4AC9E-44BF-411b-B0EF-99478DFB1303", "6FBDA02B-9AFC-4986-8523-3006BD8E6902")]
        Dashboard = -1300,

        /// <summary>
        /// Typdefinice miniaplikace nástěnky (vložená víceřádková komponenta s vlastní prezentací).
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Dashboards.DashboardGadget.ClassName, TaskGroupEnumeration.Dashboard, "", CommonSystemTypesID.Dashboard)]
        DashboardGadget = -1301,

        /// <summary>
        /// Typdefinice typu miniaplikace nástěnky (vložená víceřádková komponenta s vlastní prezentací).
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            "Welrevio.BO.Dashboards.DashboardGadgetType", TaskGroupEnumeration.Dashboard, "", CommonSystemTypesID.Dashboard)]
        DashboardGadgetType = -1302,

        /// <summary>
        /// Typdefinice skupiny miniaplikace nástěnky (vložená víceřádková komponenta s vlastní prezentací).
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Dashboards.DashboardGadgetGroup.ClassName, TaskGroupEnumeration.Dashboard, "", CommonSystemTypesID.Dashboard)]
        DashboardGadgetGroup = -1303,

        /// <summary>
        /// Typdefinice spojovacího odkazu miniaplikace nástěnky (vložená víceřádková komponenta s vlastní prezentací).
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Dashboards.DashboardGadgetLink.ClassName, TaskGroupEnumeration.Dashboard, "", CommonSystemTypesID.Dashboard)]
        DashboardGadgetLink = -1304,

        /// <summary>
        /// Typdefinice akce miniaplikace nástěnky (vložená víceřádková komponenta s vlastní prezentací).
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Dashboards.DashboardGadgetAction.ClassName, TaskGroupEnumeration.Dashboard, "", CommonSystemTypesID.Dashboard)]
        DashboardGadgetAction = -1305,

        /// <summary>
        /// TypDefinice layoutu nástěnky.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Dashboards.DashboardLayout.ClassName, TaskGroupEnumeration.Dashboard, "", CommonSystemTypesID.Dashboard)]
        DashboardLayout = -1306,

        /// <summary>
        /// Typ Kontejneru pro umístění miniaplikací (gadgets) do definice layoutu nástěnky.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Dashboards.DashboardLayoutContainer.ClassName, TaskGroupEnumeration.Dashboard, "", CommonSystemTypesID.Dashboard)]
        DashboardLayoutContainer = -1307,

        /// <summary>
        /// Typ entity nástěnky.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Dashboards.DashboardEntity.ClassName, TaskGroupEnumeration.Dashboard, "", CommonSystemTypesID.Dashboard)]
        DashboardEntity = -1308,

        /// <summary>
        /// Typdefinice kontraktu pro výpočet fakturace zdroje.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Billing.BillingContract.ClassName, TaskGroupEnumeration.Billing, "BillingContractEditor",
            "43D7ED6D-BE71-4476-9D72-796FBEDEC7E8", "545D5F4A-DE60-4848-AE38-F93934D28CF1",
            "D918CC27-F100-447e-AA56-1662D275ADE6", "FF894098-2630-4316-916F-F3D422E3943C")]
        BillingContract = -1400,

        /// <summary>
        /// BillingContractParameter, -1401, depends on BillingContract: it names the Billing task
        /// group and passes CommonSystemTypesID.BillingContract where a lead member would pass GUID
        /// strings. Many dependents elsewhere pass an empty editor name, but the billing dependents
        /// repeat their lead member's editor name, here "BillingContractEditor". No billing member
        /// carries AllTargetType or CMTargetType, so the whole -1400 group is outside both marked
        /// sets.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Billing.BillingContractParameter.ClassName, TaskGroupEnumeration.Billing, "BillingContractEditor", CommonSystemTypesID.BillingContract)]
        BillingContractParameter = -1401,

        /// <summary>
        /// Typdefinice tarifu pro výpočet fakturace.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Billing.Tariff.ClassName, TaskGroupEnumeration.Billing, "TariffEditor",
            "1D73DBC5-E982-405F-B3A4-387FC8A330A0", "CC909786-DCA2-43B2-A252-E753FF2553FF",
            "62807069-8725-4146-A35A-AB15DBC39815", "B17D7A60-842D-4886-9A5D-A12783FF42AB")]
        Tariff = -1410,

        /// <summary>
        /// TariffCharge, -1411, opens the run of Tariff dependents from -1411 to -1414. Each one
        /// passes the Billing task group, the editor name "TariffEditor" and
        /// CommonSystemTypesID.Tariff. An enum member can be passed here because attribute
        /// arguments must be compile-time constants, and an enum member with an explicit literal
        /// value is one.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Billing.TariffCharge.ClassName, TaskGroupEnumeration.Billing, "TariffEditor", CommonSystemTypesID.Tariff)]
        TariffCharge = -1411,

        /// <summary>
        /// TariffCalendar, -1412, has the same argument shape as TariffCharge; only the class name
        /// differs. ClassName is read from the Billing.TariffCalendar type, so it must be a
        /// constant there, and a change to that constant changes what this attribute reports
        /// without any edit here. Two members elsewhere, EventSummaryAlarmFilterOffline and
        /// DashboardGadgetType, pass string literals instead, so changes to such constants never
        /// reach them.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Billing.TariffCalendar.ClassName, TaskGroupEnumeration.Billing, "TariffEditor", CommonSystemTypesID.Tariff)]
        TariffCalendar = -1412,

        /// <summary>
        /// TariffSpecialPeriod, -1413, is a Tariff dependent in the Billing group. Its name
        /// resembles EOPSpecialPeriod at -1710, but the two bind to different types,
        /// Billing.TariffSpecialPeriod and EOP.EOPSpecialPeriod, and link to different lead
        /// members, so they share neither number nor class.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Billing.TariffSpecialPeriod.ClassName, TaskGroupEnumeration.Billing, "TariffEditor", CommonSystemTypesID.Tariff)]
        TariffSpecialPeriod = -1413,

        /// <summary>
        /// TariffParameter, -1414, closes the Tariff run. Numbers -1402 to -1409 belong to no
        /// member, so the billing group occupies only -1400, -1401 and -1410 to -1414. The enum is
        /// matched by value, not by name, so renumbering any of these changes which member a stored
        /// or received integer converts to.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Billing.TariffParameter.ClassName, TaskGroupEnumeration.Billing, "TariffEditor", CommonSystemTypesID.Tariff)]
        TariffParameter = -1414,

        /// <summary>
        /// Budget, -1500, leads its group: it passes the Budget task group, the editor name
        /// "Budget" and four GUID-format strings instead of a link to another member. Its three
        /// dependents below link back to it with CommonSystemTypesID.Budget. Like the billing
        /// members, it carries no target-type marker.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Budgets.Budget.ClassName, TaskGroupEnumeration.Budget, "Budget",
            "80A75501-AEAE-4DBB-B5B9-970B5AAEB388", "D0D8C55D-B7A8-419C-BF55-0C12404B2FD9",
            "880FA215-9DF0-4ba9-BDED-4486C9E04B77", "2ADC4423-5A1A-4EAB-ABC5-3FD8460EB0BA")]
        Budget = -1500,

        /// <summary>
        /// BudgetCommodity, -1501, is a Budget dependent with an empty editor name, the shape many
        /// dependent members in this enum use. What an empty editor name leads to is decided where
        /// the attribute is read, not here.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Budgets.BudgetCommodity.ClassName, TaskGroupEnumeration.Budget, "", CommonSystemTypesID.Budget)]
        BudgetCommodity = -1501,
        
        /// <summary>
        /// BudgetPeriod, -1502, has its own number and class, separate from Period at -1211 and
        /// CustomPeriod at -1210. Converting -1502 yields BudgetPeriod and nothing else.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Budgets.BudgetPeriod.ClassName, TaskGroupEnumeration.Budget, "", CommonSystemTypesID.Budget)]
        BudgetPeriod = -1502,

        /// <summary>
        /// BudgetPeriodBlock, -1503, ends the budget group at the last consecutive number. It
        /// shares no value with Block at -220, which has no attribute; only BudgetPeriodBlock maps
        /// to a class through SystemTypeAttribute.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Budgets.BudgetPeriodBlock.ClassName, TaskGroupEnumeration.Budget, "", CommonSystemTypesID.Budget)]
        BudgetPeriodBlock = -1503,      

        /// <summary>
        /// Typ Tag Genoria.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMTag.ClassName)]
        CMTag = -100000,

        /// <summary>
        /// Typ Alarm Genoria.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMAlarm.ClassName)]
        CMAlarm = -100001,

        /// <summary>
        /// Typ AlarmLevel Genoria.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMAlarmLevels.ClassName)]
        CMAlarmLevels = -100002,
        
        /// <summary>
        /// Typ Archive Alarm Genoria.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMAlarms.ClassName)]
        CMAlarms = -100003,

        /// <summary>
        /// Typ Definice CM.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMCommonDef.ClassName)]
        CMCommonDef = -100004,

        /// <summary>
        /// Typ Multistates Genoria.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMMultiState.ClassName)]
        CMMultiState = -100005,

        /// <summary>
        /// Typ seznamu instancí objektů.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMObjInstTbl.ClassName)]
        CMObjInstTbl = -100006,

        /// <summary>
        /// Typ definice seznamu parametrů.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMObjParamTbl.ClassName)]
        CMObjParamTbl = -100007,

        /// <summary>
        /// Typ definice seznamu vlastností.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMObjPropTbl.ClassName)]
        CMObjPropTbl = -100008,

        /// <summary>
        /// Typ definice seznamu vlastností Boolean.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMObjPropValBoolTbl.ClassName)]
        CMObjPropValBoolTbl = -100009,

        /// <summary>
        /// Typ definice seznamu vlastností Numeric.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMObjPropValIntTbl.ClassName)]
        CMObjPropValIntTbl = -100010,

        /// <summary>
        /// Typ definice seznamu vlastností objekt.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMObjPropValObjRefTbl.ClassName)]
        CMObjPropValObjRefTbl = -100011,
        
        /// <summary>
        /// Typ definice seznamu vlastností s desetinným číslem.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMObjPropValRealTbl.ClassName)]
        CMObjPropValRealTbl = -100012,

        /// <summary>
        /// Typ definice seznamu vlastností string.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMObjPropValStrTbl.ClassName)]
        CMObjPropValStrTbl = -100013,

        /// <summary>
        /// Typ definice seznamu vlastností datum/čas.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMObjPropValTimeTbl.ClassName)]
        CMObjPropValTimeTbl = -100014,

        /// <summary>
        /// Typ Definice seznamu CM typů objektů.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMObjTypeTbl.ClassName)]
        CMObjTypeTbl = -100015,

        /// <summary>
        /// Typ Supperused hystery Genoria.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMSH_data_T.ClassName)]
        CMSH_data_T = -100016,

        /// <summary>
        /// Typ States Genoria.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMState.ClassName)]
        CMState = -100017,

        /// <summary>
        /// Typ Definice pole práv Genoria.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMUM_Access_T.ClassName)]
        CMUM_Access_T = -100018,

        /// <summary>
        /// Typ Definice pole práv členů Genoria.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMUM_AccessMembers_T.ClassName)]
        CMUM_AccessMembers_T = -100019,

        /// <summary>
        /// Typ Definice pravidla typu alarm zpráv.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMUM_Alert_T.ClassName)]
        CMUM_Alert_T = -100020,

        /// <summary>
        /// Typ Definice pravidla členů typu alarm zpráv.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMUM_AlertMembers_T.ClassName)]
        CMUM_AlertMembers_T = -100021,

        /// <summary>
        /// Typ Definice typu skupin.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMUM_Groups_T.ClassName)]
        CMUM_Groups_T = -100022,

        /// <summary>
        /// Typ Definice typu skupin - členové.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMUM_GroupsMembers_T.ClassName)]
        CMUM_GroupsMembers_T = -100023,

        /// <summary>
        /// Typ Informace o průběhu převodu Genoria.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMUM_Properties_T.ClassName)]
        CMUM_Properties_T = -100024,

        /// <summary>
        /// Typ Informace o průběhu převodu - členové.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMUM_Users_T.ClassName)]
        CMUM_Users_T = -100025,

        /// <summary>
        /// Typ Definice AAM služby Genoria.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMUM_AAMSrv_T.ClassName)]
        CMUM_AAMSrv_T = -100026,

        /// <summary>
        /// Typ Biotable Genoria.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMUM_BioTable_T.ClassName)]
        CMUM_BioTable_T = -100027,

        /// <summary>
        /// Typ Definice PC Genoria.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMUM_Computers_T.ClassName)]
        CMUM_Computers_T = -100028,

        /// <summary>
        /// Typ Definice složky.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMUM_Directory_T.ClassName)]
        CMUM_Directory_T = -100029,

        /// <summary>
        /// Typ Definice omezení skupin.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMUM_GroupRestriction_T.ClassName)]
        CMUM_GroupRestriction_T = -100030,

        /// <summary>
        /// Typ Definice doby poslední změny Genoria.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMUM_LastChange_T.ClassName)]
        CMUM_LastChange_T = -100031,

        /// <summary>
        /// Typ Historie hesel Genoria.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMUM_PasswordHistory_T.ClassName)]
        CMUM_PasswordHistory_T = -100032,

        /// <summary>
        /// Typ Definice systémového přístupu Genoria.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMUM_SysAuthorization_T.ClassName)]
        CMUM_SysAuthorization_T = -100033,

        /// <summary>
        /// Typ Definice systémového přístupu členů Genoria.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMUM_SysAuthorizationMembers_T.ClassName)]
        CMUM_SysAuthorizationMembers_T = -100034,
        /// <summary>
        /// Typ Definice týmů.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMUM_Teams_T.ClassName)]
        CMUM_Teams_T = -100035,
        /// <summary>
        /// Typ Definice týmů členové.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMUM_TeamsMembers_T.ClassName)]
        CMUM_TeamsMembers_T = -100036,

        /// <summary>
        /// Typ Definice opakující se doby týmů Genoria.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMUM_TeamsSD_T.ClassName)]
        CMUM_TeamsSD_T = -100037,

        /// <summary>
        /// Typ Definice časů týmů.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMUM_TeamsTimes_T.ClassName)]
        CMUM_TeamsTimes_T = -100038,

        /// <summary>
        /// Typ Definice obecných nastavení rozvrhů.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMUM_TimeTableGeneralOptions_T.ClassName)]
        CMUM_TimeTableGeneralOptions_T = -100039,

        /// <summary>
        /// Typ Definice nastavení rozvrhů podle skupin Genoria.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMUM_TimetableGroupsProfils_T.ClassName)]
        CMUM_TimetableGroupsProfils_T = -100040,

        /// <summary>
        /// Typ Definice profilu rozvrhů.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMUM_TimetableOvertimes_T.ClassName)]
        CMUM_TimetableOvertimes_T = -100041,

        /// <summary>
        /// Typ Definice profilů rozvrhů Genoria.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMUM_TimetableProfil_T.ClassName)]
        CMUM_TimetableProfil_T = -100042,

        /// <summary>
        /// Typ Definice omezení účtů Genoria.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMUM_UserRestriction_T.ClassName)]
        CMUM_UserRestriction_T = -100043,

        /// <summary>
        /// Typ Definice zpráv z notifikačního systému Genoria.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMUM_UsersMessenger_T.ClassName)]
        CMUM_UsersMessenger_T = -100044,

        /// <summary>
        /// Typ Verze SQL.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMUM_Version_T.ClassName)]
        CMUM_Version_T = -100045,

        /// <summary>
        /// Typ definice komentáře k Alarmu
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMAlarmComments.ClassName)]
        CMAlarmComments = -100046,

        /// <summary>
        /// Typ definice alarmové zóny CM.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMAlarmZone.ClassName)]
        CMAlarmZone = -100047,

        /// <summary>
        /// Typ definice Oblíbeného menu.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMFavorite.ClassName)]
        CMFavorite = -100048,

        /// <summary>
        /// Typ definice filtru Oblíbeného menu.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMFavoriteFilter.ClassName)]
        CMFavoriteFilter = -100049,

        /// <summary>
        /// Typ definice Obrázku.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMImage.ClassName)]
        CMImage = -100050,

        /// <summary>
        /// Typ definice CM Zóny.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMZone.ClassName)]
        CMZone = -100051,

        /// <summary>
        /// Typ definice konfigurace PLC.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMPlcObjectConfiguration.ClassName)]
        CMPlcObjectConfiguration = -100052,

        /// <summary>
        /// Typ definice konfigurace PLC - záložky.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMPlcObjectConfigurationTab.ClassName)]
        CMPlcObjectConfigurationTab = -100053,

        /// <summary>
        /// Typ definice Image Cache.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMImageCache.ClassName)]
        CMImageCache = -100054,

        /// <summary>
        /// Typ definice Image Cache Tag.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMImageCacheTag.ClassName)]
        CMImageCacheTag = -100055,

        /// <summary>
        /// Typ definice konfigurace PLC - záložky - Sloupce.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMPlcObjectConfigurationListColumn.ClassName)]
        CMPlcObjectConfigurationListColumn = -100056,

        /// <summary>
        /// Typ definice konfigurace PLC - záložky - Záložky.
        /// </summary>
        [CMTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            CMDefinitions.CMPlcObjectConfigurationTabColumn.ClassName)]
        CMPlcObjectConfigurationTabColumn = -100057,
        /// <summary>
        /// EOPIssue, -1700, is declared after the -100000 series, although its number falls between
        /// the budget group and the -1800 alarm members. Values come from the literals, so
        /// declaration order does not change any number. Enum.GetValues sorts by the unsigned bit
        /// pattern: it lists None first, then the members from -100057 upward, and -2 last, so code
        /// that relies on order gets that sequence, not the one written here. EOPIssue leads its
        /// group with the EnergyOptimizationPlan task group, the editor "EOPIssue" and four GUID
        /// strings.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            EOP.EOPIssue.ClassName, TaskGroupEnumeration.EnergyOptimizationPlan, "EOPIssue",
            "956C7736-71D1-4D08-B5A1-1C07494EA5E9", "1BD1895E-2471-4147-83C8-6757682130AC",
            "6AC367B3-8E85-4a4f-9A3E-556EF7A73F45", "DAA31E77-C7B2-41B8-8C6E-E1E9EF8C0901")]
        EOPIssue = -1700,
        /// <summary>
        /// EOPReferenceType, -1701, starts the run of EOPIssue dependents. The numbers -1701 to
        /// -1713 are consecutive, and every one passes the EnergyOptimizationPlan task group, an
        /// empty editor name and CommonSystemTypesID.EOPIssue.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            EOP.EOPReferenceType.ClassName, TaskGroupEnumeration.EnergyOptimizationPlan, "", CommonSystemTypesID.EOPIssue)]
        EOPReferenceType = -1701,
        /// <summary>
        /// EOPEntity, -1702, like the rest of this group, has no summary comment and neither
        /// AllTargetType nor CMTargetType. It is therefore outside both marked sets, along with the
        /// billing, budget and dashboard members.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            EOP.EOPEntity.ClassName, TaskGroupEnumeration.EnergyOptimizationPlan, "", CommonSystemTypesID.EOPIssue)]
        EOPEntity = -1702,
        /// <summary>
        /// EOPMeter, -1703, binds to EOP.EOPMeter.ClassName. The EOP qualifier is resolved by
        /// searching outward from Welrevio.BO.SystemTypes through its enclosing namespaces, the
        /// same way Billing and Budgets are resolved above.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            EOP.EOPMeter.ClassName, TaskGroupEnumeration.EnergyOptimizationPlan, "", CommonSystemTypesID.EOPIssue)]
        EOPMeter = -1703,
        /// <summary>
        /// EOPEnergy, -1704, follows the group pattern. A new member of this group needs a free
        /// number such as -1714 and CommonSystemTypesID.EOPIssue as the last argument. Passing four
        /// GUID strings instead selects the other constructor shape, and the member would then
        /// carry its own editor and GUIDs like a lead member.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            EOP.EOPEnergy.ClassName, TaskGroupEnumeration.EnergyOptimizationPlan, "", CommonSystemTypesID.EOPIssue)]
        EOPEnergy = -1704,
        /// <summary>
        /// EOPState, -1705, has a value distinct from StateInfo at -530 and WFState at -1900. Each
        /// number maps to exactly one member, so a switch over the enum treats these as three
        /// separate cases.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            EOP.EOPState.ClassName, TaskGroupEnumeration.EnergyOptimizationPlan, "", CommonSystemTypesID.EOPIssue)]
        EOPState = -1705,
        /// <summary>
        /// EOPRecurrence, -1706, refers to EOPIssue by member, not by a written number. The
        /// compiler resolves CommonSystemTypesID.EOPIssue to its value at build time, so after a
        /// rebuild a changed value reaches every dependent that links to it.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            EOP.EOPRecurrence.ClassName, TaskGroupEnumeration.EnergyOptimizationPlan, "", CommonSystemTypesID.EOPIssue)]
        EOPRecurrence = -1706,
        /// <summary>
        /// EOPColor, -1707, is separate from EventSummaryConfigureColor at -836, which belongs to
        /// the Reports group and links to CustomGrid instead.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            EOP.EOPColor.ClassName, TaskGroupEnumeration.EnergyOptimizationPlan, "", CommonSystemTypesID.EOPIssue)]
        EOPColor = -1707,
        /// <summary>
        /// EOPMessage, -1708, shares no value with GenericMessage (-3015) or TextMessage (-3024),
        /// which carry no attributes. Of the three, only EOPMessage resolves to a class through
        /// SystemTypeAttribute.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            EOP.EOPMessage.ClassName, TaskGroupEnumeration.EnergyOptimizationPlan, "", CommonSystemTypesID.EOPIssue)]
        EOPMessage = -1708,
        /// <summary>
        /// EOPLanguage, -1709, differs from Language at -3. Language uses the two-argument shape
        /// with no task group or editor and carries AllTargetType; EOPLanguage uses the
        /// five-argument linked shape and has no marker.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            EOP.EOPLanguage.ClassName, TaskGroupEnumeration.EnergyOptimizationPlan, "", CommonSystemTypesID.EOPIssue)]
        EOPLanguage = -1709,
        /// <summary>
        /// EOPSpecialPeriod, -1710, and TariffSpecialPeriod at -1413 bind to different classes
        /// under different lead members, EOPIssue and Tariff.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            EOP.EOPSpecialPeriod.ClassName, TaskGroupEnumeration.EnergyOptimizationPlan, "", CommonSystemTypesID.EOPIssue)]
        EOPSpecialPeriod = -1710,
        /// <summary>
        /// EOPHourlyInfo, -1711, follows the group pattern unchanged; only its class-name constant
        /// and its number differ from its neighbours.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            EOP.EOPHourlyInfo.ClassName, TaskGroupEnumeration.EnergyOptimizationPlan, "", CommonSystemTypesID.EOPIssue)]
        EOPHourlyInfo = -1711,
        /// <summary>
        /// EOPComment, -1712, is one of three comment kinds with separate numbers. The others are
        /// AlarmComment at -1800 and CMAlarmComments at -100046; each binds to its own class, and
        /// neither links to EOPIssue.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            EOP.EOPComment.ClassName, TaskGroupEnumeration.EnergyOptimizationPlan, "", CommonSystemTypesID.EOPIssue)]
        EOPComment = -1712,
        /// <summary>
        /// EOPStateHistory, -1713, is the last EOP dependent. The summary that follows attaches to
        /// the next member, AlarmComment, not to this one, because a doc comment or attribute
        /// applies only to the declaration directly after it.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            EOP.EOPStateHistory.ClassName, TaskGroupEnumeration.EnergyOptimizationPlan, "", CommonSystemTypesID.EOPIssue)]
        EOPStateHistory = -1713,
        /// <summary>
        /// Typ definice komentáře k alarmu
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            AlarmEngine.AlarmComment.ClassName)]
        AlarmComment = -1800,

        /// <summary>
        /// Typ definice podmínky pro aplikaci Alarm Engine.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            AlarmEngine.AlarmCondition.ClassName)]
        AlarmCondition = -1801,

        /// <summary>
        /// Typ definice stavu alarmu pro aplikaci Alarm Engine.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            AlarmEngine.AlarmEvent.ClassName)]
        AlarmEvent = -1802,

        /// <summary>
        /// Typ definice informací o alarmu pro aplikaci Alarm Engine.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            AlarmEngine.AlarmInformation.ClassName)]
        AlarmInformation = -1803,

        /// <summary>
        /// Typ definice zdroje alarmu pro aplikaci Alarm Engine.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            AlarmEngine.AlarmSource.ClassName)]
        AlarmSource = -1804,

        /// <summary>
        /// Typ Nastavení.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            Configuration.Setting.ClassName)]
        Setting = -1805,


        /// <summary>
        /// Typ Stavu Business Procesu.
        /// </summary>
        [AllTargetType]
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            WF.WFState.ClassName)]
        WFState = -1900,

        /// <summary>
        /// Typ Přechodu Business Procesu.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            WF.WFTransition.ClassName)]
        [AllTargetType]
        WFTransition = -1901,

        /// <summary>
        /// Typ Stavového automatu Business Procesu.
        /// </summary>
        [SystemTypeAttribute(Apps.BusinessOrchestration.BOAssemblyNames.BOAssemblyName,
            WF.WFStateMachine.ClassName)]
        [AllTargetType]
        WFStateMachine = -1902,

        // Types the business layer names that have no BO class (no SystemType attribute).
        None = 0,
        /// <summary>
        /// ArchiveObjectPropertyValue, -3001, opens the series -3001 to -3027, followed by -3031
        /// and -3032. None of these members has SystemTypeAttribute or a target-type marker, so
        /// reflection finds no class name or TaskGroupEnumeration value for them. Its name spells
        /// Archive where ArchivedObjectProperty at -51 spells Archived; Enum.Parse matches names
        /// exactly, and the two differ in number too.
        /// </summary>
        ArchiveObjectPropertyValue = -3001,
        /// <summary>
        /// UnitType, -3002, has a different number from Unit at -40 and UnitConversion at -41.
        /// (CommonSystemTypesID)(-3002) yields UnitType, and its ToString returns "UnitType".
        /// </summary>
        UnitType = -3002,
        /// <summary>
        /// LibraryType, -3003, like the rest of this series, exists only as a name and a number,
        /// with no class, task group or editor tied to it.
        /// </summary>
        LibraryType = -3003,
        /// <summary>
        /// BackgroundImage, -3004, is separate from CMImage at -100050 and Icon at -70, both of
        /// which carry a SystemTypeAttribute.
        /// </summary>
        BackgroundImage = -3004,
        /// <summary>
        /// EventLog, -3005, shares no value with Event at -500, which carries CMTargetType and a
        /// class name; casting -500 never yields EventLog.
        /// </summary>
        EventLog = -3005,
        /// <summary>
        /// File, -3006. Outside the enum this member is written CommonSystemTypesID.File, so it
        /// does not clash with a type named File that other code may import.
        /// </summary>
        File = -3006,
        /// <summary>
        /// FileArchive, -3007, and ArchiveDatabase at -50 are unrelated values; only
        /// ArchiveDatabase has GUID strings and an editor name.
        /// </summary>
        FileArchive = -3007,
        /// <summary>
        /// FileDirectory, -3008, sits near FileSystemType and Folder in number, but nothing in the
        /// enum links them. Members without attributes have no argument that could name another
        /// member.
        /// </summary>
        FileDirectory = -3008,
        /// <summary>
        /// FileSystemType, -3009, ends in Type like ObjectType at -10 and DeviceType at -700, but
        /// it has no attribute and so no class or editor association.
        /// </summary>
        FileSystemType = -3009,
        /// <summary>
        /// TimeZone, -3010. Code elsewhere writes CommonSystemTypesID.TimeZone, so this member does
        /// not hide the System.TimeZone type that the using System directive brings in.
        /// </summary>
        TimeZone = -3010,
        /// <summary>
        /// Folder, -3011, is separate from FileDirectory at -3008; converting either number returns
        /// only its own member.
        /// </summary>
        Folder = -3011,
        /// <summary>
        /// Calculation, -3012, shares no value with ComputedData at -802, which is attributed and
        /// links to CustomGrid.
        /// </summary>
        Calculation = -3012,
        /// <summary>
        /// Collector, -3013. Any int outside the declared values, such as -3028, still casts to
        /// this enum without error; only Enum.IsDefined tells such a value apart from a declared
        /// one like -3013.
        /// </summary>
        Collector = -3013,
        /// <summary>
        /// Display, -3014, has no attribute. A switch over the enum that does not list this member
        /// falls to its default branch when given -3014.
        /// </summary>
        Display = -3014,
        /// <summary>
        /// GenericMessage, -3015, and TextMessage, -3024, are the two message members in this
        /// series; neither links to EOPMessage at -1708.
        /// </summary>
        GenericMessage = -3015,
        /// <summary>
        /// GridGroup, -3016, is unrelated in value to CustomGrid at -810 and to ObjectGroup at -18.
        /// </summary>
        GridGroup = -3016,
        /// <summary>
        /// Relater, -3017, starts three consecutive members, -3017 to -3019, whose names share a
        /// root. Nothing in the enum ties them together beyond their adjacent numbers.
        /// </summary>
        Relater = -3017,
        /// <summary>
        /// RelatedDataModel, -3018, differs from the next member only by the missing suffix.
        /// Enum.Parse on the exact text "RelatedDataModel" returns -3018, never -3019.
        /// </summary>
        RelatedDataModel = -3018,
        /// <summary>
        /// RelatedDataModelInstance, -3019. The Instance suffix also appears on ObjectInstance
        /// (-20) and ObjectTypeInstance (-3025), and the enum has no link among them.
        /// </summary>
        RelatedDataModelInstance = -3019,
        /// <summary>
        /// Trigger, -3020, like every member from ArchiveObjectPropertyValue on, has no attribute
        /// and no summary.
        /// </summary>
        Trigger = -3020,
        /// <summary>
        /// UserGroup, -3021, has a value different from User at -14, TaskGroup at -12, ObjectGroup
        /// at -18 and CMUM_Groups_T at -100022.
        /// </summary>
        UserGroup = -3021,
        /// <summary>
        /// Workflow, -3022, carries no attribute, whereas WFState, WFTransition and WFStateMachine
        /// at -1900 to -1902 are each bound to a class and marked AllTargetType.
        /// </summary>
        Workflow = -3022,
        /// <summary>
        /// XsltSheet, -3023, is only a name and a number; unlike Style at -61, it has no task group
        /// or editor.
        /// </summary>
        XsltSheet = -3023,
        /// <summary>
        /// TextMessage, -3024, is the second message member of this series, with the same bare
        /// shape as GenericMessage at -3015.
        /// </summary>
        TextMessage = -3024,
        /// <summary>
        /// ObjectTypeInstance, -3025, is neither ObjectType (-10) nor ObjectInstance (-20);
        /// ToString on -3025 returns "ObjectTypeInstance".
        /// </summary>
        ObjectTypeInstance = -3025,
        /// <summary>
        /// CustomChart, -3026, is separate from CustomGrid at -810 and from the dashboard and
        /// analysis members, none of which links to it.
        /// </summary>
        CustomChart = -3026,
        /// <summary>
        /// CustomPivotGrid, -3027, is the last member of the consecutive run. Numbers -3028 to
        /// -3030 belong to no member, so casting any of them gives a value that Enum.IsDefined
        /// rejects and ToString prints as the bare number, for example "-3029".
        /// </summary>
        CustomPivotGrid = -3027,
        /// <summary>
        /// ENTERPRISE, -3031, departs from the mixed-case naming most members use. ToString returns
        /// "ENTERPRISE", and Enum.Parse with "Enterprise" fails unless called with ignoreCase set
        /// to true.
        /// </summary>
        ENTERPRISE = -3031,
        /// <summary>
        /// OBJECT_TYPE_GENERIC_PROVIDER, -3032, is the last member declared, though -100057 is the
        /// most negative value. The trailing comma after it is legal in C#, so a member added below
        /// needs no change to this line. Its underscored upper-case name parses only from the exact
        /// text or with ignoreCase.
        /// </summary>
        OBJECT_TYPE_GENERIC_PROVIDER = -3032,
    }
}
