/*
 * Holds one recognized gesture: its kind, the point where it started and its direction, marked
 * serializable so Unity can store it.
 */
using UnityEngine;
using System.Xml.Serialization;
using System;

[Serializable]
public struct Gesture
{
	public GestureType type;
	public Vector2 start;
    public Vector2 direction;

    public Gesture(GestureType type, Vector2 start, Vector2 direction)
    {
        this.type = type;
        this.start = start;
        this.direction = direction;
    }
}
