/*
 * Describes a ToolStripButton through its Name and two string properties, Text and ToolTipText,
 * looked up by reflection.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace MultiLanguageSupportLib
{
	// ReSharper disable once UnusedType.Global
	[MultiLanguageClassReflector]
	public class ToolStripButtonClassReflector : AbstractClassReflector<ToolStripButton>
	{
		public override string GetName(ToolStripButton obj)
		{
			// Throws NullReferenceException when obj is null.
			return obj.Name;
		}

		public override IEnumerable<PropertyInfo> GetStringProperties()
		{
			// Yielded lazily, Text first; GetProperty also finds inherited public properties.
			yield return typeof(ToolStripButton).GetProperty("Text");

			// Base ToolStripItem
			yield return typeof(ToolStripButton).GetProperty("ToolTipText");
		}
	}
}
