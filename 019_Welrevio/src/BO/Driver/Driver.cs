/*
 * Holds a driver's id, name and logic name.
 */
using System;

namespace Welrevio.BO.Driver
{
	public class Driver
	{
		private string _driverName = string.Empty;

		public int Id { get; set; }

		public string DriverName
		{
			get
			{
				return _driverName;
			}
			set
			{
				// Stores the name upper-cased, so 'vpiwns24' is kept as 'VPIWNS24'. Assigning null
				// throws.
				_driverName = value.ToUpper();
			}
		}

		public string LogicName { get; set; }
	}
}
