namespace GameBox.Service.ObjectPool
{
	[UnityEngine.HelpURLAttribute("http://help.example/GameBox/help/interface_game_box_1_1_service_1_1_object_pool_1_1_i_object_pool.html")]
	[UnityEngine.DisallowMultipleComponent]
	public sealed class ObjectPoolInstaller : Framework.ServiceInstaller<IObjectPool>
	{
		/// <summary>
		/// Supplies a fresh ObjectPool as the IObjectPool service for the framework's installer
		/// base.
		/// </summary>
		protected override Framework.IService Create()
		{
			return new ObjectPool();
		}
	}
}
