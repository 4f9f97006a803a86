/*
 * Reads and writes public instance properties by dotted path through reflection. It also holds the
 * application-wide view model, loaded from the settings file on first use, and the single settings
 * window.
 */
using MelteDor.Views;
using MelteDor.ViewModels;
using System;
using System.Runtime;
namespace MelteDor
{
	internal static class Global
	{
		private const string FILE = "MelteDor.jcfg";

		/// <summary>
		/// Walks one path segment at a time and returns null instead of throwing when a segment is
		/// missing or a value is null; for example, "A.B" on an object whose A is null gives null.
		/// </summary>
		public static object GetProperty(object source, string target)
		{
			if (source == null || string.IsNullOrEmpty(target))
				return null;

			var properties = target.Split('.');
			object current = source;
			foreach (var name in properties)
			{
				if (current == null)
					return null;

				var property = current.GetType().GetProperty(name, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
				if (property == null)
					return null;

				current = property.GetValue(current);
			}
			return current;
		}

		public static bool SetProperty(object source, string target, object value)
		{
			if (source == null || string.IsNullOrEmpty(target))
				return false;

			var properties = target.Split('.');
			object current = source;
			// Stops before the last segment so that current ends as the owner of the final
			// property: "A.B.C" reads A, then B, and sets C on B.
			for (int i = 0; i < properties.Length - 1; i++)
			{
				var property = current.GetType().GetProperty(properties[i], System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
				if (property == null)
					return false;

				current = property.GetValue(current);
				if (current == null)
					return false;
			}

			var finalProperty = current?.GetType().GetProperty(properties[^1], System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
			// A read-only or missing final property gives false rather than an exception.
			if (finalProperty == null || !finalProperty.CanWrite)
				return false;

			finalProperty.SetValue(current, value);
			return true;
		}
		
		public static ClockModel ViewModel { get; } = ClockModel.LoadOrDefault(FILE);

		public static SettingWindow SettingWindow { get; } = new SettingWindow();
	}
}
