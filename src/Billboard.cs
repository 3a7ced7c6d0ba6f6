/*
 * Each frame turns this object to face along the line from the main camera to it, with pitch
 * zeroed so it only yaws.
 */
using UnityEngine;

public class Billboard : MonoBehaviour 
{
	void Update () 
	{
        Vector3 direction = transform.position - Camera.main.transform.position;
        Quaternion rotation = Quaternion.LookRotation(direction);

        Vector3 newEuler = rotation.eulerAngles;
        newEuler.x = 0;
        rotation.eulerAngles = newEuler;
        
        transform.rotation = rotation;
    }
}
