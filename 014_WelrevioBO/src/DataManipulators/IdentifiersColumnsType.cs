/*
 * Identifier column layouts numbered -1 to 13, with UNKNOWN aliasing UNDEFINED at -1. Values 3 to
 * 6 are collapsed and expanded pairs for the context object and datasource root trees.
 */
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
        OBJECT_MODEL_TO_DATASOURCE_ROOT_TREE_EXPANDED = 6,
        UNKNOWN = UNDEFINED,
        OBJECT_ONLY = 7,
        AGGREGATED_OBJECT = 8,
        SNAPSHOT = 9,
        FULL_PATH = 10,
        SUBPATH = 11,
        PATHS_WITH_OBJECT_APPENDED = 12,
        AGGREGATED_PATH = 13
    }
}
