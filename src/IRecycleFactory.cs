namespace GameBox.Service.ObjectPool
{
	/// <summary>
	/// Recycle object generator.
	/// </summary>
	public interface IRecycleFactory
	{
		/// <summary>
		/// Creates an IRecycleObject to store in relative jar.
		/// </summary>
		/// <returns>reusable object.</returns>
		IRecycleObject Create();
	}
}
