/*
 * Holds a tag's VPI number and address text. Empty is one shared instance with Vpi 0 and a null
 * address.
 */
namespace Welrevio.BO.Tag
{
	public class TagSource
	{
		private static TagSource _empty = new TagSource();

		public static TagSource Empty
		{
			get
			{
				return _empty;
			}
		}

		public int Vpi
		{
			get;
			set;
		}

		public string Address
		{
			get;
			set;
		}

	}
}
