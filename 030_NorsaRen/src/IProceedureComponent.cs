using System;

namespace NorsaRen
{
    /// <summary>
    /// A main page of the configuration tool: Form1 shows it as a tab titled KeyText, ordered by
    /// Order, and reads IsValid again each time the page raises OnValidChecked.
    /// </summary>
    public interface IProceedureComponent
    {
        string KeyText { get; }
        int Order { get; }
        bool IsValid { get; }
        event EventHandler OnValidChecked;
        bool Save();
        void Refresh();
    }
}
