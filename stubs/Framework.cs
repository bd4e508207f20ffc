// Stand-in for the GameBox game framework (GameBox.Framework), which can't be had here: only the
// members that the object pool uses. A host gets a service from its installer, runs it, pulses it
// every frame, draws its graph and calls the terminate action that the service handed to Ready.
using System;

namespace GameBox.Framework
{
	public interface IService
	{
		string Id { get; }

		void Run(IServiceRunner runner);

		void Pulse(float delta);
	}

	public interface IServiceRunner
	{
		void Ready(Action terminate);
	}

	public interface IServiceGraph
	{
		void Draw();

		float Width { get; }

		float Height { get; }
	}

	public abstract class ServiceInstaller<T> where T : class, IService
	{
		protected abstract IService Create();

		/// <summary>
		/// What the host calls to get the created service.
		/// </summary>
		public T Install()
		{
			return (T)Create();
		}
	}

	public class Disposable : IDisposable
	{
		public virtual void Dispose()
		{
		}
	}

	public static class GraphStyle
	{
		public const float ServiceWidth = 200;
		public static readonly UnityEngine.Texture GreenTexture = new UnityEngine.Texture { name = "green" };
		public static readonly UnityEngine.Texture RedTexture = new UnityEngine.Texture { name = "red" };
		public static readonly UnityEngine.GUIStyle MiniLabel = new UnityEngine.GUIStyle();
	}
}
