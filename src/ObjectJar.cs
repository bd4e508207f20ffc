/*
 * Holds idle recyclable objects of one type in a stack, reclaiming them on Drop and recovering
 * them on Pick. A life budget grows by 5 on each pick or drop and drains by elapsed time while
 * objects sit idle; when it runs out, every idle object is disposed.
 */
using System.Collections.Generic;

namespace GameBox.Service.ObjectPool
{
	internal sealed class ObjectJar : Framework.Disposable
	{
		private string type;
		// data structure to cache all recyclable non-MonoBehaviour objects
		private Stack<IRecycleObject> jar = new Stack<IRecycleObject>();

		// maximum life time stored in bottling object
		const float LIFE_INITIAL = 30;

		// global life time award for using the bottling object
		const float LIFE_INCREMENTAL = 5;

		/// <summary>
		/// Starting at 30 with no use and ten-second checks, 30-10-10-10 reaches 0 on the third
		/// check, emptying the jar; it stays at 0 afterwards until uses add 5 each.
		/// </summary>
		float lifeTime = LIFE_INITIAL;
		/// <summary>
		/// Highest idle count reached after any drop, shown as the denominator in the graph label.
		/// </summary>
		int maxCount;	// max count used

		const float CHUNK_GRAPH_HEIGHT = 20;

		public ObjectJar(string type)
		{
			this.type = type;
		}

		public override void Dispose()
		{
			_Clear();
			base.Dispose();
		}

		public IRecycleObject Pick()
		{
			lifeTime += LIFE_INCREMENTAL;
			// Stack.Pop throws on an empty stack, so callers check Valid first.
			var recycleObject = jar.Pop();
			recycleObject.Recover();
			return recycleObject;
		}

		public void Drop(IRecycleObject recycleObject)
		{
			lifeTime += LIFE_INCREMENTAL;
			recycleObject.Reclaim();
			jar.Push(recycleObject);
			maxCount = UnityEngine.Mathf.Max(jar.Count, maxCount);
		}

		public bool Valid { get { return jar.Count > 0; } }

		public void Update(float timePassed)
		{
			// Time drains only while something is idle, so an empty jar keeps its budget.
			if (jar.Count > 0)
			{
				lifeTime -= timePassed;
				if (lifeTime <= 0)
				{
					lifeTime = 0;
					_Clear();
				}
			}
		}

		private void _Clear()
		{
			while (jar.Count > 0)
				jar.Pop().Dispose();
		}

		public float DrawGraph(float yOffset)
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, yOffset, Framework.GraphStyle.ServiceWidth, CHUNK_GRAPH_HEIGHT), Framework.GraphStyle.GreenTexture);
			// The red bar is lifeTime pixels wide and right-aligned, so it shrinks toward the
			// right edge as the budget drains.
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(Framework.GraphStyle.ServiceWidth - lifeTime - 1, yOffset + 1, lifeTime, CHUNK_GRAPH_HEIGHT), Framework.GraphStyle.RedTexture);
			UnityEngine.GUI.Label(new UnityEngine.Rect(0, yOffset, Framework.GraphStyle.ServiceWidth, CHUNK_GRAPH_HEIGHT), type + ":" + jar.Count + "/" + maxCount, Framework.GraphStyle.MiniLabel);

			return yOffset + CHUNK_GRAPH_HEIGHT;
		}

		public float GraphHeight
		{
			get
			{
				return CHUNK_GRAPH_HEIGHT;
			}
		}
	}
}
