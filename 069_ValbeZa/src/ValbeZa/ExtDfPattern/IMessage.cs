using System;

namespace ValbeZa.ExtDfPattern
{
	/// <summary>
	/// A message as carried on the pipe. Size is the full encoded length, including the header.
	/// </summary>
	public interface IMessage
	{
		#region Properties

		byte Type
		{
			get;
		}

		int Size
		{
			get;
		}

		#endregion Properties


		#region Methods

		/// <summary>
		/// Size is the length of the body that startIndex points to.
		/// </summary>
		void Deserialize(byte[] buffer, int startIndex, int size);
		void Serialize(byte[] buffer, int startIndex);

		#endregion Methods
	}
}
