/*
 * Defines a box-shaped region centred on the object's position, whose half-extents are the local
 * scale times SizeMul. Update draws the box's edges with debug lines each frame, while Min, Max,
 * Contains and RandomPointInVolume work out corners, test points and sample points from the same
 * half-extents. The box is axis-aligned in world space; the object's rotation plays no part.
 */
using UnityEngine;

/// <summary>
/// Update also runs in the editor, so the outline shows while the object is being placed.
/// </summary>
[ExecuteInEditMode]
public class Volume : MonoBehaviour 
{
    public VolumeType Type;             // Defines type of volume
    /// <summary>
    /// Multiplies the half-extents: a localScale of (2,1,1) with SizeMul 1 gives a box from -2 to 2
    /// on x.
    /// </summary>
    public float SizeMul = 1f;
    public bool HandleRotations_NOTIMPL = false;
    
    private void Start ()
    {
    }

    private void Update()
    {
        var pos = transform.position;
        // localScale is relative to the parent, so a parent's scale does not change these
        // half-extents.
        var scale = transform.localScale * SizeMul;            
           
        if (Type == VolumeType.Box)
        {           
            var maxScale = scale;
            // Three edges leave the +x+y+z corner.
            Debug.DrawLine(pos + maxScale, pos + new Vector3(-maxScale.x, maxScale.y, maxScale.z));
            Debug.DrawLine(pos + maxScale, pos + new Vector3(maxScale.x, -maxScale.y, maxScale.z));
            Debug.DrawLine(pos + maxScale, pos + new Vector3(maxScale.x, maxScale.y, -maxScale.z));

            // Three edges leave the opposite corner.
            var minScale = -scale;
            Debug.DrawLine(pos + minScale, pos + new Vector3(-minScale.x, minScale.y, minScale.z));
            Debug.DrawLine(pos + minScale, pos + new Vector3(minScale.x, -minScale.y, minScale.z));
            Debug.DrawLine(pos + minScale, pos + new Vector3(minScale.x, minScale.y, -minScale.z));

            // These six edges join the rest of the outline, twelve edges in all.
            Debug.DrawLine(pos + new Vector3(-scale.x, scale.y, scale.z), pos + new Vector3(-scale.x, -scale.y, scale.z));
            Debug.DrawLine(pos + new Vector3(scale.x, scale.y, -scale.z), pos + new Vector3(scale.x, -scale.y, -scale.z));
            Debug.DrawLine(pos + new Vector3(-scale.x, -scale.y, scale.z), pos + new Vector3(scale.x, -scale.y, scale.z));
            Debug.DrawLine(pos + new Vector3(scale.x, -scale.y, scale.z), pos + new Vector3(scale.x , -scale.y, -scale.z));
            Debug.DrawLine(pos + new Vector3(-scale.x, scale.y, scale.z), pos + new Vector3(-scale.x, scale.y, -scale.z));
            Debug.DrawLine(pos + new Vector3(-scale.x, scale.y, -scale.z), pos + new Vector3(scale.x, scale.y, -scale.z));
        }        
    }

    /// <summary>
    /// Lowest corner, found as position minus half-extents: position (0,5,0) with scale (1,1,1)
    /// gives (-1,4,-1).
    /// </summary>
    public Vector3 Min 
    {
        get
        {
            var value = transform.localScale * SizeMul;
            var rVal = new Vector3();
            if (Type == VolumeType.Box)
            {
                rVal.x = -value.x;
                rVal.y = -value.y;
                rVal.z = -value.z;
                return rVal + transform.position;
            }

            throw new System.NotImplementedException();
        }
    }

    public Vector3 Max
    {
        get
        {
            var value = transform.localScale * SizeMul;
            var rVal = new Vector3();
            if (Type == VolumeType.Box)
            {
                rVal.x = value.x;
                rVal.y = value.y;
                rVal.z = value.z;
                return rVal + transform.position;
            }

            throw new System.NotImplementedException();
        }
    }
   
    public bool Contains(Vector3 pos)
    {       
        var maxScale = transform.localScale * SizeMul;

        // Moves the point relative to the centre, so it can be compared directly with the
        // half-extents.
        pos -= transform.position; 

        // The comparisons are strict, so a point lying exactly on a face counts as outside.
        if (Type == VolumeType.Box)        
            return pos.x > -maxScale.x && pos.x < maxScale.x && pos.y > -maxScale.y && pos.y < maxScale.y && pos.z > -maxScale.z && pos.z < maxScale.z;
        
        throw new System.NotImplementedException();
    }

    public Vector3 RandomPointInVolume()
    {
        var value = transform.localScale * SizeMul;
        var rVal = new Vector3();
        if (Type == VolumeType.Box)
        {
            // Random.Range for floats includes both bounds, so a sampled point can lie on a face
            // that Contains rejects.
            rVal.x = UnityEngine.Random.Range(-value.x, value.x);
            rVal.y = UnityEngine.Random.Range(-value.y, value.y);
            rVal.z = UnityEngine.Random.Range(-value.z, value.z);
            return rVal + transform.position;
        }

        throw new System.NotImplementedException();
    }

    public enum VolumeType
    {
        Box,
    }
}
