/*
 * Shows one toy at a time and tracks each toy's purchase state in PlayerPrefs, keyed by the toy's
 * GameObject name (0 not bought, 1 bought). IndexButton swaps the active toy and sets the button
 * sprite from that state. Purchase marks the current toy bought and counts purchases. The fourth
 * one runs Wait_LevelUp, which hides the popup, switches cameras and calls
 * GameManager.ins.LevelUp. SetZero resets every toy to 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ToyScene : MonoBehaviour
{
    public GameObject[] Toys;
    public int IndexToy;
    public GameObject PurchasePopup;
    public Button Purchse;
	public Sprite pursc;
	public Sprite slect;
	public int LeveCount;
	public GameObject CameraOnBoy;
	public GameObject CamDummy;
	// Use this for initialization
	void Start () 
	{
        Toys[this.IndexToy].SetActive(true);

    }
	
	// Update is called once per frame
	void Update () 
	{
	
	}

    public void IndexButton(int i)
    {
        Toys[IndexToy].SetActive(false);
        IndexToy = i;
        Toys[IndexToy].SetActive(true);

       // A key that has never been saved reads as 0, so a toy seen for the first time counts as
       // not bought. Any value other than 0 or 1 leaves the sprite as it was.
       if(PlayerPrefs.GetInt(Toys[this.IndexToy].name) == 0)
        {
            Purchse.image.sprite = slect;
        print("Select    Button");
        }

        if (PlayerPrefs.GetInt(Toys[this.IndexToy].name) == 1)
        {
            Purchse.image.sprite = pursc;
        print("Purchase    Button");
        }

    }

    public void Purchase()
    {
       
        
        // Toys already at 1 are skipped, so buying the same toy twice is not counted twice.
        if (PlayerPrefs.GetInt(Toys[this.IndexToy].name) == 0)
        {
            PlayerPrefs.SetInt(Toys[this.IndexToy].name, 1);
            Purchse.image.sprite = pursc;
			// LeveCount lives only in this field and is not saved. The check is for exactly 4, so
			// later purchases do not start Wait_LevelUp again.
			LeveCount++;
			if(LeveCount == 4)
			{
			StartCoroutine("Wait_LevelUp");
			}
        }
        print(PlayerPrefs.GetInt(Toys[this.IndexToy].name) + "   Index");
       
		
		
		
    }
	
	public void SetZero()
	{
		for(int i = 0; i < Toys.Length; i++)
		{
			PlayerPrefs.SetInt(Toys[i].name, 0);
		}
	}
	IEnumerator Wait_LevelUp()
	{
	yield return new WaitForSeconds(1f);
	PurchasePopup.SetActive(false);
	CamDummy.SetActive(false);
	CameraOnBoy.SetActive(true);
	yield return new WaitForSeconds(1.5f);
	// GameManager.ins must already be set by a GameManager's Start in this scene.
	GameManager.ins.LevelUp(true);
	}
}
