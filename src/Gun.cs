using UnityEngine;

/// <summary>
/// The player's gun: Zoom() toggles Zooming, narrowing the field of view of the Camera on this
/// object while zoomed and restoring it after.
/// </summary>
public class Gun : MonoBehaviour {

	public bool Zooming;
	private float zoomedFieldOfView = 20;
	private float normalFieldOfView;

	public void Zoom()
	{
		Camera view = GetComponent<Camera>();
		Zooming = !Zooming;
		if (Zooming)
		{
			normalFieldOfView = view.fieldOfView;
			view.fieldOfView = zoomedFieldOfView;
		}
		else
		{
			view.fieldOfView = normalFieldOfView;
		}
	}
}
