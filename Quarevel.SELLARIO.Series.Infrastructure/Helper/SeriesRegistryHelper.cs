/*
 * Adds or removes a context-menu verb for every file type under HKEY_CLASSES_ROOT\*\shell. The
 * command subkey is created only when missing, and removal deletes the whole verb key.
 */
using Microsoft.Win32;

namespace Quarevel.SELLARIO.Series.Infrastructure.Helper
{
	public static class SeriesRegistryHelper
	{
		public static void Register(string KEY_NAME)
		{
			RegistryKey key = Registry.ClassesRoot.OpenSubKey(@"*\shell\" + KEY_NAME + @"\command");

			if (key == null)
			{
				key = Registry.ClassesRoot.CreateSubKey(@"*\shell\" + KEY_NAME + @"\command");
			}
		}

		public static void UnRegister(string KEY_NAME)
		{
			RegistryKey key = Registry.ClassesRoot.OpenSubKey(@"*\shell\" + KEY_NAME);

			if (key != null)
			{
				// Deletes the verb key together with its command subkey.
				Registry.ClassesRoot.DeleteSubKeyTree(@"*\shell\" + KEY_NAME);
			}
		}
	}
}
