/*
 * Plays one named sound at random intervals between the min and max gap; cheep mode takes the name
 * from the Character component's information.
 */
using UnityEngine;

public class OccasionalSoundEffect : MonoBehaviour {


	public string sfxName;
	
	public float minTimeTweenSfx;
	public float maxTimeTweenSfx;
	private float timeTilNextSfx ;

	public bool isCheepCheep;


	// Use this for initialization
	void Start () {

		if ( isCheepCheep )
		{
			// Needs a Character component; its cheep sound replaces any sfxName set in the
			// inspector.
			sfxName = gameObject.GetComponent<Character>().characterInformation.sfxSayCheepCheepCheep;
		}

		timeTilNextSfx = UnityEngine.Random.Range( minTimeTweenSfx, maxTimeTweenSfx );
	}
	
	// Update is called once per frame
	void Update () {

		timeTilNextSfx -= Time.deltaTime;

		if ( timeTilNextSfx <= 0 )
		{
			MasterAudio.PlaySoundAndForget( sfxName);
			timeTilNextSfx = UnityEngine.Random.Range( minTimeTweenSfx, maxTimeTweenSfx );
		}
	}
}
