/*
 * Moves the object on start to the camera's left screen edge x, or to that x mirrored across world
 * zero when set to Right.
 */
using UnityEngine;

public class Autoborder : MonoBehaviour {

    public enum Autoborber { Left, Right }
    public Autoborber me_autoborder;

    void Start()
    {
        Vector3 newVect = Camera.main.ScreenToWorldPoint(new Vector3(0,121));
        transform.position = new Vector3(me_autoborder == Autoborber.Right ? -newVect.x : newVect.x, transform.position.y, transform.position.z);
    }

    void Update()
    {
    }
}
