namespace Welrevio.BO.Property
{
    public enum CommonPropertyDefinitionID
    {
        // What PropertyDefinitionsLibrary gives for a property name it does not know.
        NONE = -1
    }
}
