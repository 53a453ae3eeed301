using UnityEngine;

public class AutoDestroy : MonoBehaviour
{
	public float timeDestroy;
	
	// Use this for initialization
	void Start ()
	{
		// Removes the object timeDestroy seconds after Start; zero removes it this frame.
		Destroy(gameObject, timeDestroy);
	}
}
