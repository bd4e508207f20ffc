/*
 * Runs the object pool as a console demo. Each bullet prints its id on every lifecycle call, so
 * the order of create, reclaim, recover and dispose can be read straight from the output.
 */
using System;
using GameBox.Framework;
using GameBox.Service.ObjectPool;

// Does the host's part: installs the pool, runs it, uses it, pulses it through a minute of game
// time, draws its graph and terminates it.
class Runner : IServiceRunner
{
	public Action Terminate;

	public void Ready(Action terminate)
	{
		Terminate = terminate;
	}
}

class Bullet : IRecycleObject
{
	static int count;
	/// <summary>
	/// The shared counter numbers bullets 1, 2, … in the order the factory creates them, so the
	/// printed lines tell instances apart.
	/// </summary>
	readonly int id = ++count;

	public string Type { get { return "bullet"; } }

	public void Recover()
	{
		Console.WriteLine("bullet " + id + " recovered");
	}

	public void Reclaim()
	{
		Console.WriteLine("bullet " + id + " reclaimed");
	}

	public void Dispose()
	{
		Console.WriteLine("bullet " + id + " disposed");
	}
}

class BulletFactory : IRecycleFactory
{
	public IRecycleObject Create()
	{
		return new Bullet();
	}
}

static class Program
{
	static void Main()
	{
		var pool = new ObjectPoolInstaller().Install();
		var runner = new Runner();
		pool.Run(runner);
		// From here on, a Pick of "bullet" on an empty store can get a new Bullet from the
		// factory; "laser" has no factory and is shown coming back null.
		pool.RegistFactory("bullet", new BulletFactory());

		var first = pool.Pick("bullet");
		var second = pool.Pick("bullet");
		pool.Drop(first);
		pool.Drop(second);
		pool.Drop(pool.Pick("bullet"));
		Console.WriteLine("laser without a factory: " + (pool.Pick("laser") == null ? "null" : "object"));
		((IServiceGraph)pool).Draw();

		Console.WriteLine("one minute of game time at 64 frames a second");
		// 60 × 64 = 3840 frames of 1/64 s each, which adds up to 60 seconds. The tests see an idle
		// object disposed 40 seconds after its drop, so idle bullets should be disposed during
		// this loop.
		for (int frame = 0; frame < 60 * 64; frame++)
			pool.Pulse(1f / 64);
		((IServiceGraph)pool).Draw();

		// Terminate is only set once Run has called Ready, so this call must come after Run.
		runner.Terminate();
		Console.WriteLine("terminated");
	}
}
