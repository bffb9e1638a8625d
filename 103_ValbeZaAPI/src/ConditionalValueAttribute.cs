using System;
using System.Runtime.CompilerServices;

namespace ValbeZa.API
{
	/// <summary>
	/// Properties in <see cref="UserIndicatorFunc{T}">UserIndicatorFunc&lt;,&gt;</see> 
	/// that are decorated with 
	/// <see cref="ConditionalValueAttribute">ConditonalValueattribute</see> 
	/// will change their value based on the different outputs.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class ConditionalValueAttribute : Attribute
	{
		/// <summary>
		/// This attribute has no parameters and no properties. Only its presence on a property
		/// carries meaning.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public ConditionalValueAttribute() {}
	}
}
