/*
 * Deactivates its object 0.2 seconds after Start and then removes this component.
 */
using UnityEngine;

public class StartClose : MonoBehaviour {

	void Start () 
    {
        Invoke("DestroyThis", 0.2f);
	}

    public void DestroyThis()
    {
        NGUITools.SetActive(this.gameObject, false);
        NGUITools.Destroy(this);
    }
}
