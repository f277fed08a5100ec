// Stand-in for Unity's Rect (UnityEngine), written for this project's scripts.
using System;
using System.Globalization;

namespace UnityEngine
{
	[Serializable]
	public struct Rect
	{
		float mX, mY, mWidth, mHeight;

		public Rect(float x, float y, float width, float height) { mX = x; mY = y; mWidth = width; mHeight = height; }

		public float x { get { return mX; } set { mX = value; } }
		public float y { get { return mY; } set { mY = value; } }
		public float width { get { return mWidth; } set { mWidth = value; } }
		public float height { get { return mHeight; } set { mHeight = value; } }


		public Vector2 center
		{
			get { return new Vector2(mX + mWidth * 0.5f, mY + mHeight * 0.5f); }
			set { mX = value.x - mWidth * 0.5f; mY = value.y - mHeight * 0.5f; }
		}

		public static bool operator ==(Rect a, Rect b) { return a.mX == b.mX && a.mY == b.mY && a.mWidth == b.mWidth && a.mHeight == b.mHeight; }
		public static bool operator !=(Rect a, Rect b) { return !(a == b); }

		public override bool Equals(object other) { return other is Rect r && this == r; }
		public override int GetHashCode() { return HashCode.Combine(mX, mY, mWidth, mHeight); }
		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", mX, mY, mWidth, mHeight);
		}
	}
}
