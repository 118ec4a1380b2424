/*
 * Stores a map piece's type, an optional GameObject and a Vector2 identity, and places that
 * GameObject on request.
 */
using UnityEngine;

public class MapPart
{
    private MapPartType type;
    private GameObject up;
    private Vector2 identity;

    /// <summary>
    /// Only the type is set here, so Up starts null and Identity starts at (0, 0).
    /// </summary>
    public MapPart(MapPartType type)
    {
        this.type = type;
    }

    public MapPartType Type
    {
        get
        {
            return type;
        }

        set
        {
            type = value;
        }
    }

    public GameObject Up
    {
        get
        {
            return up;
        }

        set
        {
            up = value;
        }
    }

    public Vector2 Identity
    {
        get
        {
            return identity;
        }

        set
        {
            identity = value;
        }
    }

    public void SetPosition(Vector3 vec)
    {
        // With no GameObject attached, the call does nothing.
        if(up != null)
        {
            up.transform.position = vec;
        }
    }
}
