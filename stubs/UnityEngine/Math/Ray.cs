// Stand-in for Unity's Ray (UnityEngine), written for this project's scripts.
using System;
using System.Globalization;

namespace UnityEngine
{
	[Serializable]
	public struct Ray
	{
		Vector3 mOrigin;
		Vector3 mDirection;

		public Ray(Vector3 origin, Vector3 direction) { mOrigin = origin; mDirection = direction.normalized; }

		public Vector3 origin { get { return mOrigin; } set { mOrigin = value; } }
		public Vector3 direction { get { return mDirection; } set { mDirection = value.normalized; } }


		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "Origin: {0}, Dir: {1}", mOrigin, mDirection);
		}
	}
}
