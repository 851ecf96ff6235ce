/*
 * String extension that shortens text to at most a given length; a negative length leaves it
 * unchanged.
 */
using System;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
	public static class SeriesStringHelper
	{
		#region "Public Methods"

		public static string TrimLength(this string me, int length)
		{
			if (me.Length <= length)
				return me;

			try
			{
				return me.Substring(0, length);

			}
			catch (Exception exc)
			{
				return me;
			}
		}
		#endregion
	}
}
