/*
 * Casts a ray forward from this camera every frame and drives UI and weapon flags from what it
 * hits. A tree within 5 units or an animal within 2 shows that target's bar and sets treeRaycast
 * or AnimalRaycast on the axe and knife, and a leaf, log, stone or mushroom within 5 shows the
 * pick button. Damage methods shrink the tree and animal bars: an empty tree bar destroys the tree
 * and drops a log, and an empty animal bar pulses KillTrig. The pick button handler reads the same
 * shared hit to collect the item.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class RaycastCamera : MonoBehaviour {

	/// <summary>
	/// Shared between Update and OnPickButtonDown: each Raycast overwrites it, so the handler sees
	/// the result of the last cast made in the most recent Update.
	/// </summary>
	RaycastHit hit;

	public GameObject TreeBarGrp;
	public Image TreeBar;

	public GameObject AnimalBarGrp;
	public Image AnimalBar;

	public GameObject KillTrig;

	public Transform DropPoint;
	public GameObject Logs;

	public GameObject PickButton;

	void Start () {
		TreeBarGrp.SetActive (false);		
		AnimalBarGrp.SetActive (false);
		PickButton.SetActive (false);

		KillTrig.SetActive (false);
	}

	void Update () {
		Vector3 fwd = transform.TransformDirection(Vector3.forward);

		if (Physics.Raycast (transform.position, fwd, out hit, 5) && hit.collider.tag == "Tree") {

			TreeBarGrp.SetActive (true);
			HammerAttackMechanim.AxeAttack.treeRaycast = true;
			KnifeAttackMechanim.Knife.treeRaycast = true;
		} else {

			TreeBarGrp.SetActive (false);
			HammerAttackMechanim.AxeAttack.treeRaycast = false;
			KnifeAttackMechanim.Knife.treeRaycast = false;
		}

		if (Physics.Raycast (transform.position, fwd, out hit, 2f) && hit.collider.tag =="Animal") {

			AnimalBarGrp.SetActive (true);
			HammerAttackMechanim.AxeAttack.AnimalRaycast = true;
			KnifeAttackMechanim.Knife.AnimalRaycast = true;
		} else {

			AnimalBarGrp.SetActive (false);
			HammerAttackMechanim.AxeAttack.AnimalRaycast = false;
			KnifeAttackMechanim.Knife.AnimalRaycast = false;
		}

		// Each branch recasts the same ray, so the chain amounts to one cast tested against four
		// tags.
		if(Physics.Raycast (transform.position, fwd, out hit, 5f) && hit.collider.tag == "Leaf") {
			PickButton.SetActive (true);
		}

		else if(Physics.Raycast (transform.position, fwd, out hit, 5f) && hit.collider.tag =="Log") {
			PickButton.SetActive (true);
		}

		else if(Physics.Raycast (transform.position, fwd, out hit, 5f) && hit.collider.tag =="Stone") {
			PickButton.SetActive (true);
		}

		else if(Physics.Raycast (transform.position, fwd, out hit, 5f) && hit.collider.tag =="Mushroom") {
			PickButton.SetActive (true);
		} else {
			PickButton.SetActive (false);
		}

		// hit holds the last cast of the frame, so a tree is felled only when that cast still hits
		// it; if it hit nothing, the bar stays empty until the tree is looked at again.
		if (TreeBar.fillAmount <= 0f && hit.collider != null && hit.collider.gameObject.tag == "Tree") {

			Destroy (hit.collider.gameObject);
			TreeBar.fillAmount = 1f;
			TreeBarGrp.SetActive (false);
			KnifeAttackMechanim.Knife.treeRaycast = false;
			HammerAttackMechanim.AxeAttack.treeRaycast = false;
				
			// The log is placed at DropPoint and takes its rotation.
			GameObject log = Instantiate(Logs, DropPoint.position, Quaternion.identity);
			log.transform.position = DropPoint.position;
			log.transform.rotation = DropPoint.rotation;
		}

		// Enables KillTrig for one second, then refills the bar; while KillTrig is on, no second
		// reload starts.
		if (AnimalBar.fillAmount <= 0f && !KillTrig.activeSelf) {
			KillTrig.SetActive (true);

			StartCoroutine (ReloadAnimalBar());
		}

	}

	IEnumerator ReloadAnimalBar () {
		yield return new WaitForSeconds(1f);
		AnimalBar.fillAmount = 1f;	
		KillTrig.SetActive (false);
	}

	/// <summary>
	/// One bar serves every tree, so a full bar takes 10 of these hits or 5 axe hits, and partial
	/// damage carries over to the next tree looked at.
	/// </summary>
	public void TreeBarReduce () {
		
		TreeBar.fillAmount -= 0.1f;
	}

	public void TreeBarReduceAxe () {
		
		TreeBar.fillAmount -= 0.2f;
	}
	
	public void SendAxeDamage () {
		AnimalBar.fillAmount -= 0.2f;
	}

	public void SendKnifeDamage () {
		
		AnimalBar.fillAmount -= 0.1f;
	}

	/// <summary>
	/// Reads hit.collider directly, relying on the button being shown only while the last cast hit
	/// one of the four pickable tags. Destroy takes effect at the end of the frame, so the later
	/// tag tests still see the same object and skip it.
	/// </summary>
	public void OnPickButtonDown () {
	
		if(hit.collider.gameObject.tag =="Log") {

			Destroy (hit.collider.gameObject);
			PickButton.SetActive (false);
			Inventory.InventoryMsg.PickedLog();

		}

		if(hit.collider.gameObject.tag == "Stone") {
			Destroy(hit.collider.gameObject);
			PickButton.SetActive (false);
			Inventory.InventoryMsg.PickedStone();
		}

		if(hit.collider.gameObject.tag == "Leaf") {
			Destroy(hit.collider.gameObject);
			PickButton.SetActive (false);
			Inventory.InventoryMsg.PickedLeaf();
		}

		if (hit.collider.gameObject.tag == "Mushroom") {

			Destroy (hit.collider.gameObject);
			PickButton.SetActive (false);
			PlayerHealth.PlayerH.PickedMushroom();
		}

	}
}
