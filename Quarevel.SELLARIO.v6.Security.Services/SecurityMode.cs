/*
 * Lists two security modes, and Demo is the default value because it is zero.
 */
namespace Quarevel.SELLARIO.v6.Security.Services
	{
		public enum SecurityMode
		{

			Demo,
			Live
		}
	}
