/*
 * Names the three spatial axes, numbered zero to two.
 */
using UnityEngine;

public enum TransformAxis {X,Y,Z}
