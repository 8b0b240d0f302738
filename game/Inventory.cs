/*
 * Holds the player's log, leaf and stone counts, mirrors each change to PlayerPrefs and to its
 * Text labels, and runs the crafting menu. The panel methods show one crafting panel plus the
 * close button and hide the rest. Each Buy method checks its costs, deducts them, saves and
 * refreshes the labels, then triggers the crafted item through other singletons and
 * ConstructionWait.construct(). A failed purchase writes a message that HideMsg clears two seconds
 * later. Other scripts reach this object through the static InventoryMsg, which Awake sets so it
 * exists before any Start runs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Inventory : MonoBehaviour
{
	public static Inventory InventoryMsg;
	public Text MessageText;
	public Text LogText;
	public Text LeafText;
	public Text StoneText;
	/// <summary>
	/// These counts are kept in step with the PlayerPrefs keys LogCount, LeafCount and StoneCount;
	/// every change below writes the key and the label together.
	/// </summary>
	int LogCount;
	int LeafCount;
	int StoneCount;
	public GameObject CampFirePanel;
	public GameObject HousePanel;
	public GameObject BoatPanel;
	public GameObject AxePanel;
	public GameObject BowPanel;
	public GameObject ArrowsPanel;
	public GameObject FirePanel;
	public GameObject BuyCampFireButton;
	public GameObject UseCampFireButton;
	public Transform DropPoint;	
	public Transform HouseDropPoint;	
	public GameObject CampFirePrefab;
	public GameObject HousePrefab;
	public GameObject PanelCloseButton;
	
	bool Axerope;
	bool Bowrope;
	
	void Awake()
	{
		InventoryMsg = this;
	}
	
	// Use this for initialization
	void Start () 
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so a new game starts every count at
		// zero.
		LogCount = PlayerPrefs.GetInt("LogCount");
		LogText.text = LogCount.ToString();
		LeafCount = PlayerPrefs.GetInt("LeafCount");
		LeafText.text = LeafCount.ToString();		
		StoneCount = PlayerPrefs.GetInt("StoneCount");
		StoneText.text = StoneCount.ToString();
		
		// All panels start hidden, and only the camp fire's buy button is shown until one is
		// bought.
		CampFirePanel.SetActive(false);
		HousePanel.SetActive(false);
		BoatPanel.SetActive(false);
		AxePanel.SetActive(false);
		BowPanel.SetActive(false);
		ArrowsPanel.SetActive(false);
		FirePanel.SetActive(false);
		PanelCloseButton.SetActive(false);
		UseCampFireButton.SetActive(false);
		BuyCampFireButton.SetActive(true);
		StartCoroutine(WaitToHideMessage());
	}
	
	public void PickedLog()
	{
		// One log pickup adds four logs, which is exactly the log cost of a camp fire.
		LogCount += 4;
		PlayerPrefs.SetInt("LogCount", LogCount);
		LogText.text = LogCount.ToString();	
	}
	
	public void PickedStone()
	{
		StoneCount++;
		PlayerPrefs.SetInt("StoneCount", StoneCount);
		StoneText.text = StoneCount.ToString();	
	}
	
	public void PickedLeaf()
	{
		LeafCount++;
		PlayerPrefs.SetInt("LeafCount", LeafCount);
		LeafText.text = LeafCount.ToString();	
	}
	
	/// <summary>
	/// Each panel method like this one hides the other six panels before showing its own, so at
	/// most one is visible; the close button is shown with it.
	/// </summary>
	public void CampFire()
	{
		HousePanel.SetActive(false);
		BoatPanel.SetActive(false);
		AxePanel.SetActive(false);
		BowPanel.SetActive(false);
		ArrowsPanel.SetActive(false);
		FirePanel.SetActive(false);
		CampFirePanel.SetActive(true);
		PanelCloseButton.SetActive(true);
	}
		
	public void Axe()
	{
		HousePanel.SetActive(false);
		BoatPanel.SetActive(false);
		BowPanel.SetActive(false);
		ArrowsPanel.SetActive(false);
		CampFirePanel.SetActive(false);
		FirePanel.SetActive(false);
		AxePanel.SetActive(true);
		PanelCloseButton.SetActive(true);
	}
	
	public void Bow()
	{
		CampFirePanel.SetActive(false);
		HousePanel.SetActive(false);
		BoatPanel.SetActive(false);
		AxePanel.SetActive(false);
		ArrowsPanel.SetActive(false);
		FirePanel.SetActive(false);
		BowPanel.SetActive(true);
		PanelCloseButton.SetActive(true);
	}
	
	public void House()
	{
		CampFirePanel.SetActive(false);
		BoatPanel.SetActive(false);
		AxePanel.SetActive(false);
		BowPanel.SetActive(false);
		ArrowsPanel.SetActive(false);
		FirePanel.SetActive(false);
		HousePanel.SetActive(true);
		PanelCloseButton.SetActive(true);
	}
	
	public void Boat()
	{
		CampFirePanel.SetActive(false);
		HousePanel.SetActive(false);
		AxePanel.SetActive(false);
		BowPanel.SetActive(false);
		ArrowsPanel.SetActive(false);
		FirePanel.SetActive(false);
		BoatPanel.SetActive(true);
		PanelCloseButton.SetActive(true);
	}
	
	public void Arrows()
	{
		CampFirePanel.SetActive(false);
		HousePanel.SetActive(false);
		BoatPanel.SetActive(false);
		AxePanel.SetActive(false);
		BowPanel.SetActive(false);
		FirePanel.SetActive(false);
		ArrowsPanel.SetActive(true);
		PanelCloseButton.SetActive(true);
	}
	
	/// <summary>
	/// Hides every panel and the close button itself, but leaves the camp fire buy and use buttons
	/// as they are.
	/// </summary>
	public void PanelClose()
	{
		CampFirePanel.SetActive(false);
		HousePanel.SetActive(false);
		BoatPanel.SetActive(false);
		AxePanel.SetActive(false);
		BowPanel.SetActive(false);
		ArrowsPanel.SetActive(false);
		FirePanel.SetActive(false);
		PanelCloseButton.SetActive(false);
	}
	
	public void Fire()
	{
		CampFirePanel.SetActive(false);
		HousePanel.SetActive(false);
		BoatPanel.SetActive(false);
		AxePanel.SetActive(false);
		BowPanel.SetActive(false);
		ArrowsPanel.SetActive(false);
		FirePanel.SetActive(true);
		PanelCloseButton.SetActive(true);
	}
	
	/// <summary>
	/// Costs 4 logs, 2 stones and 2 leaves; with 5, 3 and 2 on hand, the counts become 1, 1 and 0.
	/// The camp fire is not placed here: the buy button is swapped for the use button, and
	/// UseCampFire does the placing.
	/// </summary>
	public void BuyCampFire()
	{
		if (LogCount >= 4 && StoneCount >= 2 && LeafCount >= 2)
		{
			LogCount -= 4;
			PlayerPrefs.SetInt("LogCount", LogCount);
			LogText.text = LogCount.ToString();	
			StoneCount -= 2;
			PlayerPrefs.SetInt("StoneCount", StoneCount);
			StoneText.text = StoneCount.ToString();
			LeafCount -= 2;
			PlayerPrefs.SetInt("LeafCount", LeafCount);
			LeafText.text = LeafCount.ToString();
			CampFirePanel.SetActive(false);
			PanelCloseButton.SetActive(false);
			BuyCampFireButton.SetActive(false);
			UseCampFireButton.SetActive(true);
			ConstructionWait.construct();	
		}
		
		else
		{
			// The message stays until HideMsg clears it after the two-second wait.
			MessageText.text = "UnSufficiant tools";
			StartCoroutine(HideMsg());
		}
	}
	
	/// <summary>
	/// Costs 20 logs, 10 leaves and 10 stones, and is the only house tier here that spawns a
	/// prefab, at HouseDropPoint with that point's rotation.
	/// </summary>
	public void BuyHouse1()
	{
		if (LogCount >= 20 && LeafCount >= 10 && StoneCount >= 10)
		{
			LogCount -= 20;
			PlayerPrefs.SetInt("LogCount", LogCount);
			LogText.text = LogCount.ToString();	
			StoneCount -= 10;
			PlayerPrefs.SetInt("StoneCount", StoneCount);
			StoneText.text = StoneCount.ToString();
			LeafCount -= 10;
			PlayerPrefs.SetInt("LeafCount", LeafCount);
			LeafText.text = LeafCount.ToString();	
			Instantiate(HousePrefab, HouseDropPoint.position, HouseDropPoint.rotation);
		    HousePanel.SetActive(false);
			PanelCloseButton.SetActive(false);
			ConstructionWait.construct();			
		}
		
		else
		{
			MessageText.text = "UnSufficiant tools";
			StartCoroutine(HideMsg());
		}		
	}
	
	/// <summary>
	/// Costs 60 logs, 30 leaves and 30 stones; only the counts change and construct() is called,
	/// while the panel stays open.
	/// </summary>
	public void BuyHouse2()
	{
		if (LogCount >= 60 && LeafCount >= 30 && StoneCount >= 30)
		{
			LogCount -= 60;
			PlayerPrefs.SetInt("LogCount", LogCount);
			LogText.text = LogCount.ToString();	
			StoneCount -= 30;
			PlayerPrefs.SetInt("StoneCount", StoneCount);
			StoneText.text = StoneCount.ToString();	
			LeafCount -= 30;
			PlayerPrefs.SetInt("LeafCount", LeafCount);
			LeafText.text = LeafCount.ToString();	
			ConstructionWait.construct();
		}
		
		else
		{
			MessageText.text = "UnSufficiant tools";
			StartCoroutine(HideMsg());
		}		
	}
	
	/// <summary>
	/// Same shape as BuyHouse2, at 200 logs, 100 leaves and 100 stones.
	/// </summary>
	public void BuyHouse3()
	{
		if (LogCount >= 200 && LeafCount >= 100 && StoneCount >= 100)
		{
			LogCount -= 200;
			PlayerPrefs.SetInt("LogCount", LogCount);
			LogText.text = LogCount.ToString();	
			StoneCount -= 100;
			PlayerPrefs.SetInt("StoneCount", StoneCount);
			StoneText.text = StoneCount.ToString();	
			LeafCount -= 100;
			PlayerPrefs.SetInt("LeafCount", LeafCount);
			LeafText.text = LeafCount.ToString();	
			ConstructionWait.construct();
		}
		
		else
		{
			MessageText.text = "UnSufficiant tools";
			StartCoroutine(HideMsg());
		}		
	}
	
	/// <summary>
	/// Costs 40 logs, 40 leaves and 30 stones, and like the two house tiers above it leaves the
	/// panel open.
	/// </summary>
	public void BuyBoat()
	{
		if (LogCount >= 40 && LeafCount >= 40 && StoneCount >= 30)
		{
			LogCount -= 40;
			PlayerPrefs.SetInt("LogCount", LogCount);
			LogText.text = LogCount.ToString();	
			StoneCount -= 30;
			PlayerPrefs.SetInt("StoneCount", StoneCount);
			StoneText.text = StoneCount.ToString();	
			LeafCount -= 40;
			PlayerPrefs.SetInt("LeafCount", LeafCount);
			LeafText.text = LeafCount.ToString();	
			ConstructionWait.construct();
		}
		
		else
		{
			MessageText.text = "UnSufficiant tools";
			StartCoroutine(HideMsg());
		}
	}
	
	/// <summary>
	/// Costs 20 logs and 20 stones, and no leaves.
	/// </summary>
	public void BuyBow()
	{
		if (LogCount >= 20 && StoneCount >= 20)
		{
			LogCount -= 20;
			PlayerPrefs.SetInt("LogCount", LogCount);
			LogText.text = LogCount.ToString();	
			StoneCount -= 20;
			PlayerPrefs.SetInt("StoneCount", StoneCount);
			StoneText.text = StoneCount.ToString();	
			BowPanel.SetActive(false);
			PanelCloseButton.SetActive(false);
			BowManager.Bow.BuyedBow();	
			ConstructionWait.construct();
			// Saves the flag BuyedBow=1, written after the bow has been granted through
			// BowManager.
			PlayerPrefs.SetInt("BuyedBow", 1);
		}
		
		else
		{
			MessageText.text = "UnSufficiant tools";
			StartCoroutine(HideMsg());
		}		
	}
	
	/// <summary>
	/// One log per purchase; the arrows themselves come from ArrowsBuy.Arrows.SendMsgsArrows().
	/// </summary>
	public void BuyArrows()
	{
		if (LogCount >= 1)
		{
			LogCount -= 1;
			PlayerPrefs.SetInt("LogCount", LogCount);
			LogText.text = LogCount.ToString();
			ConstructionWait.construct();
			ArrowsBuy.Arrows.SendMsgsArrows();	
		}
	     else
		{
		    MessageText.text = "UnSufficiant tools";
			StartCoroutine(HideMsg());
		}
	}
	
	/// <summary>
	/// Costs 10 logs and 10 stones, and hands the axe over through AxeManager.
	/// </summary>
	public void BuyAxe()
	{
		if (LogCount >= 10 && StoneCount >= 10)
		{
			LogCount -= 10;
			PlayerPrefs.SetInt("LogCount", LogCount);
			LogText.text = LogCount.ToString();
			StoneCount -= 10;
			PlayerPrefs.SetInt("StoneCount", StoneCount);
			StoneText.text = StoneCount.ToString();
			AxePanel.SetActive(false);
			PanelCloseButton.SetActive(false);
			AxeManager.AxeMg.BuyedAxe();	
			ConstructionWait.construct();
		}
		
		else
		{
			MessageText.text = "UnSufficiant tools";
			StartCoroutine(HideMsg());
		}
	}
	
	/// <summary>
	/// One log buys a fire, and both FireManager and UIcharacter are told about it.
	/// </summary>
	public void BuyFire()
	{
		if (LogCount >= 1)
		{
			LogCount -= 1;
			PlayerPrefs.SetInt("LogCount", LogCount);
			LogText.text = LogCount.ToString();
			FirePanel.SetActive(false);
			PanelCloseButton.SetActive(false);
			FireManager.Fire.FireBuyed();
			UIcharacter.UIchar.ShowFire();
			ConstructionWait.construct();
		}
		
		else
		{
			MessageText.text = "UnSufficiant tools";
			StartCoroutine(HideMsg());
		}		
	}
	
	/// <summary>
	/// Places the camp fire at DropPoint's position and rotation, then swaps the buttons back so
	/// another must be bought before the next placement.
	/// </summary>
	public void UseCampFire()
	{
		GameObject SpawnCampFire = Instantiate(CampFirePrefab, DropPoint.position, Quaternion.identity);
		SpawnCampFire.transform.position = DropPoint.position;
		SpawnCampFire.transform.rotation = DropPoint.rotation;
		UseCampFireButton.SetActive(false);
		BuyCampFireButton.SetActive(true);
	}
	
	public IEnumerator WaitToHideMessage()
	{
		yield return new WaitForSeconds(2);

	}
	/// <summary>
	/// Waits on WaitToHideMessage (two seconds) and then empties the message; each failed purchase
	/// starts its own instance.
	/// </summary>
	IEnumerator HideMsg()
	{
		yield return StartCoroutine(WaitToHideMessage());
		MessageText.text = string.Empty;
	}	
}
