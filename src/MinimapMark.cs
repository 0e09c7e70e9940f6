/*
 * Keeps a minimap marker over its target by copying the target's x and z each frame while keeping
 * its own height.
 */
using UnityEngine;

public class MinimapMark : MonoBehaviour
{
    public GameObject target;

    void Start ()
    {
        if(!target)
        {
            target = null;
            print("Please give a target to minimap mark script");
        }    
    }

    void Update()
    {
        if(target)
        {
            transform.position = new Vector3(target.transform.position.x, transform.position.y, target.transform.position.z);
        }
    }
}
