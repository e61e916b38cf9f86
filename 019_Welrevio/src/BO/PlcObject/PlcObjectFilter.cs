/*
 * Describes one selectable filter by id, name and kind. PlcObjectFilterType numbers its kinds from
 * 1 to 5, so a default value of 0 matches no named member.
 */
using Welrevio.BLL;

namespace Welrevio.BO.PlcObject
{
    public enum PlcObjectFilterType
    {
        Filter = 1,
        Context = 2,
        Tag = 3,
        Favorite = 4,
        SystemTag = 5
    }

    public class PlcObjectFilter
    {
        public int ID
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public PlcObjectFilterType FilterType
        {
            get;
            set;
        }
    }
}
