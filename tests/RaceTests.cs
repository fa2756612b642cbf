/*
 * Checks the race scripts against hand-set positions and distances. Track builds a fresh scene
 * with waypoints parented in order under one object, a finish on the last, a tracker holding the
 * interpolator and the standings script, and a player tagged Player, and returns before Start so
 * tests can add racers first. The chase camera test sets the target, dampings and frame time
 * directly and steps LateUpdate.
 */
using System;
using System.Linq;
using RacingGameKit;
using UnityEngine;
using Xunit;

public class RaceTests
{
	private Racer_Detail player;

	private Set_Postion Track(float density, params Vector3[] path)
	{
		Scene.Load();
		GameObject waypoints = new GameObject("Waypoints"), finish = new GameObject("Finish");
		for (int i = 0; i < path.Length; i++)
		{
			GameObject point = new GameObject(i.ToString());
			point.transform.position = path[i];
			point.transform.parent = waypoints.transform;
		}
		finish.transform.position = path[path.Length - 1];
		GameObject tracker = new GameObject("RaceManager");
		tracker.AddComponent<SplineInterpolator>();
		Set_Postion race = tracker.AddComponent<Set_Postion>();
		(race.Waypoints, race.FinishPoint, race.DistancePointDensity) = (waypoints, finish, density);
		player = new GameObject("Player").AddComponent<Racer_Detail>();
		player.gameObject.tag = "Player";
		return race;
	}

	[Fact]
	public void PlayerPlaceFollowsDistances()
	{
		Set_Postion race = Track(50, new Vector3(0, 0, 0), new Vector3(0, 0, 100));
		Racer_Detail rival = new GameObject("Rival").AddComponent<Racer_Detail>();
		Scene.Send(race, "Start");
		(player.RacerDistance, rival.RacerDistance) = (30, 50);
		// Player 30 against rival 50 gives place 2; at 60 the player moves up to 1.
		Scene.Send(race, "Update");
		Assert.Equal("2", Set_Postion.pos);
		player.RacerDistance = 60;
		Scene.Send(race, "Update");
		Assert.Equal("1", Set_Postion.pos);
		// Once the player is finished, its place stays 1 even with the rival at 100.
		player.RacerFinished = true;
		rival.RacerDistance = 100;
		Scene.Send(race, "Update");
		Assert.Equal("1", Set_Postion.pos);
	}

	[Fact]
	public void StraightWaypointsGiveTheirLengthAndPointsFacingTheNext()
	{
		// Points (6k, 0, 8k): each leg is 10 long in direction (0.6, 0, 0.8), so the track is 30
		// long.
		Vector3[] path = Enumerable.Range(0, 4).Select(k => new Vector3(6 * k, 0, 8 * k)).ToArray();
		Set_Postion race = Track(6, path);
		Scene.Send(race, "Start");
		Component[] points = race.DistanceTransformContainer.GetComponentsInChildren(typeof(Transform)).Skip(1).ToArray();
		// At density 6 the 30-long track is expected to yield seven points, the last on the final
		// waypoint.
		Assert.Equal(7, points.Length);
		Assert.Equal(30f, race.RaceLength, 3);
		Scene.Near(path[3], points[6].transform.position);
		for (int i = 0; i < 6; i++)
			Scene.Near(new Vector3(0.6f, 0, 0.8f), points[i].transform.rotation * Vector3.forward);

		// Over 100 points: 100 and up still face the next point, not the one named before them.
		race = Track(120, path);
		Scene.Send(race, "Start");
		foreach (Component point in race.DistanceTransformContainer.GetComponentsInChildren(typeof(Transform)).Skip(1).SkipLast(1))
			Scene.Near(new Vector3(0.6f, 0, 0.8f), point.transform.rotation * Vector3.forward);
	}

	[Fact]
	public void ChaseCameraEasesBehindAndAboveItsTarget()
	{
		Scene.Load();
		Transform target = new GameObject("Player").transform;
		target.position = new Vector3(10, 0, 5);
		target.localRotation = Quaternion.Euler(0, 90, 0);
		SmoothFollow chase = Scene.Add<SmoothFollow>("Main Camera");
		(chase.target, chase.heightDamping, chase.rotationDamping) = (target, 1, 1);
		// With dampings of 1 and a one-second frame the camera is expected at rest: target (10, 0,
		// 5) faces +x at yaw 90, so 10 behind and 5 up is (0, 5, 5), looking along (10, -5, 0),
		// i.e. (2, -1, 0)/√5.
		Time.deltaTime = 1;
		Scene.Send(chase, "LateUpdate");
		Scene.Near(new Vector3(0, 5, 5), chase.transform.position);
		Scene.Near(new Vector3(2, -1, 0) * (1 / MathF.Sqrt(5)), chase.transform.rotation * Vector3.forward);

		// Half the way, and from yaw 0 to 270 the short way: to 315.
		(chase.transform.position, chase.transform.localRotation) = (new Vector3(0, 0, 0), Quaternion.identity);
		target.localRotation = Quaternion.Euler(0, 270, 0);
		Time.deltaTime = 0.5f;
		Scene.Send(chase, "LateUpdate");
		// Yaw 315 faces (-0.7071, 0, 0.7071), so 10 behind the target adds 7.0711 to x and takes
		// it from z; the height is halfway, 2.5.
		Scene.Near(new Vector3(10 + 7.0711f, 2.5f, 5 - 7.0711f), chase.transform.position);

		// With no target the camera stays where it was.
		chase.target = null;
		Scene.Send(chase, "LateUpdate");
		Scene.Near(new Vector3(10 + 7.0711f, 2.5f, 5 - 7.0711f), chase.transform.position);
	}
}
