/*
 * Keeps two independent string labels, primary and secondary, each read and written through its
 * own get and set pair with no validation, so a getter returns exactly the last value set, or null
 * before any set.
 */
namespace App.Labels
{

	internal class LabelStore
	{
		private string primaryLabel;
		private string secondaryLabel;

		/// <summary>
		/// NoInlining keeps every accessor a real call that the JIT won't fold into callers.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public string GetPrimaryLabel()
		{
			return this.primaryLabel;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public void SetPrimaryLabel(string value)
		{
			// Overwrites without checks; passing null clears the label.
			this.primaryLabel = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public string GetSecondaryLabel()
		{
			return this.secondaryLabel;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public void SetSecondaryLabel(string value)
		{
			this.secondaryLabel = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public LabelStore()
		{
		}
	}

}
