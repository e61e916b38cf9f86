namespace Welrevio.BO.DataManipulators
{
    public enum IdentifiersColumnsType
    {
        UNDEFINED = -1,
        NONE = 0,
        CONTEXT_OBJECT = 1,
        DATASOURCE_ROOT = 2,
        OBJECT_MODEL_TO_CONTEXT_OBJECT_TREE_COLLAPSED = 3,
        OBJECT_MODEL_TO_CONTEXT_OBJECT_TREE_EXPANDED = 4,
        OBJECT_MODEL_TO_DATASOURCE_ROOT_TREE_COLLAPSED = 5,
        OBJECT_MODEL_TO_DATASOURCE_ROOT_TREE_EXPANDED = 6
    }
}
