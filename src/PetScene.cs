/*
 * Applies material matIndex at start, waits delayStart seconds, then invokes OnStartC. NextMat
 * swaps the material and saves its index under "mat" for PFollow to read.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Events;

public class PetScene : MonoBehaviour {
	public UnityEvent OnStartC;
	public float delayStart;
    public SkinnedMeshRenderer CatC;
    public Material[] matCat;
    public int matIndex;
	void Start () 
	{
        StartCoroutine("Wait_Start");
	}
    IEnumerator Wait_Start()
    {
        CatC.material = matCat[matIndex];
        yield return new WaitForSeconds(delayStart);
        OnStartC.Invoke();
    }
    // Update is called once per frame
    void Update () {
	
	}

    public void NextMat(int i)
    {
        matIndex = i;
        CatC.material = matCat[matIndex];
        // i must be a valid index into matCat; the material is swapped before the save.
        PlayerPrefs.SetInt("mat", matIndex);

    }
}
