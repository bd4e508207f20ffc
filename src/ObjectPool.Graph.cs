/*
 * Stacks one bar per jar, passing a running y offset through DrawGraph; Height sums the same
 * per-jar heights so the layout matches.
 */
namespace GameBox.Service.ObjectPool
{
	internal sealed partial class ObjectPool : Framework.IServiceGraph
	{
		#region Framework.IServiceGraph
		public void Draw()
		{
			float yOffset = 0;
			foreach (var p in pool.Values)
				yOffset = p.DrawGraph(yOffset);
		}

		public float Width
		{
			get
			{
				return Framework.GraphStyle.ServiceWidth;
			}
		}

		public float Height
		{
			get
			{
				float y = 0;
				foreach (var p in pool.Values)
					y += p.GraphHeight;
				return y;
			}
		}
		#endregion
	}
}
