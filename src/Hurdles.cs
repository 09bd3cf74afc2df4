using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fails the level when this object touches something tagged Wood or Ground; the crash sequence
/// matches Destroy.
/// </summary>
public class Hurdles : MonoBehaviour
{
	public GameManager GM;
	// Start is called before the first frame update
	void Start()
	{
		GM = FindObjectOfType(typeof(GameManager)) as GameManager;
	}

	// Update is called once per frame
	void Update()
	{
		GM = FindObjectOfType(typeof(GameManager)) as GameManager;
	}
	void OnTriggerEnter(Collider other)
	{
		GM = FindObjectOfType(typeof(GameManager)) as GameManager;
		// Unity still sends triggers to a disabled script, so enabled is what makes the crash
		// happen once.
		if ((other.gameObject.tag == "Wood" || other.gameObject.tag == "Ground") && enabled)
		{
			enabled = false;
			GM.Explosion.SetActive(true);
			GM.Explosion.transform.position = GM.body[gameplay.count].transform.position;
			GM.body[gameplay.count].GetComponent<Rigidbody>().AddForce(transform.forward * 2000);
			GM.Player[gameplay.count].GetComponent<AudioSource>().PlayOneShot(GM.explosionSound);
			GM.Player[gameplay.count].GetComponent<AudioSource>().PlayOneShot(GM.oohSound);
			// The 0.12 s body flicker finishes before Failed freezes time one second later.
			StartCoroutine(wait());
			GM.levelfail = true;
		}
	}
	IEnumerator wait()
	{
		yield return new WaitForSeconds(0.1f);
		GM.body[gameplay.count].SetActive(false);
		yield return new WaitForSeconds(0.02f);
		GM.body[gameplay.count].SetActive(true);
		GetComponent<Hurdles>().enabled = false;
	}
}
