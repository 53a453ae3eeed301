/*
 * Animates a money pickup. It drifts toward a random point and, after Go, flies to a target and is
 * destroyed on arrival. In any case it is destroyed two seconds after Awake.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class MoneyFly : MonoBehaviour {

    public bool fly;
    public bool stopRB;
    public Transform target;
    private Vector3 direction;
    void Awake()
    {
        // This timer runs whatever happens, so an object that never reaches its target is still
        // removed.
        Invoke("StopLerp", 2);
    }
    void Start()
    {
        direction = new Vector3(Random.Range(-2f, 2f), Random.Range(4f, 5f), Random.Range(1f, 3f));
    }
    void Update()
    {
        if (!stopRB)
        {
            this.transform.position = Vector3.Lerp(this.transform.position, direction, 3 * Time.deltaTime);
        }
        if (fly)
        {
            // MoveTowards moves at 15 units per second and stops exactly on the target, which lets
            // the equality check below succeed.
            this.transform.position = Vector3.MoveTowards(this.transform.position, target.position, 15*Time.deltaTime);
            if(this.transform.position == target.position)
            {
                Destroy(this.gameObject);
            }
        }
    }
    public void StopLerp()
    {
        Destroy(this.gameObject);
    }
    public void Go()
    {
        fly = true;
        transform.LookAt(target);
    }

}
