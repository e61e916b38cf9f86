namespace NorsaRen
{
    /// <summary>
    /// A page with no validation of its own (export, import): Form1 shows it as a tab titled
    /// KeyText, ordered by Order, and refreshes it when the tab is selected.
    /// </summary>
    public interface ISubProceedureComponent
    {
        string KeyText { get; }
        int Order { get; }
        void Refresh();
    }
}
