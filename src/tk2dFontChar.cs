/*
 * Serializable per-character record holding two positions, two UV vectors, gradient UVs, a flip
 * flag and an advance.
 */
using System;
using UnityEngine;

[Serializable]
public class tk2dFontChar
{
    public bool flipped;

    public Vector2[] gradientUv;
    public Vector3 p0;
    public Vector3 p1;
    public Vector3 uv0;
    public Vector3 uv1;
    public float advance;


}
