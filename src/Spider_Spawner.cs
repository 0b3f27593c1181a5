using UnityEngine;

public class Spider_Spawner : MonoBehaviour {

	public GameObject spider;
	public bool spawned;
	
	// Use this for initialization
	void Start () {
	}
	
	/// <summary>
	/// Each call adds another spider, and spawned is never cleared here.
	/// </summary>
	public void spawn_spider(){
		spawned = true;
		GameObject instSpider = Instantiate(spider, transform.position, transform.rotation);
		// Hands the new spider a reference back to this spawner.
		instSpider.GetComponent<soldier>().TS.SS = GetComponent<Spider_Spawner>();
	}
	// Update is called once per frame
	void Update () {
	}
}
