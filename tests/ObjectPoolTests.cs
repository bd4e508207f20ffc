/*
 * Checks the pool through its public interface. Each test gets a new pool from _Install, which
 * also runs it so the runner captures the terminate action. Item counts its lifecycle calls so the
 * assertions can see which hooks fired and how often, and Factory lets a test watch the
 * empty-store fallback through the "made" type.
 */
using System;
using System.IO;
using GameBox.Framework;
using GameBox.Service.ObjectPool;
using Xunit;

public class ObjectPoolTests
{
	class Item : IRecycleObject
	{
		public int Recovered, Reclaimed, Disposed;

		public Item(string type)
		{
			Type = type;
		}

		public string Type { get; private set; }

		public void Recover() { Recovered++; }

		public void Reclaim() { Reclaimed++; }

		public void Dispose() { Disposed++; }
	}

	class Factory : IRecycleFactory
	{
		public IRecycleObject Create() { return new Item("made"); }
	}

	class Runner : IServiceRunner
	{
		public Action Terminate;

		public void Ready(Action terminate) { Terminate = terminate; }
	}

	/// <summary>
	/// xUnit makes a new test-class instance per test, so each test gets its own runner and
	/// terminate action.
	/// </summary>
	Runner runner = new Runner();

	IObjectPool _Install()
	{
		var pool = new ObjectPoolInstaller().Install();
		pool.Run(runner);
		return pool;
	}

	[Fact]
	public void InstallGivesNewEmptyPoolAndRunHandsOverTerminate()
	{
		var pool = _Install();
		Assert.NotNull(runner.Terminate);
		Assert.Null(pool.Pick("a"));
		pool.Drop(new Item("a"));
		// A second install gives a separate pool, so the item dropped into the first one is not
		// visible here.
		Assert.Null(new ObjectPoolInstaller().Install().Pick("a"));
	}

	[Fact]
	public void PickGivesLastDroppedAfterRecoverAndDropReclaims()
	{
		var pool = _Install();
		Item first = new Item("a"), second = new Item("a");
		pool.Drop(first);
		pool.Drop(second);
		Assert.Equal(1, second.Reclaimed);
		// The last object dropped comes back first, so the store works as a stack.
		Assert.Same(second, pool.Pick("a"));
		Assert.Equal(1, second.Recovered);
		Assert.Equal(0, first.Recovered);
		Assert.Same(first, pool.Pick("a"));
	}

	[Fact]
	public void EmptyStoreGivesFactoryObjectOrNull()
	{
		var pool = _Install();
		pool.RegistFactory("made", new Factory());
		Assert.Equal("made", pool.Pick("made").Type);
		Assert.Null(pool.Pick("other"));
	}

	[Fact]
	public void SecondFactoryForOneTypeThrows()
	{
		var pool = _Install();
		pool.RegistFactory("made", new Factory());
		Assert.Throws<ArgumentException>(() => pool.RegistFactory("made", new Factory()));
	}

	[Fact]
	public void StoreDisposesIdleObjectsOnceItsLifeRunsOutAndEmptyStoreDoesNotAge()
	{
		var pool = _Install();
		var item = new Item("a");
		pool.Drop(item);	// life 30 + 5
		// This creates an empty "b" store; if an empty store aged, late would reach 30 + 10 + 20 =
		// 60 seconds and be disposed.
		Assert.Null(pool.Pick("b"));
		pool.Pulse(10);
		pool.Pulse(10);
		pool.Pulse(10);
		Assert.Equal(0, item.Disposed);
		var late = new Item("b");
		pool.Drop(late);
		pool.Pulse(10);
		// Store "a" is now at 40 seconds, past its life of 35.
		Assert.Equal(1, item.Disposed);
		Assert.Null(pool.Pick("a"));
		pool.Pulse(20);
		Assert.Equal(0, late.Disposed);
	}

	[Fact]
	public void PulseCountsTimeOnlyOnce()
	{
		var pool = _Install();
		var item = new Item("a");
		pool.Drop(item);	// life 30 + 5
		pool.Pulse(25);
		// The total of 25.1 stays under 35; a pulse that added earlier time again would cross that
		// life and dispose the item.
		pool.Pulse(0.1f);
		Assert.Equal(0, item.Disposed);
	}

	[Fact]
	public void TerminateDisposesEveryIdleObject()
	{
		var pool = _Install();
		Item a = new Item("a"), b = new Item("b");
		pool.Drop(a);
		pool.Drop(b);
		runner.Terminate();
		Assert.Equal(1, a.Disposed);
		Assert.Equal(1, b.Disposed);
	}

	[Fact]
	public void GraphDrawsOneRowPerStore()
	{
		var pool = _Install();
		// Picking an unknown type still makes a store, which is why row "a:0/0" is drawn.
		pool.Pick("a");
		pool.Drop(new Item("b"));
		var graph = (IServiceGraph)pool;
		var output = new StringWriter();
		var console = Console.Out;
		// The GUI writes to the console, so output is captured here and the console is restored
		// before the assertions. Each row is 20 high, so two rows give a height of 40.
		Console.SetOut(output);
		graph.Draw();
		Console.SetOut(console);
		Assert.Contains("Label (0, 0, 200, 20) a:0/0", output.ToString());
		Assert.Contains("Label (0, 20, 200, 20) b:1/1", output.ToString());
		Assert.Equal(GraphStyle.ServiceWidth, graph.Width);
		Assert.Equal(40, graph.Height);
	}
}
