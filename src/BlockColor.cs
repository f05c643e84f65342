using UnityEngine;
using Google.Protobuf;
using System;

/// <summary>
/// Serializable lets Unity save and edit both colors as a nested field.
/// </summary>
[System.Serializable]
public class BlockColor
{
    public Color color1;
    public Color color2;
}
