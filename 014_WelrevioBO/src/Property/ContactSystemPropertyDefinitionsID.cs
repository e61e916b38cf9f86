/*
 * Names contact property IDs as the consecutive negative integers -4001 through -4024, one per
 * member. The values are explicit, so reordering members changes no number, while editing a value
 * changes what a stored integer maps to.
 */
namespace Welrevio.BO.Property
{
    public enum ContactSystemPropertyDefinitionsID
    {
        Email = -4001,
        Address = -4002,
        LanguageID = -4003,
        CultureID = -4004,
        CurrencyID = -4005,
        SuperUser = -4006,
        DebugUser = -4007,
        DemoMode = -4008,
        Clearance = -4009,
        Company = -4010,
        City = -4011,
        PostalCode = -4012,
        Phone = -4013,
        Fax = -4014,
        GroupName = -4015,
        EntityName = -4016,        
        ObjectTimezoneInput = -4017,
        ObjectTimezoneOutput = -4018,
        UserLastVisit = -4019,
        UserCurrentVisit = -4020,
        LanguageCode = -4021,
        CultureCode = -4022,
        FirstName = -4023,
        DIS_Fee = -4024,
    }
}
