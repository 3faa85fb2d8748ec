// Stand-in for the Unity engine, not the engine: plain physics. A Rigidbody moves by its velocity
// and MovePosition, with no gravity and no push-back; a Collider is an axis-aligned box. Engine.cs
// sends the contact messages.
namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero
		{
			get { return new Vector3(0, 0, 0); }
		}

		public static Vector3 forward
		{
			get { return new Vector3(0, 0, 1); }
		}

		public static Vector3 down
		{
			get { return new Vector3(0, -1, 0); }
		}

		public void Set(float newX, float newY, float newZ)
		{
			x = newX;
			y = newY;
			z = newZ;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.00} {1:0.00} {2:0.00}", x, y, z);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		Vector3 move;

		/// <summary>
		/// Taken at the next physics step, as a move from where the body stands now, so that a
		/// body riding a moving parent keeps the parent's move too.
		/// </summary>
		public void MovePosition(Vector3 position)
		{
			move = position - transform.position;
		}

		internal void Step()
		{
			transform.position = transform.position + move + velocity * Time.fixedDeltaTime;
			move = Vector3.zero;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		public Rigidbody attachedRigidbody
		{
			get { return GetComponent<Rigidbody>(); }
		}

		/// <summary>
		/// True when the two boxes touch or overlap.
		/// </summary>
		internal bool Touches(Collider other)
		{
			Vector3 a = transform.position + center, b = other.transform.position + other.center;
			return System.Math.Abs(a.x - b.x) <= (size.x + other.size.x) / 2
				&& System.Math.Abs(a.y - b.y) <= (size.y + other.size.y) / 2
				&& System.Math.Abs(a.z - b.z) <= (size.z + other.size.z) / 2;
		}
	}

	public class Collision
	{
		public Collider collider;
	}
}
