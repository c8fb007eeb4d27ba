// Stand-in for the kairo framework's 3D vector (outside code).
namespace kairo.unity.m3d4.util3d
{
	public class Vector3D
	{
		public int x;
		public int y;
		public int z;

		public void Set(int x, int y, int z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}
}
