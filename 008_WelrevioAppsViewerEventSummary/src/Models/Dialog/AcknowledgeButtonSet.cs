namespace Welrevio.Apps.Viewer.EventSummary.Models.Dialog
{
	public enum AcknowledgeButtonSet
	{
		/// <summary>
		/// Non mostrare alcun pulsante di conferma
		/// </summary>
		None = 0x00,

		/// <summary>
		///  Mostra i pulsanti per la conferma dell'evento (Start, Ack, End)
		/// </summary>
		AcknowledgeType = 0x01,

		/// <summary>
		/// Mostra i pulsanti per la conferma dello stato di allarme (start, ack, end, ack end)
		/// </summary>
		AlarmState = 0x02
	}
}
