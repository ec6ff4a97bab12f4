/*
 * Twelve public methods each set cam's world rotation to a fixed yaw about the vertical axis,
 * rising from 7 to 318 degrees, with pitch and roll zeroed. Start and Update are empty.
 */
using UnityEngine;

public class setCamRotation : MonoBehaviour {

	// Use this for initialization
	public GameObject cam;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void on1()
	{		
		cam.transform.rotation =Quaternion.Euler(0f,7f,0f);
	}
	public void on2()
	{
		cam.transform.rotation =Quaternion.Euler(0f,61f,0f);
	}
	public void on3()
	{
		cam.transform.rotation =Quaternion.Euler(0f,86f,0f);
	}
	public void on4()
	{
		cam.transform.rotation =Quaternion.Euler(0f,103f,0f);
	}
	public void on5()
	{
		cam.transform.rotation =Quaternion.Euler(0f,135f,0f);
	}
	public void on6()
	{
		cam.transform.rotation =Quaternion.Euler(0f,156f,0f);
	}
	public void on7()
	{
		cam.transform.rotation =Quaternion.Euler(0f,191f,0f);
	}
	public void on8()
	{
		cam.transform.rotation =Quaternion.Euler(0f,226f,0f);
	}
	public void on9()
	{
		cam.transform.rotation =Quaternion.Euler(0f,246f,0f);
	}
	public void on10()
	{
		cam.transform.rotation =Quaternion.Euler(0f,275f,0f);
	}
	public void on11()
	{
		cam.transform.rotation =Quaternion.Euler(0f,298f,0f);
	}
	public void on12()
	{
		cam.transform.rotation =Quaternion.Euler(0f,318f,0f);
	}

}
