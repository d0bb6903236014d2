using UnityEngine;

public class Ground : MonoBehaviour {

	public Material[] mats;

	// Use this for initialization
	void  Start () {

		// Levels cycle through four materials: level 1→0, 4→3, 5→0. Expects level ids from 1 and
		// at least four mats.
		int mat_index = (GameLevel.current_level_id - 1) % 4;
	        renderer.material = mats[mat_index];

	}

    void Awake() { 

        int mat_index = (GameLevel.current_level_id - 1) % 4;

        renderer.material = mats[mat_index];

    }
	
	// Update is called once per frame
	void  Update () {
	    
	}
}
