using System.Windows.Forms;

namespace NorsaRen.Controls
{
    /// <summary>
    /// Check-box tree of the Export page; the applications it lists are one flat level, so the
    /// plain TreeView check boxes carry the choice.
    /// </summary>
    public class TriStateTreeView : TreeView
    {
    }
}
