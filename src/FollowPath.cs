/*
 * Moves the object along the transforms yielded by a PathDefinition enumerator and steps to the
 * next point once within MaxDistanceToGoal. MoveTowards gives a constant speed, and Lerp eases
 * toward each point. Start snaps the object to the first point. It is public and can be called
 * again after Path is set to switch paths.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FollowPath : MonoBehaviour
{
    public enum FollowType
    {
        MoveTowards,
        Lerp
    }

    public FollowType Type = FollowType.MoveTowards;
    public PathDefinition Path;
    public float Speed = 1f;
    public float MaxDistanceToGoal = .1f;

    public IEnumerator<Transform> _currentPoint;

    public void Start()
    {
        if (Path == null)
        {
            return;
        }

        _currentPoint = Path.GetPathEnumerator();
        // MoveNext must run before Current can be read.
        _currentPoint.MoveNext();

        if (_currentPoint == null)
            return;

        transform.position = _currentPoint.Current.position;
    }
    public void Update()
    {
        if (_currentPoint == null || _currentPoint.Current == null)
        {
            return;
        }

        if (Type == FollowType.MoveTowards)
        {
            transform.position = Vector3.MoveTowards(transform.position, _currentPoint.Current.position , Time.deltaTime * Speed);
        }
        else if (Type == FollowType.Lerp)
        {
            // Lerp closes Time.deltaTime times Speed of the remaining gap, so it slows near the
            // point; with Speed 1 at 60 frames per second that is about 1.7% a frame.
            transform.position = Vector3.Lerp(transform.position, _currentPoint.Current.position, Time.deltaTime * Speed);
        }

        var distanceSquared = (transform.position - _currentPoint.Current.position).sqrMagnitude;

        // Squared distances avoid a square root; a threshold of 0.1 compares against 0.01.
        if (distanceSquared < MaxDistanceToGoal * MaxDistanceToGoal)
            _currentPoint.MoveNext();
    }
    

}
