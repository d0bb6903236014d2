using UnityEngine;

public class Ground : MonoBehaviour {

	public Material[] mats;

	// Use this for initialization
	void  Start () {

		int rand = (GameLevel.current_level_id - 1) % 4;
	        renderer.material = mats[rand];

	}

    void Awake() { 

        int rand = (GameLevel.current_level_id - 1) % 4;

        renderer.material = mats[rand];

    }
	
	// Update is called once per frame
	void  Update () {
	    
	}
}
