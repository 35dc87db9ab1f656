/*
 * Declares a sealed attribute holding three boolean flags, read and written through named
 * properties; it may be applied several times to assemblies, types and members.
 */
using System;

namespace SliderList.Obfuscation{

	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Event |
					AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Class | AttributeTargets.Struct | 
					AttributeTargets.Enum | AttributeTargets.Interface | AttributeTargets.Delegate | AttributeTargets.Assembly, 
					AllowMultiple = true, Inherited = false)]
	[global::System.Runtime.InteropServices.ComVisible(true)]
	sealed class ObfuscationAttribute : Attribute{
		/// <summary>
		/// Each backing field starts true, so a bare usage with no named arguments sets all three
		/// flags.
		/// </summary>
		bool applyToMembers = true;
		public bool ApplyToMembers {get{return applyToMembers;} set{applyToMembers = value;}}

		bool exclude = true;
		public bool Exclude {get{return exclude;} set{exclude = value;}}

		bool strip = true;
		public bool StripAfterObfuscation {get{return strip;} set{strip = value;}}
	}
}
