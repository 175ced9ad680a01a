/*
 * A serializable holder for the path of a background texture.
 */
using System;

[Serializable]
public class Background
{
    public string texturePath;
}
