/*
 * Holds an ordered array of point transforms, yields them as an endless back-and-forth sequence,
 * and draws the path as editor gizmos.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class PathDefinition : MonoBehaviour {
   
    public Transform[] Points;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public IEnumerator<Transform> GetPathEnumerator()
    {
        // A missing or empty array yields nothing, so the first MoveNext returns false.
        if (Points == null || Points.Length < 1)
            yield break;
        
        var direction = 1;
        var index = 0;

        // Bounces between the ends: three points yield 0,1,2,1,0,1 and so on, and a single point
        // repeats forever.
        while (true)
        {
            yield return Points[index];
            if (Points.Length == 1) continue;

            if (index <= 0)
                direction = 1;
            else if (index >= Points.Length - 1)
                direction = -1;
            index = index + direction;
        }
    }

    public void OnDrawGizmos() {
        if (Points == null || Points.Length < 2)
            return;

        for (var i = 1; i < Points.Length; i++)
        {
            Gizmos.DrawLine(Points[i - 1].position, Points[i].position);
        }
    }

}
