/*
 * Spawns each configured explosion part after its delay at this object's position and plays the
 * sound once. It then destroys this controller when the longest particle part should have
 * finished.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ExplosionPart {
	public GameObject gameObject;
	public float delay;
	public bool hqOnly;
	public float yOffset;
	
}

public class ExploControl : MonoBehaviour {
	
	//爆炸特效的各个部分
	public ExplosionPart[] ambientEmitters;	
	
	public AudioClip exploClip;
	
	// Use this for initialization
	void Start () {
		float effectDuration = 0;
		if(exploClip){
			UIManager.PlayMusic(exploClip);
		}
		//用一个循环来执行完所有的闪屏特效
		for(int i = 0; i < ambientEmitters.Length;++i)
		{
			StartCoroutine(InstantiateDelayed(ambientEmitters[i]));
			if(ambientEmitters[i].gameObject.particleEmitter) {
				// Only parts with a particle emitter count toward the lifetime: delays 0 and 0.3
				// with maxEnergy 1 and 2 give 2.3, so the object is destroyed at 2.8 s.
				effectDuration = Mathf.Max(effectDuration, ambientEmitters[i].delay + ambientEmitters[i].gameObject.particleEmitter.maxEnergy);
			}
		}
		Destroy(gameObject, effectDuration+0.5f);
	}
	
	//等待指定的时间来开始播放下一段闪屏特效
	IEnumerator InstantiateDelayed (ExplosionPart part)
	{
		yield return new WaitForSeconds (part.delay);
		Instantiate (part.gameObject, transform.position + Vector3.up * part.yOffset, Quaternion.identity);
	}
	
}
