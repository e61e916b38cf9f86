/*
 * Declares a class with only a parameterless constructor.
 */
using System.Timers;
using System.Security.Cryptography;
using Welrevio.BO;

namespace Welrevio.LANTAREL
{
	public class Security
	{
		public Security()
		{
		}
	}
}
