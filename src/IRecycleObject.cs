using System;

namespace GameBox.Service.ObjectPool
{
	/// <summary>
	/// Any recyclable object must implement this interface.
	/// </summary>
	public interface IRecycleObject : IDisposable
	{
		/// <summary>
		/// The object type one might request.
		/// </summary>
		string Type { get; }

		/// <summary>
		/// Event of the object recovery.
		/// </summary>
		void Recover();

		/// <summary>
		/// Event of the object reclaim.
		/// </summary>
		void Reclaim();
	}
}
