/*
 * Integer grid point with value equality on both coordinates and component-wise subtraction, so
 * (5,3) minus (2,7) gives (3,-4).
 */
namespace Tower
{
	public struct Vec2
	{
		public int x;
		public int y;

		public static Vec2 zero;

		public static bool operator != (Vec2 lhs, Vec2 rhs)
		{
			return lhs.x != rhs.x || lhs.y != rhs.y;
		}

		public static bool operator == (Vec2 lhs, Vec2 rhs)
		{
			return lhs.x == rhs.x && lhs.y == rhs.y;
		}

		public static Vec2 operator- (Vec2 lhs, Vec2 rhs) {
			Vec2 v;
			v.x = lhs.x - rhs.x;
			v.y = lhs.y - rhs.y;
			return v;
		}
	}
}
