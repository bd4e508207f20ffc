using GameBox.Framework;

namespace GameBox.Service.ObjectPool
{
	/// <summary>
	/// Objects are grouped by their Type string, and Drop files an object under that Type.
	/// </summary>
	public interface IObjectPool : IService
	{
		/// <summary>
		/// Retrive a recyclable object.
		/// </summary>
		/// <param name="type">one of the available recycle type stored in pool.</param>
		/// <returns>The friendly recyclable object.</returns>
		IRecycleObject Pick(string type);

		/// <summary>
		/// Recycle the object.
		/// </summary>
		/// <param name="recycleObject">the object you wish to recycle.</param>
		void Drop(IRecycleObject recycleObject);

		/// <summary>
		/// Regist factory method to generate object instance when the corresponding type is empty.
		/// </summary>
		/// <param name="type">The object type that I am able to generate if there is no available instant in pool.</param>
		void RegistFactory(string type, IRecycleFactory factory);
	}
}
