// Stand-in for the FPS kit: the player's controller (sway), input switch, gun handler and gun.
using UnityEngine;

public class FPSController : MonoBehaviour
{
	public float noiseX = 0.1f;
	public float noiseY = 0.1f;
}

/// <summary>While disabled the player can't look around (the host's aim command checks it).</summary>
public class FPSInputController : MonoBehaviour { }

public class GunHanddle : MonoBehaviour
{
	public Gun CurrentGun;
	public void Shoot() => CurrentGun.Shoot();
	public void Zoom() => CurrentGun.Zoom();
}

public class Gun : MonoBehaviour
{
	public bool Zooming;

	public void Zoom()
	{
		Zooming = !Zooming;
		Debug.Log("[gun] zoom " + (Zooming ? "in" : "out"));
	}

	/// <summary>A ray from the main camera; what it hits is told "OnHit" with the RaycastHit.</summary>
	public void Shoot()
	{
		Debug.Log("[gun] shot");
		RaycastHit hit;
		if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit))
			hit.collider.SendMessage("OnHit", hit, SendMessageOptions.DontRequireReceiver);
	}
}
