using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Description_Aggregator.Names
{
    /// <summary>
    /// Base for the header-name classes; each public static string array lists alternate column
    /// titles for one field.
    /// </summary>
    public class HeaderNames
    {
		/// <summary>
		///  match a string against the string values for fields in a class.  For example:  HeaderNames.ContainsHeader(typeof(OzonesondeHeaderNames), "Ozonesonde Cell Current").
		/// </summary>
		/// <param name="type">a subclass of any HeaderNames type</param>
		/// <param name="headerStr">a string to search for</param>
		/// <returns>True if the headerStr is found in any of the String arrays of the type given. Case sensitive.</returns>
		public static bool ContainsHeader(Type type, string headerStr)
		{
			//this only works on classes which subclass from HeaderNames
			return BuildTypeHeaderList(type).Contains(headerStr);
		}

		//this only works on classes which subclass from HeaderNames
		protected static List<string> BuildTypeHeaderList(Type type)
		{
			// Only public fields are collected, so names kept in non-public fields are never
			// matched; the base classes' static fields are collected too.
			List<FieldInfo> fieldInfoList = new List<FieldInfo>();
			fieldInfoList.AddRange(type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy));

			List<string> headerList = new List<string>();
			foreach (FieldInfo info in fieldInfoList)
			{
				// Passing null works because the name arrays are static fields; a field holding
				// another type is skipped.
				object infoValue = info.GetValue(null);
				if (infoValue is string[])
				{
					string[] infoValueArray = (string[])infoValue;
					headerList.AddRange(infoValueArray);
				}
			}
			return headerList;
		}

		/// <summary>
		/// some column headers that are useful in general
		/// </summary>
		public static string[] TimeStrings = { "Time", "TIME" };
		/// <summary>
		/// Alternate spellings of the flag column title.
		/// </summary>
		public static string[] FlagStrings = { "Flag", "Fl" };
    }
}
