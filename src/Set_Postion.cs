/*
 * Builds evenly spaced distance points along a waypoint spline and ranks racers each frame, then
 * publishes the player's place as text. At Start it gathers every Racer_Detail in the scene and
 * finds the player by tag. Using the SplineInterpolator on this object, it samples numbered points
 * under a new container, adds the finish point, sums the race length and turns each point toward
 * the next. Each frame it re-ranks the racers still on course and copies the player's
 * RacerStanding into the static pos. Point order everywhere depends on child names parsing as
 * integers.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using RacingGameKit;
using RacingGameKit.Helpers;


public class Set_Postion : MonoBehaviour {
    private RacingGameKit.Racer_Detail PlayerDetails;

    /// <summary>
    /// Distance points in numeric name order, with the finish point last; filled only when a
    /// FinishPoint exists.
    /// </summary>
    private Transform[] DistanceMeasurementObjects;

    [HideInInspector]
    public GameObject DistanceTransformContainer;

    [HideInInspector]
    public float RaceLength;

    public GameObject FinishPoint;

    public GameObject Waypoints;
    private List<RacingGameKit.Racer_Detail> ListRacers = new List<RacingGameKit.Racer_Detail>();
    /// <summary>
    /// Number of points sampled along the spline; raised to the waypoint count when lower.
    /// </summary>
    public float DistancePointDensity = 50;
    private List<Transform> DistanceList = new List<Transform>();
    private float SW = Screen.width;
    private float SH = Screen.height;
    private Transform[] DistanceArray;
    private int DistanceArrayLenght;
    /// <summary>
    /// Player's standing as text, refreshed every frame for other scripts; stays empty while no
    /// Racer_Detail is found on the object tagged Player.
    /// </summary>
    public static string pos = string.Empty;
    // Use this for initialization
    void Start() {

        DistanceTransformContainer = new GameObject();
        DistanceTransformContainer.name = "_DistanceContainer";
        DistanceArray = GetChildTransforms(DistanceTransformContainer.transform);
        DistanceList.AddRange(DistanceArray);
        DistanceArrayLenght = DistanceArray.Length;
        ListRacers.AddRange(FindObjectsOfType(typeof(RacingGameKit.Racer_Detail)).Cast<RacingGameKit.Racer_Detail>());
        PlayerDetails = (RacingGameKit.Racer_Detail)GameObject.FindWithTag("Player").GetComponent(typeof(RacingGameKit.Racer_Detail));


        CreateDistanceMeasurementTransforms();


    }

    // Update is called once per frame
    void Update() {


        CalculateStandingsByDistance();
        setPostion();
    }

    private void setPostion() {
        if (PlayerDetails != null) {
            pos =  PlayerDetails.RacerStanding.ToString();
        }
    }

    /// <summary>
    /// Ranks the racers still on course behind those that have already finished.
    /// </summary>
    private void CalculateStandingsByDistance() {
        
        int finishedCount = 0;

        foreach (RacingGameKit.Racer_Detail listRacer in this.ListRacers) {
            if (listRacer.RacerFinished && !listRacer.RacerDestroyed)
                ++finishedCount;
        }
        // Once every listed racer has finished without being destroyed, standings are left as they
        // are.
        if (finishedCount >= this.ListRacers.Count)
            return;
        RacingGameKit.Helpers.RacerComparer racerComparer = new RacingGameKit.Helpers.RacerComparer();
        // Sorts only the tail after the finished count with RacerComparer, which assumes finished
        // racers sit at the front. Example: with five racers and two finished, indices 2 to 4 are
        // sorted and get places 3, 4 and 5.
        this.ListRacers.Sort(finishedCount, this.ListRacers.Count - finishedCount, racerComparer);
        for (int index = finishedCount; index < this.ListRacers.Count; ++index) {
            if (!this.ListRacers[index].RacerFinished && !this.ListRacers[index].RacerDestroyed) {
                // Each active racer's 1-based place.
                this.ListRacers[index].RacerStanding = index + 1;
            }
        }
        // Reorders the whole list by standing so that the next frame's partial sort starts from
        // this order.
        this.ListRacers.Sort((r1, r2) => r1.RacerStanding.CompareTo(r2.RacerStanding));
    }


    private void CreateDistanceMeasurementTransforms() {
        if (this.Waypoints == null)
            return;
        this.DistanceTransformContainer = new GameObject();
        this.DistanceTransformContainer.name = "_DistanceContainer";
        Transform[] childTransforms = this.GetChildTransforms(this.Waypoints.transform);
        if (childTransforms.Length < 2)
            return;
        // Guarantees at least one sample per waypoint.
        if (this.DistancePointDensity < childTransforms.Length)
            this.DistancePointDensity = childTransforms.Length;
        SplineInterpolator interpolator = this.GetComponent(typeof(SplineInterpolator)) as SplineInterpolator;
        // The keys span spline time 0 to 5, which the sampling below relies on.
        this.SetupSplineInterpolator(interpolator, childTransforms);
        interpolator.StartInterpolation(null, false, eWrapMode.ONCE);
        for (int index = 0; index <= this.DistancePointDensity - 1; ++index) {
            // Samples at time index times 5 divided by density; with density 50 that gives 0, 0.1
            // and so on up to 4.9, so the last sample falls just short of the spline's end.
            Vector3 hermiteAtTime = interpolator.GetHermiteAtTime(index * 5f / this.DistancePointDensity);
            GameObject distancePoint = new GameObject();
            // Names are zero-padded to two digits, 00 to 09; the points are sorted by their names
            // as numbers.
            if (index < 10)
                distancePoint.name = "0" + index.ToString();
            else
                distancePoint.name = index.ToString();
            distancePoint.transform.parent = this.DistanceTransformContainer.transform;
            distancePoint.transform.localPosition = hermiteAtTime;
        }
        // Without a finish point, the race length and point rotations are left unset.
        if (this.FinishPoint != null) {
            GameObject distancePoint = new GameObject();
            // Named with the density, for example 50, which is one past the last sampled index, so
            // the numeric sort places the finish last.
            distancePoint.name = this.DistancePointDensity.ToString();
            distancePoint.transform.parent = this.DistanceTransformContainer.transform;
            distancePoint.transform.localPosition = this.FinishPoint.transform.position;
            distancePoint.transform.localRotation = this.FinishPoint.transform.rotation;
        }
        else
            return;
        this.DistanceMeasurementObjects = this.GetChildTransforms(this.DistanceTransformContainer.transform);
        // Adds the gap from each point to the next, from pair 0 and 1 up to the second-to-last and
        // last points; RaceLength is added to, not reset.
        for (int index = 0; index < this.DistanceMeasurementObjects.GetUpperBound(0); ++index) {
            if (index < this.DistanceMeasurementObjects.GetUpperBound(0) && index != this.DistanceMeasurementObjects.GetUpperBound(0))
                this.RaceLength += Vector3.Distance(this.DistanceMeasurementObjects[index].position, this.DistanceMeasurementObjects[index + 1].position);
        }
        Set_Postion.FixDistancePointRotations(this.DistanceTransformContainer);
    }

    /// <summary>
    /// Loads the waypoints into the interpolator as keys; closePath and orient are fixed here, so
    /// only the NODE branch runs and no close mode is set.
    /// </summary>
    private void SetupSplineInterpolator(SplineInterpolator interp, Transform[] trans) {
        bool closePath = false;
        float duration = 5f;
        Set_Postion.eOrientationMode orient = Set_Postion.eOrientationMode.NODE;
        interp.Reset();
        // Spaces the keys evenly over 5 time units: six waypoints give 1 unit each, with keys at
        // times 0 to 5.
        float localDuration = closePath ? duration / trans.Length : duration / (trans.Length - 1);
        int index = 0;
        for (; index < trans.Length; ++index) {
            if (orient == Set_Postion.eOrientationMode.NODE)
                interp.AddPoint(trans[index].position, trans[index].rotation, localDuration * index, new Vector2(0.0f, 1f));
            else if (orient == Set_Postion.eOrientationMode.TANGENT) {
                Quaternion quaternion;
                if (index != trans.Length - 1)
                    quaternion = Quaternion.LookRotation(trans[index + 1].position - trans[index].position, trans[index].up);
                else if (closePath)
                    quaternion = Quaternion.LookRotation(trans[0].position - trans[index].position, trans[index].up);
                else
                    quaternion = trans[index].rotation;
                interp.AddPoint(trans[index].position, quaternion, localDuration * index, new Vector2(0.0f, 1f));
            }
        }
        if (!closePath)
            return;
        interp.SetAutoCloseMode(localDuration * index);
    }

    /// <summary>
    /// Returns all descendants, not only direct children, sorted by name read as an integer;
    /// Convert.ToInt32 throws if a name is not numeric. A null root gives an empty array.
    /// </summary>
    private Transform[] GetChildTransforms(Transform RootTransform) {
        if (RootTransform == null)
            return new Transform[0];
        List<Transform> list = new List<Component>(RootTransform.GetComponentsInChildren(typeof(Transform))).ConvertAll(c => (Transform)c);
        list.Remove(RootTransform);
        list.Sort((a, b) => Convert.ToInt32(a.name).CompareTo(Convert.ToInt32(b.name)));
        return list.ToArray();
    }

    public static void FixDistancePointRotations(GameObject DistancePointContainer) {
        List<Transform> list = new List<Component>(DistancePointContainer.GetComponentsInChildren(typeof(Transform))).ConvertAll(c => (Transform)c);
        list.Remove(DistancePointContainer.transform);
        list.Sort((a, b) => Convert.ToInt32(a.name).CompareTo(Convert.ToInt32(b.name)));
        Transform[] array = list.ToArray();
        // Each point looks at the next one; the loop stops before the last point, so the finish
        // keeps the rotation copied from FinishPoint.
        for (int index = 0; index < array.Length - 1; ++index) {
            if (array[index + 1] != null)
                array[index].LookAt(array[index + 1]);
            if (index == array.Length - 1)
                array[index].LookAt(array[1]);
        }
    }

    /// <summary>
    /// NODE keeps each waypoint's own rotation; TANGENT faces the next waypoint, or the first one
    /// on a closed path, and keeps its own rotation at an open end.
    /// </summary>
    public enum eOrientationMode {
        NODE,
        TANGENT,
    }
}
