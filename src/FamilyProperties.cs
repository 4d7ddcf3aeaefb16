/*
 * Captures a figure's layout as serializable 2D data: the local position and scale of the head,
 * body, held thing and leg, plus the thing's z rotation. My_Vector stores only x and y, converts
 * explicitly from Vector3, and converts implicitly back with z set to zero.
 */
using UnityEngine;
[System.Serializable]
public class C_FamilyProperties  {
    [Header("Position")]
    public My_Vector mp_head;
	public My_Vector mp_body;
	public My_Vector mp_thing;
	public My_Vector mp_leg;
    [Header("Scale")]
    public My_Vector ms_head;
	public My_Vector ms_body;
	public My_Vector ms_thing;
	public My_Vector ms_leg;
    [Header("Rotation")]
    public float mr_z;
    
    public C_FamilyProperties() { }
       
  public C_FamilyProperties(GameObject head, GameObject body, GameObject thing, GameObject leg)
    {

        mp_head = (My_Vector)head.transform.localPosition;
        mp_body = (My_Vector)body.transform.localPosition;
        mp_thing = (My_Vector)thing.transform.localPosition;
        mp_leg = (My_Vector)leg.transform.localPosition;

        ms_head = (My_Vector)head.transform.localScale;
        ms_body = (My_Vector)body.transform.localScale;
        ms_thing = (My_Vector)thing.transform.localScale;
        ms_leg = (My_Vector)leg.transform.localScale;
        // Only the held thing's rotation is recorded; rotations of the other parts are not
        // captured.
        mr_z = thing.transform.localEulerAngles.z;
    }

}

[System.Serializable]
public class My_Vector
{

    public My_Vector() { }
    public My_Vector(float x, float y) 
	{
		this.x = x;
		this.y = y;
	}
	
	public float x;
	public float y;

	/// <summary>
	/// The conversion is explicit because z is dropped: (1, 2, 3) becomes (1, 2), and converting
	/// back gives (1, 2, 0).
	/// </summary>
	public static explicit operator My_Vector(Vector3 c1)
	{
		return new My_Vector(c1.x,c1.y);
	}
	public static implicit operator Vector3(My_Vector c1)
	{
		return new Vector3(c1.x,c1.y);
	}
}
