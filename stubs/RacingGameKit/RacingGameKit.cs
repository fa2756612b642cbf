// Stand-in for the racing kit (RacingGameKit): a small working replacement with only the members
// that this game calls. A racer's distance travelled along the track is set by whatever moves it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RacingGameKit
{
	public class Racer_Detail : MonoBehaviour
	{
		public int RacerStanding;
		public bool RacerFinished;
		public bool RacerDestroyed;
		public float RacerDistance;
	}

	public enum eWrapMode { ONCE, LOOP }

	// A Hermite spline through the points given, by their times; tangents as in Catmull-Rom.
	// Only positions are interpolated: nothing here moves an object along the path.
	public class SplineInterpolator : MonoBehaviour
	{
		private readonly List<Vector3> points = new List<Vector3>();
		private readonly List<float> times = new List<float>();
		private eWrapMode wrapMode = eWrapMode.ONCE;
		public void Reset()
		{
			points.Clear();
			times.Clear();
		}
		public void AddPoint(Vector3 pos, Quaternion quat, float timeInSeconds, Vector2 easeInOut)
		{
			points.Add(pos);
			times.Add(timeInSeconds);
		}
		// Closes the path: it comes back to the first point at the given time.
		public void SetAutoCloseMode(float joiningPointTime) => AddPoint(points[0], Quaternion.identity, joiningPointTime, new Vector2(0, 1));
		public void StartInterpolation(bool? endPointsOnly, bool rotations, eWrapMode mode) => wrapMode = mode;
		public Vector3 GetHermiteAtTime(float timeParam)
		{
			int last = times.Count - 1;
			float span = times[last] - times[0];
			float t = wrapMode == eWrapMode.LOOP
				? times[0] + ((timeParam - times[0]) % span + span) % span
				: Math.Clamp(timeParam, times[0], times[last]);
			int i = 0;
			while (i < last - 1 && t > times[i + 1])
				++i;
			float u = (t - times[i]) / (times[i + 1] - times[i]);
			Vector3 m0 = (points[i + 1] - points[Math.Max(i - 1, 0)]) * (i == 0 ? 1f : 0.5f);
			Vector3 m1 = (points[Math.Min(i + 2, last)] - points[i]) * (i + 1 == last ? 1f : 0.5f);
			float u2 = u * u, u3 = u2 * u;
			return points[i] * (2 * u3 - 3 * u2 + 1) + m0 * (u3 - 2 * u2 + u) + points[i + 1] * (3 * u2 - 2 * u3) + m1 * (u3 - u2);
		}
	}
}

namespace RacingGameKit.Helpers
{
	// Farthest along the track first.
	public class RacerComparer : IComparer<Racer_Detail>
	{
		public int Compare(Racer_Detail x, Racer_Detail y) => y.RacerDistance.CompareTo(x.RacerDistance);
	}
}
