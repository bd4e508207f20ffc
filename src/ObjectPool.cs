/*
 * Keeps one ObjectJar per type string, created on the first Pick or Drop of that type, and falls
 * back to a registered factory when a jar has no idle object. Pulse batches elapsed time so jars
 * age only every ten seconds or more, and the callback handed to the runner disposes all jars.
 */
using System.Collections.Generic;
using System;

namespace GameBox.Service.ObjectPool
{

	internal sealed partial class ObjectPool : IObjectPool
	{
		float timer;

		// interval for checking recyclable items; in seconds
		const float CHECK_INTERVAL = 10;

		Dictionary<string, ObjectJar> pool = new Dictionary<string, ObjectJar>();
		Dictionary<string, IRecycleFactory> factories = new Dictionary<string, IRecycleFactory>();

		#region Framework.IService
		public string Id
		{
			get
			{
				return "com.giant.service.objectpool";
			}
		}

		public void Run(Framework.IServiceRunner runner)
		{
			timer = 0;
			runner.Ready(_Terminate);
		}

		public void Pulse(float delta)
		{
			timer += delta;
			// The whole accumulated time is passed on, e.g. 10.5 seconds, and the next interval
			// starts from zero, so no time is counted twice.
			if (timer >= CHECK_INTERVAL)
			{
				foreach (var p in pool.Values)
					p.Update(timer);
				timer = 0;
			}
		}
		#endregion

		#region IObjectPool
		public IRecycleObject Pick(string type)
		{
			ObjectJar objectJar = null;
			if (!pool.TryGetValue(type, out objectJar))
				pool[type] = objectJar = new ObjectJar(type);
			// With nothing idle the object comes from the factory, or is null when no factory is
			// registered; it joins a jar only once dropped.
			if (!objectJar.Valid)
				return _CreateReusableObject(type);
			return objectJar.Pick();
		}

		public void Drop(IRecycleObject recycleObject)
		{
			ObjectJar objectJar = null;
			// The object's own Type selects the jar, so objects from any source can be dropped.
			if (!pool.TryGetValue(recycleObject.Type, out objectJar))
				pool[recycleObject.Type] = objectJar = new ObjectJar(recycleObject.Type);
			objectJar.Drop(recycleObject);
		}

		public void RegistFactory(string type, IRecycleFactory factory)
		{
			// Dictionary.Add throws if the type already has a factory.
			factories.Add(type, factory);
		}
		#endregion

		void _Terminate()
		{
			foreach (var p in pool.Values)
				p.Dispose();
			pool = null;
			factories = null;
		}

		private IRecycleObject _CreateReusableObject(string type)
		{
			IRecycleFactory factory = null;
			if (!factories.TryGetValue(type, out factory))
				return null;
			return factory.Create();
		}
	}
}
